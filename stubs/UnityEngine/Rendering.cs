// Stand-in for Unity's rendering parts: Renderer, Material, LineRenderer, ParticleSystem hold their values; nothing is drawn.

namespace UnityEngine
{
	public class Material : Object
	{
		internal Renderer owner;
		public Color color = Color.white;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;

		internal Material() { }
		internal Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}
		public void SetTextureOffset(string propertyName, Vector2 offset) { if (propertyName == "_MainTex") mainTextureOffset = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { if (propertyName == "_MainTex") mainTextureScale = scale; }
	}

	public class Renderer : Component
	{
		bool _enabled = true;
		Material _material;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		// like Unity: the first use of .material gives this renderer its own copy
		public Material material
		{
			get
			{
				if (_material == null || _material.owner != this) { _material = _material == null ? new Material() : new Material(_material); _material.owner = this; }
				return _material;
			}
			set { _material = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public float startWidth = 1, endWidth = 1;
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}

	public class ParticleSystem : Component
	{
		public float duration = 5;
		float startTime;
		bool playing;

		void Awake() { Play(); }
		public void Play() { playing = true; startTime = Time.time; }
		/// <summary>
		/// Turns false once duration has passed since Play, as for a non-looping system, while
		/// Unity's systems loop by default and keep playing.
		/// </summary>
		public bool isPlaying { get { return playing && Time.time - startTime < duration; } }
		public bool IsAlive() { return isPlaying; }
	}
}
