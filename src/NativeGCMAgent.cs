/*
 * Turns string results handed to its private Handle methods into static C# events, and holds the
 * inspector settings NativeGCMAndroid reads as configuration. Two-part results are split with
 * NativeGCMAndroid.ItemDelimiter, and notifications are parsed as form text into a dictionary.
 * Each event is raised only when it has subscribers. Awake keeps one copy alive across scene loads
 * under the type's name, which is the name NativeGCMAndroid looks up to find these settings. Focus
 * changes and the Escape key are forwarded to NativeGCMAndroid on Android.
 */
using UnityEngine;
using System.Collections.Generic;

public class NativeGCMAgent : MonoBehaviour
{
	/// <summary>
	/// Read by NativeGCMAndroid.GrabConfigFromAgent when the singleton is first created and passed
	/// to Init, with the URL trimmed first.
	/// </summary>
	public string[] senderIds = new string[]{};
	public bool autoRegisterDevice = true;
	public string serverReceiveDeviceRegIdURL = string.Empty;

	/// <summary>
	/// Static, so every agent shares it; the first Awake sets it and later agents are destroyed by
	/// RetainGameObject.
	/// </summary>
	private static bool _instanceFound = false;

	/// <summary>
	/// The events use explicit accessors over static delegate fields, so code can subscribe without
	/// a reference to the agent, and subscribers stay attached across scene loads until they remove
	/// themselves.
	/// </summary>
	public static event OnDeviceRegistered_Delegate OnDeviceRegistered
	{
		add 
		{
			OnDeviceRegistered_Handler += value;
		}
		remove
		{
			OnDeviceRegistered_Handler -= value;
		}
	}
	private static OnDeviceRegistered_Delegate OnDeviceRegistered_Handler;
	public delegate void OnDeviceRegistered_Delegate(string registrationId);
	
	public static event OnFailedToRegisterDevice_Delegate OnFailedToRegisterDevice
	{
		add 
		{
			OnFailedToRegisterDevice_Handler += value;
		}
		remove
		{
			OnFailedToRegisterDevice_Handler -= value;
		}
	}
	private static OnFailedToRegisterDevice_Delegate OnFailedToRegisterDevice_Handler;
	public delegate void OnFailedToRegisterDevice_Delegate(string err);
	
	public static event OnDeviceUnregistered_Delegate OnDeviceUnregistered
	{
		add 
		{
			OnDeviceUnregistered_Handler += value;
		}
		remove
		{
			OnDeviceUnregistered_Handler -= value;
		}
	}
	private static OnDeviceUnregistered_Delegate OnDeviceUnregistered_Handler;
	public delegate void OnDeviceUnregistered_Delegate();

	public static event OnFailedToUnregisterDevice_Delegate OnFailedToUnregisterDevice
	{
		add 
		{
			OnFailedToUnregisterDevice_Handler += value;
		}
		remove
		{
			OnFailedToUnregisterDevice_Handler -= value;
		}
	}
	private static OnFailedToUnregisterDevice_Delegate OnFailedToUnregisterDevice_Handler;
	public delegate void OnFailedToUnregisterDevice_Delegate(string err);
	
	public static event OnMessageSentToCloud_Delegate OnMessageSentToCloud
	{
		add 
		{
			OnMessageSentToCloud_Handler += value;
		}
		remove
		{
			OnMessageSentToCloud_Handler -= value;
		}
	}
	private static OnMessageSentToCloud_Delegate OnMessageSentToCloud_Handler;
	public delegate void OnMessageSentToCloud_Delegate(string msgId);
	
	public static event OnFailedToSendMessageToCloud_Delegate OnFailedToSendMessageToCloud
	{
		add 
		{
			OnFailedToSendMessageToCloud_Handler += value;
		}
		remove
		{
			OnFailedToSendMessageToCloud_Handler -= value;
		}
	}
	private static OnFailedToSendMessageToCloud_Delegate OnFailedToSendMessageToCloud_Handler;
	public delegate void OnFailedToSendMessageToCloud_Delegate(string msgId, string err);
	
