// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass): every call is written
// to the log; a static string field gives its own name, a static object field a new stand-in
// object, and Call and CallStatic return the default, so no other app is installed on this device.
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject (string className, params object[] args)
		{
			this.className = className;
			Log ("new", args);
		}

		void Log (string member, object[] args)
		{
			Debug.Log ("Android " + className + "." + member + (args == null ? "" : "(" + string.Join (", ", args.Select (a => a ?? "null")) + ")"));
		}

		public void Call (string methodName, params object[] args) { Log (methodName, args); }

		public T Call<T> (string methodName, params object[] args)
		{
			Log (methodName, args);
			return default (T);
		}

		public T CallStatic<T> (string methodName, params object[] args) => Call<T> (methodName, args);

		public T GetStatic<T> (string fieldName)
		{
			Log (fieldName, null);
			if (typeof (T) == typeof (string))
				return (T)(object)fieldName;
			if (typeof (T) == typeof (AndroidJavaObject))
				return (T)(object)new AndroidJavaObject (fieldName);
			return default (T);
		}

		public override string ToString () => className;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
