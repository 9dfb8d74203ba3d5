// Stand-in for UnityEngine.Input and Camera: one touch / mouse button fed by the host, OnMouse* messages, screen <-> world.
using System;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static bool pressPending, releasePending, touching, ended;
		static Vector2 pos, lastPos;
		static TouchPhase phase;
		static GameObject mouseTarget;

		// host side: screen coordinates, y up from the bottom
		public static void Press(float x, float y) { pos = new Vector2(x, y); pressPending = true; }
		public static void Move(float x, float y) { pos = new Vector2(x, y); }
		public static void Release() { releasePending = true; }
		internal static void Clear() { pressPending = releasePending = touching = ended = false; mouseTarget = null; pos = lastPos = Vector2.zero; }

		// start of frame: phase of the touch, then OnMouseDown/Drag/Up
		internal static void Events()
		{
			if (pressPending && !touching) { pressPending = false; touching = true; phase = TouchPhase.Began; lastPos = pos; }
			else if (touching && releasePending) { releasePending = false; ended = true; phase = TouchPhase.Ended; }
			else if (touching) phase = pos != lastPos ? TouchPhase.Moved : TouchPhase.Stationary;
			else releasePending = false;
			if (!touching) return;
			if (phase == TouchPhase.Began)
			{
				mouseTarget = Pick(pos);
				if (mouseTarget) Engine.Send(mouseTarget, "OnMouseDown", null, true);
			}
			else if (mouseTarget) Engine.Send(mouseTarget, phase == TouchPhase.Ended ? "OnMouseUp" : "OnMouseDrag", null, true);
		}
		internal static void EndFrame()
		{
			if (ended) { ended = touching = false; mouseTarget = null; }
			lastPos = pos;
		}

		// nearest collider along the camera ray through the point
		static GameObject Pick(Vector2 p)
		{
			Camera cam = Camera.main;
			if (cam == null) return null;
			Vector3 a = cam.ScreenToWorldPoint(new Vector3(p.x, p.y, cam.nearClipPlane)), b = cam.ScreenToWorldPoint(new Vector3(p.x, p.y, cam.farClipPlane));
			GameObject best = null;
			float bestT = float.MaxValue;
			foreach (Collider c in Physics.All<Collider>())
			{
				if (!c.enabled) continue;
				float t = Hit(c.bounds, a, b - a);
				if (t < bestT) { bestT = t; best = c.gameObject; }
			}
			return best;
		}
		static float Hit(Bounds box, Vector3 o, Vector3 d)
		{
			float t0 = 0, t1 = 1;
			Vector3 lo = box.min, hi = box.max;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) return float.MaxValue; continue; }
				float u = (lo[i] - o[i]) / d[i], v = (hi[i] - o[i]) / d[i];
				t0 = Math.Max(t0, Math.Min(u, v));
				t1 = Math.Min(t1, Math.Max(u, v));
				if (t0 > t1) return float.MaxValue;
			}
			return t0;
		}

		/// <summary>
		/// At most one touch exists here, fed by Press and Release, unlike Unity, which counts
		/// every finger.
		/// </summary>
		public static int touchCount { get { return touching ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			if (index != 0 || !touching) throw new ArgumentException("Index out of bounds.");
			Touch t = new Touch();
			t.position = pos;
			t.phase = phase;
			return t;
		}
		/// <summary>
		/// Only button 0 can report a press here, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && touching && phase == TouchPhase.Began; }
	}

	public class Camera : Behaviour
	{
		internal static Camera _main;
		public bool orthographic;
		public float orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000;

		// the active camera tagged MainCamera, else the first camera
		public static Camera main
		{
			get
			{
				// With no camera tagged MainCamera this falls back to the first camera found,
				// while Unity's Camera.main gives null.
				if (_main && _main.enabled && _main.gameObject.activeInHierarchy && _main.tag == "MainCamera") return _main;
				GameObject go = GameObject.FindWithTag("MainCamera");
				_main = go != null ? go.GetComponent<Camera>() : null;
				if (_main == null) { Object[] all = Object.FindObjectsOfType(typeof(Camera)); _main = all.Length > 0 ? (Camera)all[0] : null; }
				return _main;
			}
		}
		public static Camera mainCamera { get { return main; } }
		public float aspect { get { return Screen.width / (float)Screen.height; } }

		// screen: pixels from the bottom left; z: distance along the camera's forward
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			// Both conversions always use an orthographic projection, even when orthographic is
			// false, unlike Unity, which projects in perspective then.
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = orthographicSize, w = h * aspect;
			return new Vector3((l.x / w + 1) / 2 * Screen.width, (l.y / h + 1) / 2 * Screen.height, l.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = orthographicSize, w = h * aspect;
			Vector3 l = new Vector3((p.x / Screen.width * 2 - 1) * w, (p.y / Screen.height * 2 - 1) * h, p.z);
			return transform.position + transform.rotation * l;
		}
	}
}
