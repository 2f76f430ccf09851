// Stand-in for Unity's Android Java bridge: there is no device, so objects keep the calls made on
// them, a static field reads as its own name, and startActivity prints the intent it is given.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly List<object[]> calls = new List<object[]>();

		public AndroidJavaObject(string className, params object[] args) { }

		public T Call<T>(string methodName, params object[] args)
		{
			calls.Add(args);
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "startActivity" && args[0] is AndroidJavaObject intent)
				Debug.Log("startActivity " + string.Join(" ", intent.calls.Select(call => string.Join("=", call))));
		}

		public T GetStatic<T>(string fieldName) => typeof(T) == typeof(string) ? (T)(object)fieldName : (T)(object)new AndroidJavaObject(fieldName);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
