/*
 * Singleton front for the Android plug-in. Instance builds the native object through an
 * INativeGCMNativeHelper, fetches the item delimiter NativeGCMAgent splits results with, and then
 * passes the agent's settings to Init. The public methods send native method names, held in
 * constants, to the helper. On other platforms or without a helper they do nothing, and the
 * delimiter stays empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class NativeGCMAndroid
{
	/// <summary>
	/// Names given to the helper for the class, the instance method and each call; renaming a value
	/// changes which native member is reached.
	/// </summary>
	private const string RM_CLASS = "g";
	private const string RM_INSTANCE = "i";
	private const string RM_INIT = "a";
	private const string RM_REGISTER_DEVICE = "b";
	private const string RM_UNREGISTER_DEVICE = "c";
	private const string RM_SEND_MESSAGE_TO_CLOUD = "d";
	private const string RM_POST_DEVICE_REGISTRATION_ID = "e";
	private const string RM_ON_FOCUS_GOT = "f";
	private const string RM_ON_FOCUS_LOST = "h";
	private const string RM_ON_BACK_PRESSED = "j";

	private const string RM_GET_ITEM_DELIMITER = "z";

	/// <summary>
	/// State shared by every caller: the singleton, the helper all native calls go through, and the
	/// delimiter fetched once in Instance.
	/// </summary>
	private static NativeGCMAndroid _instance = null;
	private static INativeGCMNativeHelper _nativeHelper = null;
	private static string _itemDelimiter = string.Empty;

	private NativeGCMAndroid()
	{
	}

	public static string ItemDelimiter
	{
		get
		{
			return _itemDelimiter;
		}
	}

	private void GrabConfigFromAgent()
	{
		// Only called from Instance after _instance is assigned, so this guard does not stop that
		// path.
		if (_instance == null) {
			return;
		}

		// Matches the name NativeGCMAgent.RetainGameObject gives its GameObject; without an agent
		// by that name Init is never called here.
		GameObject agent = GameObject.Find("NativeGCMAgent");

		if(agent != null) 
		{
			NativeGCMAgent config = agent.GetComponent<NativeGCMAgent>();
			
			if(config != null) 
			{
				// The trimmed URL is written back to the agent's field before being passed on.
				if(!string.IsNullOrEmpty(config.serverReceiveDeviceRegIdURL))
					config.serverReceiveDeviceRegIdURL = config.serverReceiveDeviceRegIdURL.Trim();

				Init(config.senderIds, config.autoRegisterDevice, config.serverReceiveDeviceRegIdURL);
			}
		}
	}

	public static NativeGCMAndroid Instance()
	{
		if (_instance == null) 
		{
			// Assigned before the native setup so GrabConfigFromAgent sees a non-null _instance.
			_instance = new NativeGCMAndroid();

			if (Application.platform == RuntimePlatform.Android) 
			{
				if (_nativeHelper == null)
					_nativeHelper = new NativeGCMNativeHelper();

				// The native object is created before any Call, and the delimiter is read before
				// Init, which can start registration whose results need it.
				_nativeHelper.CreateInstance(RM_CLASS, RM_INSTANCE);
				_itemDelimiter = _nativeHelper.Call<string>(RM_GET_ITEM_DELIMITER);
				_instance.GrabConfigFromAgent();
			}
		}
		return _instance;
	}

	public void SetNativeHelper(INativeGCMNativeHelper helper) 
	{
		// Sets the static helper for all later calls; CreateInstance and the delimiter fetch in
		// Instance are not repeated for it.
		_nativeHelper = helper;
	}

	public void Init(string[] senderIds, bool autoRegisterDevice, string serverReceiveDeviceRegIdURL)
	{
		if (Application.platform == RuntimePlatform.Android && _nativeHelper != null) {
			// Nulls become an empty string and an empty array, so Init always receives non-null
			// arguments.
			if (serverReceiveDeviceRegIdURL == null) {
				serverReceiveDeviceRegIdURL = "";
			}
			if (senderIds == null) {
				senderIds = new string[] {};
			}
			_nativeHelper.Call(RM_INIT, senderIds, autoRegisterDevice, serverReceiveDeviceRegIdURL);
		}
	}

	public void RegisterDevice()
	{
		CallNative(RM_REGISTER_DEVICE);
	}

	public void UnregisterDevice()
	{
		CallNative(RM_UNREGISTER_DEVICE);
	}

	/// <summary>
	/// The parameters go as form text, the form NativeGCMAgent parses notifications from.
	/// </summary>
	public void SendMessageToCloud(string senderId, string msgId, long timeToLive, Dictionary<string, string> parameters)
	{
		List<string> items = new List<string>();
		foreach (KeyValuePair<string, string> item in parameters)
			items.Add(System.Uri.EscapeDataString(item.Key) + "=" + System.Uri.EscapeDataString(item.Value));

		// timeToLive is boxed as a long among the object arguments.
		CallNative(RM_SEND_MESSAGE_TO_CLOUD, senderId, msgId, timeToLive, string.Join("&", items.ToArray()));
	}

	public void PostDeviceRegistrationId()
	{
		CallNative(RM_POST_DEVICE_REGISTRATION_ID);
	}

	public void onFocusGot()
	{
		CallNative(RM_ON_FOCUS_GOT);
	}

	public void onFocusLost()
	{
		CallNative(RM_ON_FOCUS_LOST);
	}

	public void onBackPressed()
	{
		CallNative(RM_ON_BACK_PRESSED);
	}

	/// <summary>
	/// Reaches the plug-in only on Android once a helper is set, as Init does.
	/// </summary>
	private void CallNative(string methodName, params object[] args)
	{
		if (Application.platform == RuntimePlatform.Android && _nativeHelper != null) {
			_nativeHelper.Call(methodName, args);
		}
	}
}
