// Stand-in for the Android side of the Unity player: the Java activity behind AndroidJavaObject, which stands
// for the device's sound pool and the Google Analytics service. Each call is logged and returns the default value.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className)
		{
		}
		public void Call(string methodName, params object[] args) => Engine.Note($"Android {methodName}({string.Join(", ", args)})");
		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return default;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
		public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(fieldName);
	}
}
