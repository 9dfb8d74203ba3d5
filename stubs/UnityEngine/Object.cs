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
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Engine.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
		public static Object FindObjectOfType(Type type) { Object[] a = FindObjectsOfType(type); return a.Length > 0 ? a[0] : null; }
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> r = new List<Object>();
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (!c.destroyed && type.IsInstanceOfType(c)) r.Add(c);
			return r.ToArray();
		}
		public static void DontDestroyOnLoad(Object target) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeFieldAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponentAttribute : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponentAttribute(Type type) { m_Type0 = type; }
		public RequireComponentAttribute(Type type, Type type2) { m_Type0 = type; m_Type1 = type2; }
		public RequireComponentAttribute(Type type, Type type2, Type type3) { m_Type0 = type; m_Type1 = type2; m_Type2 = type3; }
	}


	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(System.Exception e)
		{
			string at = Array.Find((e.StackTrace ?? "").Split('\n'), l => !l.Contains(" System.")) ?? "";
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + at.Trim());
		}
	}

	public static class Application
	{
		public static string persistentDataPath { get { return Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? System.IO.Directory.GetCurrentDirectory(); } }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}

	public class WWW
	{
		public static string EscapeURL(string s) { return EscapeURL(s, System.Text.Encoding.UTF8); }
		public static string EscapeURL(string s, System.Text.Encoding e) { return System.Web.HttpUtility.UrlEncode(s, e); }
	}
}
