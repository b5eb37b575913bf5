// Stand-in for the Unity engine's built-in components that the game's scripts use: camera, renderers,
// text, particles, audio, sphere colliders and rigidbodies. Nothing is drawn or heard; the start's text
// screen reads their state.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The first camera on an active object in the current scene.</summary>
		public static Camera main
		{
			get { return Engine.FindFirst<Camera>(); }
		}

		float HalfHeight(float depth)
		{
			return depth * Mathf.Tan(0.5f * fieldOfView * Mathf.Deg2Rad);
		}

		/// <summary>A screen point (pixels, origin bottom left) at z units in front of the camera, in the world.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfHeight = HalfHeight(position.z);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x / Screen.width * 2f - 1f) * halfWidth, (position.y / Screen.height * 2f - 1f) * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}

		/// <summary>A world point on the screen, in pixels, with z its depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = transform.rotation.Inverse() * (position - transform.position);
			float halfHeight = HalfHeight(local.z);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			return new Vector3((local.x / halfWidth + 1f) * 0.5f * Screen.width, (local.y / halfHeight + 1f) * 0.5f * Screen.height, local.z);
		}
	}

	public class Material
	{
		public Color color = new Color(1f, 1f, 1f, 1f);

		public Material()
		{
		}

		public Material(Material source)
		{
			color = source.color;
		}
	}

	/// <summary>Each renderer has its own material; its bounds are a unit shape at the object's world position and scale.</summary>
	public class Renderer : Component
	{
		public Material material = new Material();

		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)));
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class TrailRenderer : Renderer
	{
	}

	public class ParticleSystemRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	/// <summary>While it plays, its time runs on by deltaTime times pitch each frame.</summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public float pitch = 1f;
		public float time;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
			time = 0f;
		}
	}

	public class AudioLowPassFilter : Behaviour
	{
		public float cutoffFrequency = 5000f;
	}

	public class Collider : Component
	{
	}

	/// <summary>A sphere at the object's world position; its radius grows with the object's largest scale.</summary>
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal float worldRadius
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
			}
		}
	}

	public class Rigidbody : Component
	{
	}

	public class Collision
	{
		internal Collision(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}

		public GameObject gameObject { get; private set; }
	}
}
