/// <summary>
/// Creates an object from a class name and instance method, then calls its methods by name.
/// </summary>
public interface INativeGCMNativeHelper
{
	void CreateInstance(string className, string instanceMethod);
	void Call(string methodName, params object[] args);
	void Call(string methodName, string signature, object arg);
	ReturnType Call<ReturnType>(string methodName, params object[] args);
}
