using UnityEngine;

/// <summary>
/// Calls the plug-in's Java object through Unity's Android bridge. CreateInstance must run first.
/// </summary>
public class NativeGCMNativeHelper : INativeGCMNativeHelper
{
	private AndroidJavaObject _instance = null;

	public void CreateInstance(string className, string instanceMethod)
	{
		AndroidJavaClass jc = new AndroidJavaClass(className);
		_instance = jc.CallStatic<AndroidJavaObject>(instanceMethod);
	}

	public void Call(string methodName, params object[] args)
	{
		_instance.Call(methodName, args);
	}

	/// <summary>
	/// The bridge picks the Java method from the argument's type, so the signature is not passed.
	/// </summary>
	public void Call(string methodName, string signature, object arg)
	{
		_instance.Call(methodName, arg);
	}

	public ReturnType Call<ReturnType>(string methodName, params object[] args)
	{
		return _instance.Call<ReturnType>(methodName, args);
	}
}
