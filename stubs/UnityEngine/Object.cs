// Stand-in for UnityEngine.Object (names, Unity's null rule, Instantiate, Destroy) and the small parts: attributes, Debug, Application, Screen, WWW.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }

		static int nextId;
		internal int id = ++nextId;
		internal object MemberwiseCloneInternal() { Object o = (Object)MemberwiseClone(); o.id = ++nextId; return o; }
		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object && (o == null || o is Object); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time)); }
		/// <summary>
		/// Only components are searched, so asking for GameObject gives an empty array, unlike
		/// Unity, which returns the active GameObjects.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> r = new List<Object>();
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (!c.destroyed && type.IsInstanceOfType(c)) r.Add(c);
			return r.ToArray();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeFieldAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponentAttribute : Attribute
	{
		public Type m_Type0;
		public RequireComponentAttribute(Type type) { m_Type0 = type; }
	}


	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(System.Exception e)
		{
			string at = Array.Find((e.StackTrace ?? "").Split('\n'), l => !l.Contains(" System.")) ?? "";
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + at.Trim());
		}
	}

	public static class Application
	{
		/// <summary>
		/// Only prints the address, while Unity opens it in a browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 640 by 960 and settable here, while Unity reports the real screen size and
		/// keeps these read-only.
		/// </summary>
		public static int width = 640;
		public static int height = 960;
	}

	public class WWW
	{
		public static string EscapeURL(string s, System.Text.Encoding e) { return System.Web.HttpUtility.UrlEncode(s, e); }
	}
}
