// Stand-in for Unity's bridge to Java (UnityEngine.AndroidJavaClass): a static call goes to the C# class that
// stands in for the Java class of the same full name (e.g. the billing plug-in in stubs/GooglePlayBilling).
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaClass
	{
		readonly Type _class;

		public AndroidJavaClass(string className)
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
				_class = _class ?? assembly.GetType(className);
			if (_class == null)
				throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Invoke(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)Invoke(methodName, args);
		}

		object Invoke(string methodName, object[] args)
		{
			var method = _class.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static);
			if (method == null)
				throw new Exception("java.lang.NoSuchMethodError: " + methodName);
			return method.Invoke(null, args);
		}
	}
}
