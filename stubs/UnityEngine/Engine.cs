// Stand-in for Unity's engine loop, driven by the host: scene objects, messages, frames, Time, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static bool loading;
		public static bool QuitRequested;

		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			pendingDestroys.Clear();
			Resources.Clear();
			Input.Clear();
			Physics.Clear();
			Time.timeScale = 1;
			Time.realtimeSinceStartup = 0;
			Time.time = 0;
			QuitRequested = false;
			loading = false;
			Camera._main = null;
		}

		public static void BeginScene() { loading = true; }
		public static void EndScene()
		{
			loading = false;
			foreach (GameObject go in objects.ToArray()) AwakeObject(go);
		}

		public static GameObject MakePrefab(GameObject go)
		{
			go.isPrefab = true;
			objects.Remove(go);
			foreach (Transform c in go.transform) MakePrefab(c.gameObject);
			return go;
		}

		// one frame: input events, fixed step, Update, LateUpdate, due destroys
		public static void Frame()
		{
			Each(null);
			Input.Events();
			// Runs exactly one FixedUpdate and physics step per frame whenever timeScale is above
			// 0. Unity runs as many fixed steps of fixedDeltaTime as elapsed time needs, which can
			// be none or several per frame.
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			Each("Update");
			Each("LateUpdate");
			Input.EndFrame();
			foreach (KeyValuePair<Object, float> d in pendingDestroys.ToArray())
				if (d.Value <= Time.time) { pendingDestroys.Remove(d); DestroyNow(d.Key); }
			Time.time += Time.deltaTime;
			// Advances a fixed 1/60 per frame, whereas Unity's realtimeSinceStartup measures real
			// elapsed time.
			Time.realtimeSinceStartup += 1f / 60;
		}

		// runs Start where due, then the message (null: Start only)
		static void Each(string message)
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null || !b.enabled || c.destroyed || !c.awoken || !go.activeInHierarchy) continue;
					if (!c.started) { c.started = true; Call(c, "Start", null, false); }
					if (message != null && b.enabled && go.activeInHierarchy && !c.destroyed) Call(c, message, null, false);
				}
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			// Only m_Type0 is honored here, whereas Unity's RequireComponent can name up to three
			// types and adds each missing one.
			foreach (RequireComponentAttribute r in type.GetCustomAttributes(typeof(RequireComponentAttribute), true))
				if (r.m_Type0 != null && go.GetComponent(r.m_Type0) == null) AddComponent(go, r.m_Type0);
			GameObject prev = Component.creating;
			Component.creating = go;
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			finally { Component.creating = prev; }
			c._gameObject = go;
			go.components.Add(c);
			if (InScene(go) && go.activeInHierarchy) Awake(c);
			return c;
		}

		static Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			Type found;
			if (types.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] ts;
				try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types; }
				foreach (Type t in ts) if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t)) found = t;
				if (found != null) break;
			}
			if (found != null) types[name] = found;
			return found;
		}

		static bool InScene(GameObject go) { return !go.isPrefab && !loading && !go.destroyed; }
		static void Awake(Component c) { c.awoken = true; Call(c, "Awake", null, false); }
		static void AwakeObject(GameObject go)
		{
			if (!go.activeInHierarchy || go.isPrefab || go.destroyed) return;
			foreach (Component c in go.components.ToArray()) if (!c.awoken && !c.destroyed) Awake(c);
		}
		// objects that became active get their Awake
		internal static void AwakeTree(GameObject go)
		{
			if (!InScene(go) || !go.activeInHierarchy) return;
			AwakeObject(go);
			foreach (Transform c in go.transform) AwakeTree(c.gameObject);
		}

		// messages by name through reflection
		static Dictionary<ValueTuple<Type, string>, MethodInfo[]> methods = new Dictionary<ValueTuple<Type, string>, MethodInfo[]>();
		static MethodInfo[] Methods(Type type, string name)
		{
			ValueTuple<Type, string> key = ValueTuple.Create(type, name);
			MethodInfo[] r;
			if (methods.TryGetValue(key, out r)) return r;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsAbstract && !list.Exists(x => x.GetParameters().Length == m.GetParameters().Length))
						list.Add(m);
			return methods[key] = list.ToArray();
		}
		internal static bool Call(Component c, string name, object arg, bool hasArg)
		{
			MethodInfo best = null;
			foreach (MethodInfo m in Methods(c.GetType(), name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && hasArg && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) { best = m; break; }
				if (ps.Length == 0 && best == null) best = m;
			}
			if (best == null) return false;
			try { best.Invoke(c, best.GetParameters().Length == 1 ? new object[] { arg } : null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }	// as Unity: logged, the frame goes on
			return true;
		}
		internal static bool Send(GameObject go, string name, object arg, bool enabledOnly = false)
		{
			bool found = false;
			foreach (Component c in go.components.ToArray())
				if (!c.destroyed && !(enabledOnly && c is Behaviour && !((Behaviour)c).enabled)) found |= Call(c, name, arg, true);
			return found;
		}

		// Destroy: OnDestroy, detach, children too
		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform c in go.transform) DestroyNow(c.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				if (go.transform._parent != null) go.transform._parent.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			Component comp = (Component)obj;
			if (comp.awoken) Call(comp, "OnDestroy", null, false);
			comp.destroyed = true;
			if (!(comp is Transform)) comp.gameObject.components.Remove(comp);
		}

		// Instantiate: deep copy of the object tree, references inside the tree point at the copies
		internal static Object Clone(Object original, Vector3? pos, Quaternion rot)
		{
			Component oc = original as Component;
			GameObject src = oc != null ? oc.gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(src, null, map);
			copy.name = src.name + "(Clone)";
			if (pos != null) { copy.transform.position = pos.Value; copy.transform.rotation = rot; }
			foreach (KeyValuePair<object, object> p in map)
				if (p.Value is Component && !(p.Value is Transform)) Remap((Component)p.Value, map);
			AwakeTree(copy);
			return oc != null ? (Object)map[oc] : copy;
		}
		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			bool l = loading;
			loading = true;
			GameObject go = new GameObject(src.name);
			loading = l;
			go.tag = src.tag;
			go._activeSelf = src._activeSelf;
			Transform t = go.transform, st = src.transform;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			if (parent != null) { t._parent = parent; parent.children.Add(t); }
			map[src] = go;
			map[st] = t;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				// Copies every field, private and unserialized ones too. Unity's Instantiate
				// copies only serialized fields and leaves the rest at their initial values.
				Component n = (Component)c.MemberwiseCloneInternal();
				n._gameObject = go;
				n.awoken = n.started = false;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform c in st) CopyTree(c.gameObject, t, map);
			return go;
		}
		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v == null) continue;
					object m;
					if (map.TryGetValue(v, out m)) f.SetValue(c, m);
					else if (v is Array)
					{
						Array a = (Array)((Array)v).Clone();
						if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
							for (int i = 0; i < a.Length; i++) { object e = a.GetValue(i); if (e != null && map.TryGetValue(e, out m)) a.SetValue(m, i); }
						f.SetValue(c, a);
					}
					else if (v is IList && v.GetType().IsGenericType)
					{
						IList list = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in (IList)v) list.Add(e != null && map.TryGetValue(e, out m) ? m : e);
						f.SetValue(c, list);
					}
				}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float realtimeSinceStartup { get; internal set; }
		public static float time { get; internal set; }
		/// <summary>
		/// Always timeScale / 60 here, whereas Unity's deltaTime is the measured, scaled time of
		/// the last frame.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}
}
