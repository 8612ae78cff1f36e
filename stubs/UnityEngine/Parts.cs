// Stand-in for the Unity engine: renderers, materials, lights, the camera, sound and animation.
// Nothing is drawn or heard: each part keeps its state, and a sound that plays is printed.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object { }

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material[] materials = new Material[0];
		public Material material
		{
			get { return materials.Length > 0 ? materials[0] : null; }
			set { if (materials.Length == 0) materials = new Material[1]; materials[0] = value; }
		}

		internal override Component CloneFor(GameObject target)
		{
			Renderer r = (Renderer)base.CloneFor(target);
			r.materials = materials.Select(m => m == null ? null : new Material { name = m.name, color = m.color }).ToArray();
			return r;
		}
	}

	public class TrailRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[2];
		public bool useWorldSpace = true;
		public Color startColor { get; private set; } = Color.white;

		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public Vector3 GetPosition(int index) { return points[index]; }
		public void SetColors(Color start, Color end) { startColor = start; }

		internal override Component CloneFor(GameObject target)
		{
			LineRenderer l = (LineRenderer)base.CloneFor(target);
			l.points = (Vector3[])points.Clone();
			return l;
		}
	}

	public class Light : Behaviour { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		// The enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				return Engine.ActiveObjects().Where(g => g.tag == "MainCamera")
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		// A perspective ray from the camera through a pixel counted from the bottom left.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tanHalf = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float aspect = (float)Screen.width / Screen.height;
			float x = (2f * position.x / Screen.width - 1f) * tanHalf * aspect;
			float y = (2f * position.y / Screen.height - 1f) * tanHalf;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	// Clips have no length here: the clip last played stays playing until Stop, so a queued clip
	// plays only when nothing plays.
	public class Animation : Behaviour
	{
		string current;

		public bool Play(string clip)
		{
			current = clip;
			return true;
		}
		public void PlayQueued(string clip)
		{
			if (current == null) current = clip;
		}
		public void Stop() { current = null; }
		public bool IsPlaying(string clip) { return current == clip; }
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool loop;
		// Plays when its object wakes.
		public bool playOnAwake;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("audio: " + name);
		}
		public void Stop() { isPlaying = false; }
	}
}