	public static event OnDeviceRegistrationIdPosted_Delegate OnDeviceRegistrationIdPosted
	{
		add 
		{
			OnDeviceRegistrationIdPosted_Handler += value;
		}
		remove
		{
			OnDeviceRegistrationIdPosted_Handler -= value;
		}
	}
	private static OnDeviceRegistrationIdPosted_Delegate OnDeviceRegistrationIdPosted_Handler;
	public delegate void OnDeviceRegistrationIdPosted_Delegate(string registrationId, string response);
	
	public static event OnFailedToPostDeviceRegistrationId_Delegate OnFailedToPostDeviceRegistrationId
	{
		add 
		{
			OnFailedToPostDeviceRegistrationId_Handler += value;
		}
		remove
		{
			OnFailedToPostDeviceRegistrationId_Handler -= value;
		}
	}
	private static OnFailedToPostDeviceRegistrationId_Delegate OnFailedToPostDeviceRegistrationId_Handler;
	public delegate void OnFailedToPostDeviceRegistrationId_Delegate(string registrationId, string err);

	public static event OnNotificationReceived_Delegate OnNotificationReceived
	{
		add 
		{
			OnNotificationReceived_Handler += value;
		}
		remove
		{
			OnNotificationReceived_Handler -= value;
		}
	}
	private static OnNotificationReceived_Delegate OnNotificationReceived_Handler;
	public delegate void OnNotificationReceived_Delegate(Dictionary<string, string> notification);

	void Awake()
	{
		// The type name passed here becomes the GameObject name that
		// GameObject.Find("NativeGCMAgent") in NativeGCMAndroid depends on.
		RetainGameObject(ref _instanceFound, this.gameObject, this.GetType().ToString());
	}

	void OnApplicationFocus(bool isFocused)
	{
		// Only Android forwards focus changes; the iPhone branch does nothing.
		if (Application.platform == RuntimePlatform.Android) 
		{
			if (isFocused)
				NativeGCMAndroid.Instance().onFocusGot();
			else
				NativeGCMAndroid.Instance().onFocusLost();
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
		}
	}

	void Update()
	{
		// On Android, Unity reports the hardware back button as KeyCode.Escape.
		if ( Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android ) 
		{
			NativeGCMAndroid.Instance().onBackPressed();
		}
	}

	private void HandleDeviceRegistered(string registrationId)
	{
		// The delegate is null when nobody subscribed, so invoking it without this check would
		// throw.
		if (OnDeviceRegistered_Handler != null) {
			OnDeviceRegistered_Handler(registrationId);
		}
	}

	private void HandleFailedToRegisterDevice(string err)
	{
		if (OnFailedToRegisterDevice_Handler != null) {
			OnFailedToRegisterDevice_Handler(err);
		}
	}

	private void HandleDeviceUnregistered()
	{
		if (OnDeviceUnregistered_Handler != null) {
			OnDeviceUnregistered_Handler();
		}
	}

	private void HandleFailedToUnregisterDevice(string err)
	{
		if (OnFailedToUnregisterDevice_Handler != null) {
			OnFailedToUnregisterDevice_Handler(err);
		}
	}
	
	private void HandleMessageSentToCloud(string msgId)
	{
		if (OnMessageSentToCloud_Handler != null) {
			OnMessageSentToCloud_Handler(msgId);
		}
	}

	private void HandleFailedToSendMessageToCloud(string result)
	{
		if(result != null) 
		{
			// Expects msgId and error joined by the delimiter, e.g. "m1" + delimiter + "timeout"
			// gives msgId "m1" and err "timeout".
			string[] results = result.Split(new string[] { NativeGCMAndroid.ItemDelimiter }, System.StringSplitOptions.None);
			string msgId = null;
			string err = null;

			// With fewer than two parts no event is raised; parts after the second are ignored.
			if(results.Length > 1) {
				msgId = results[0];
				err = results[1];
				
				if (OnFailedToSendMessageToCloud_Handler != null) {
					OnFailedToSendMessageToCloud_Handler(msgId, err);
				}
			}
		}
	}
	
