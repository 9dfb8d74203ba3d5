// Stand-in for UnityEngine.GameObject: components, name, tag, activity, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool isPrefab;
		internal bool _activeSelf = true;
		Transform _transform;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			_transform = (Transform)Engine.AddComponent(this, typeof(Transform));
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return _transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public bool activeInHierarchy { get { return _activeSelf && (_transform == null || _transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { set { SetActive(value); } }
		public void SetActive(bool value) { _activeSelf = value; Engine.AwakeTree(this); }
		public void SetActiveRecursively(bool value)
		{
			_activeSelf = value;
			foreach (Transform c in transform) c.gameObject.SetActiveRecursively(value);
			Engine.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) { return Engine.AddComponent(this, type); }
		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }

		public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				for (Type t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component
		{
			List<T> r = new List<T>();
			foreach (Component c in components) if (!c.destroyed && c is T) r.Add((T)c);
			return r.ToArray();
		}
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> r = new List<T>();
			Collect(this, r);
			return r.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> r) where T : Component
		{
			if (!go.activeInHierarchy) return;
			r.AddRange(go.GetComponents<T>());
			foreach (Transform c in go.transform) Collect(c.gameObject, r);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string name)
		{
			int slash = name.IndexOf('/');
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (slash < 0) { if (go.name == name) return go; continue; }
				if (slash == 0 && go.transform.parent == null && go.name == name.Substring(1).Split('/')[0])
				{
					int s2 = name.IndexOf('/', 1);
					if (s2 < 0) return go;
					Transform t = go.transform.Find(name.Substring(s2 + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				else if (slash > 0 && go.name == name.Substring(0, slash))
				{
					Transform t = go.transform.Find(name.Substring(slash + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
			}
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null here, and an empty array in
			// FindGameObjectsWithTag, unlike Unity, which throws for a tag missing from its tag
			// list.
			foreach (GameObject go in Engine.objects) if (!go.destroyed && go.activeInHierarchy && go.tag == tag) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject go in Engine.objects) if (!go.destroyed && go.activeInHierarchy && go.tag == tag) r.Add(go);
			return r.ToArray();
		}
	}
}
