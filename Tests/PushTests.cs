/*
 * Tests the push-notification agent and its Android plug-in wrapper against a recorded Java side.
 * The constructor clears the wrapper's and the agent's private statics by reflection. Its handler
 * logs each Java call as receiver.method(args), with string arrays joined by "/". The tests check
 * that one agent survives level loads, that Java callbacks to the agent turn into events, and
 * which calls reach the plug-in on Android and on other platforms.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PushTests : GameTest
{
    List<string> calls = new List<string>();

    // A new launch of the app on a phone: no agent found yet, no plug-in instance, and a Java side
    // that answers the plug-in's instance and its item delimiter.
    public PushTests()
    {
        BindingFlags statics = BindingFlags.NonPublic | BindingFlags.Static;
        // Static fields keep their values from one test to the next in the same process, so each
        // is set back to its starting value here.
        typeof(NativeGCMAgent).GetField("_instanceFound", statics).SetValue(null, false);
        typeof(NativeGCMAndroid).GetField("_instance", statics).SetValue(null, null);
        typeof(NativeGCMAndroid).GetField("_nativeHelper", statics).SetValue(null, null);
        Application.platform = RuntimePlatform.Android;
        AndroidJavaObject plugin = new AndroidJavaObject("plugin");
        AndroidJavaObject.handler = (receiver, method, args) =>
        {
            calls.Add(receiver.className + "." + method + "(" + string.Join(", ", System.Array.ConvertAll(args, a => a is string[] ? string.Join("/", (string[])a) : a)) + ")");
            // "i" returns the plug-in instance, and "z" returns "|", the delimiter the callback
            // strings are split on.
            return method == "i" ? plugin : method == "z" ? "|" : null;
        };
    }

    [Fact]
    public void AgentIsKeptAcrossLevelsAndTurnsJavaCallbacksIntoEvents()
    {
        GameObject services = new GameObject("Services");
        GameObject first = new GameObject("Agent");
        first.transform.parent = services.transform;
        first.AddComponent<NativeGCMAgent>();
        GameObject later = new GameObject("Agent");
        later.AddComponent<NativeGCMAgent>();
        // After a level load, only the first agent is kept, together with its parent, and it is
        // renamed.
        Application.LoadLevel(1);
        Host.Frame();
        Assert.True(later == null);
        Assert.False(first == null || services == null);
        Assert.Equal("NativeGCMAgent", first.name);

        NativeGCMAndroid.Instance();
        List<string> heard = new List<string>();
        NativeGCMAgent.OnDeviceRegistered += id => heard.Add("registered " + id);
        NativeGCMAgent.OnDeviceUnregistered += () => heard.Add("unregistered");
        NativeGCMAgent.OnFailedToSendMessageToCloud += (id, err) => heard.Add("not sent " + id + " " + err);
        NativeGCMAgent.OnDeviceRegistrationIdPosted += (id, response) => heard.Add("posted " + id + " " + response);
        NativeGCMAgent.OnNotificationReceived += notification =>
        {
            foreach (KeyValuePair<string, string> item in notification)
                heard.Add(item.Key + ": " + item.Value);
        };
        GameObject agent = GameObject.Find("NativeGCMAgent");
        agent.SendMessage("HandleDeviceRegistered", "reg1");
        agent.SendMessage("HandleDeviceUnregistered", "");
        // "m1|timeout" splits at "|" into id and error; "m2" has no delimiter and raises no event.
        agent.SendMessage("HandleFailedToSendMessageToCloud", "m1|timeout");
        agent.SendMessage("HandleFailedToSendMessageToCloud", "m2");
        agent.SendMessage("HandleDeviceRegistrationIdPosted", "reg1|ok");
        // The text is parsed as a query string: empty and key-less parts are dropped, "+" becomes
        // a space, and %21 and %2B become "!" and "+".
        agent.SendMessage("HandleNotificationReceived", "title=Big+jump%21&&count=%2B1&bad");
        Assert.Equal(new[] { "registered reg1", "unregistered", "not sent m1 timeout", "posted reg1 ok", "title: Big jump!", "count: +1" }, heard);
    }

    [Fact]
    public void OnAndroidEveryCallReachesThePluginAndElsewhereNone()
    {
        NativeGCMAgent agent = new GameObject("Agent").AddComponent<NativeGCMAgent>();
        agent.senderIds = new[] { "123", "456" };
        agent.serverReceiveDeviceRegIdURL = " http://localhost/reg ";
        // Instance makes the first three calls: the instance lookup, the delimiter and an init
        // call. The init call gets the sender ids as an array and the URL without its surrounding
        // spaces.
        NativeGCMAndroid push = NativeGCMAndroid.Instance();
        push.RegisterDevice();
        push.UnregisterDevice();
        // The data dictionary is sent as key=value with both sides percent-encoded, so "a b" and
        // "1&2" become a%20b and 1%262.
        push.SendMessageToCloud("123", "m1", 60, new Dictionary<string, string> { { "a b", "1&2" } });
        push.PostDeviceRegistrationId();
        // Gaining focus, losing it and pressing Escape each add one plug-in call after the four
        // direct ones.
        agent.gameObject.SendMessage("OnApplicationFocus", true);
        agent.gameObject.SendMessage("OnApplicationFocus", false);
        Input.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(new[] { "g.i()", "plugin.z()", "plugin.a(123/456, True, http://localhost/reg)", "plugin.b()", "plugin.c()", "plugin.d(123, m1, 60, a%20b=1%262)", "plugin.e()", "plugin.f()", "plugin.h()", "plugin.j()" }, calls);

        calls.Clear();
        // On another platform, none of the same calls reach Java.
        Application.platform = RuntimePlatform.IPhonePlayer;
        push.RegisterDevice();
        agent.gameObject.SendMessage("OnApplicationFocus", true);
        Input.PressKey(KeyCode.Escape);
        Host.Frame();
        AndroidJavaObject.handler = null;
        Assert.Empty(calls);
    }

    [Fact]
    public void AgentWithNoRegistrationUrlInitsThePluginWithAnEmptyOne()
    {
        new GameObject("Agent").AddComponent<NativeGCMAgent>().serverReceiveDeviceRegIdURL = null;
        NativeGCMAndroid.Instance();
        // Both the ids and the URL arrive as empty strings.
        Assert.Contains("plugin.a(, True, )", calls);
    }
}
