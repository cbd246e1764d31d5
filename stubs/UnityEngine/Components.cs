// Stand-in for the Unity engine (4.x API): the built-in components. Nothing is drawn and no sound is
// made: what would be heard is printed, and the rest keeps its state for the host to list.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A blank placeholder with a name.</summary>
	public class Texture : Object { }

	/// <summary>A blank placeholder with a name.</summary>
	public class Sprite : Object { }

	/// <summary>A blank placeholder with a name.</summary>
	public class AudioClip : Object { }

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		public bool HitTest(Vector3 point) { return pixelInset.Contains(point); }
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
		public Vector2 pixelOffset;
		public Color color = Color.white;
	}

	/// <summary>A looping source is music: it prints play, stop, mute and unmute; any other prints sound.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public bool isPlaying { get; private set; }
		bool muted;

		public bool mute
		{
			get { return muted; }
			set
			{
				if (loop && value != muted) Engine.Print((value ? "mute " : "unmute ") + clip.name);
				muted = value;
			}
		}

		public void Play()
		{
			if (!enabled) return;
			if (!muted) Engine.Print((loop ? "play " : "sound ") + clip.name);
			isPlaying = loop;
		}

		public void Stop()
		{
			if (isPlaying && !muted) Engine.Print("stop " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volume)
		{
			if (enabled && !muted) Engine.Print("sound " + clip.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.Print("sound " + clip.name); }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal abstract Vector2 extent { get; }
		internal abstract float rounding { get; }

		internal bool Overlaps(Collider2D other)
		{
			float ex = Mathf.Abs(transform.position.x - other.transform.position.x) - extent.x - other.extent.x;
			float ey = Mathf.Abs(transform.position.y - other.transform.position.y) - extent.y - other.extent.y;
			if (ex < 0f && ey < 0f) return true;
			ex = ex < 0f ? 0f : ex;
			ey = ey < 0f ? 0f : ey;
			float r = rounding + other.rounding;
			return ex * ex + ey * ey < r * r;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		internal override Vector2 extent { get { return size * 0.5f; } }
		internal override float rounding { get { return 0f; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 extent { get { return new Vector2(0f, 0f); } }
		internal override float rounding { get { return radius; } }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Camera : Behaviour { }

	public class Animator : Behaviour
	{
		/// <summary>The bools set, and the state last played, for the host to list.</summary>
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public string state = string.Empty;

		public void SetBool(string name, bool value) { bools[name] = value; }
		public void Play(string stateName) { state = stateName; }
	}
}
