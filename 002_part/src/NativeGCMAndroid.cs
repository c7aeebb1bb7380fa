using UnityEngine;
using System.Collections.Generic;

public class NativeGCMAndroid
{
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

	private static NativeGCMAndroid _instance = null;
	private static INativeGCMNativeHelper _nativeHelper = null;
	/// <summary>
	/// Separates the two parts of the payloads that NativeGCMAgent splits.
	/// </summary>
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

	/// <summary>
	/// Finds the agent by the name RetainGameObject gives it. Does nothing until Instance() has
	/// created the singleton.
	/// </summary>
	private void GrabConfigFromAgent()
	{
		if (_instance == null) {
			return;
		}

		GameObject agent = GameObject.Find("NativeGCMAgent");

		if(agent != null) 
		{
			NativeGCMAgent config = agent.GetComponent<NativeGCMAgent>();
			
			if(config != null) 
			{
				// Only a non-empty URL is trimmed. A null URL passes through to Init.
				if(config.serverReceiveDeviceRegIdURL != string.Empty)
					config.serverReceiveDeviceRegIdURL = config.serverReceiveDeviceRegIdURL.Trim();

				Init(config.senderIds, config.autoRegisterDevice, config.serverReceiveDeviceRegIdURL);
			}
		}
	}

	public static NativeGCMAndroid Instance()
	{
		if (_instance == null) 
		{
			_instance = new NativeGCMAndroid();
		}
		return _instance;
	}

	/// <summary>
	/// Static field, so the last helper set is shared by all callers.
	/// </summary>
	public void SetNativeHelper(INativeGCMNativeHelper helper) 
	{
		_nativeHelper = helper;
	}

	public void Init(string[] senderIds, bool autoRegisterDevice, string serverReceiveDeviceRegIdURL)
	{
		// Null URL and sender lists become empty values, but only on Android once a helper is set.
		if (Application.platform == RuntimePlatform.Android && _nativeHelper != null) {
			if (serverReceiveDeviceRegIdURL == null) {
				serverReceiveDeviceRegIdURL = "";
			}
			if (senderIds == null) {
				senderIds = new string[] {};
			}
		}
	}

	public void RegisterDevice() {}

	public void UnregisterDevice() {}

	public void SendMessageToCloud(string senderId, string msgId, long timeToLive, Dictionary<string, string> parameters) {}

	public void PostDeviceRegistrationId() {}

	public void onFocusGot() {}

	public void onFocusLost() {}

	public void onBackPressed() {}
}