	private void HandleDeviceRegistrationIdPosted(string result)
	{
		if(result != null) 
		{
			string[] results = result.Split(new string[] { NativeGCMAndroid.ItemDelimiter }, System.StringSplitOptions.None);
			string registrationId = null;
			string response = null;
			
			// Same two-part rule as above: registration id first, server response second.
			if(results.Length > 1) {
				registrationId = results[0];
				response = results[1];
				
				if (OnDeviceRegistrationIdPosted_Handler != null) {
					OnDeviceRegistrationIdPosted_Handler(registrationId, response);
				}
			}
		}
	}

	private void HandleFailedToPostDeviceRegistrationId(string result)
	{
		if(result != null) 
		{
			string[] results = result.Split(new string[] { NativeGCMAndroid.ItemDelimiter }, System.StringSplitOptions.None);
			string registrationId = null;
			string err = null;
			
			// Fewer than two parts raises nothing; the first part is the registration id and the
			// second the error.
			if(results.Length > 1) {
				registrationId = results[0];
				err = results[1];
				
				if (OnFailedToPostDeviceRegistrationId_Handler != null) {
					OnFailedToPostDeviceRegistrationId_Handler(registrationId, err);
				}
			}
		}
	}

	private void HandleNotificationReceived(string result)
	{
		// The dictionary is created up front, so subscribers get an empty one for a null or empty
		// result rather than null.
		Dictionary<string, string> notification = new Dictionary<string, string>();
		
		if(result != null)
		{
			// Parses form text, e.g. "title=Hi+there&n=1" gives {"title": "Hi there", "n": "1"};
			// empty segments from "&&" are dropped.
			string[] bundles = result.Split(new string[] { "&" }, System.StringSplitOptions.RemoveEmptyEntries);
			
			if(bundles.Length > 0)
			{
				for(int i = 0; i < bundles.Length; i++)
				{
					// Only the text between the first and second "=" becomes the value, so "k=a=b"
					// yields "a"; a segment with no "=" is skipped.
					string[] items = bundles[i].Split(new string[] { "=" }, System.StringSplitOptions.None);                
					
					if(items.Length > 1)
					{
						string key = items[0].Trim();
						string val = items[1].Trim();
						
						if(key.Length > 0)
						{
							// Uri.UnescapeDataString leaves "+" as is, so it is turned into "%20"
							// first to decode as a space.
							key = key.Replace("+", "%20");
							key = System.Uri.UnescapeDataString(key);
							val = val.Replace("+", "%20");
							val = System.Uri.UnescapeDataString(val);
							// A key that repeats in the same result makes Add throw, so the event
							// is not raised for that result.
							notification.Add(key, val);
						}
					}
				}
			}
		}

		if (OnNotificationReceived_Handler != null) {
			OnNotificationReceived_Handler(notification);
		}
	}

	/// <summary>
	/// Keeps one GameObject per flag: a null object is ignored, and any object after the first is
	/// destroyed. The first is renamed and kept across scene loads.
	/// </summary>
	public static void RetainGameObject(ref bool instanceFound, GameObject go, string goName)
	{
		if (go == null)
			return;
			
		if ( instanceFound ) 
		{
			Destroy(go);
			return;
		}
		
		instanceFound = true;
		
		if (goName != null)
			go.name = goName;
		
		// Unity only keeps root objects across loads, so every ancestor is marked too; a child
		// alone would be lost with its parent.
		for (Transform t = go.transform.parent; t != null; t = t.parent ) 
		{
			GameObject parent = t.gameObject;
			
			if (parent != null)
				DontDestroyOnLoad(parent);
		}
		
		DontDestroyOnLoad(go);
	}
}
