// Stand-in for the Unity engine (UnityEngine): the built-in components and assets that the game's
// scripts use. Audio and lights have no device: they keep the state that Unity would show.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>
		/// The first enabled camera on an active object tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in Engine.objects)
				{
					Camera camera = gameObject.GetComponent<Camera>();
					if (camera != null && camera.enabled && gameObject.tag == "MainCamera" && gameObject.activeInHierarchy)
					{
						return camera;
					}
				}
				return null;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		bool playing;

		public AudioClip clip;
		public bool mute;
		public bool loop;
		public bool playOnAwake = true;

		/// <summary>
		/// A disabled source or one on an inactive object does not play.
		/// </summary>
		public bool isPlaying
		{
			get { return playing && enabled && gameObject.activeInHierarchy; }
		}

		void OnEnable()
		{
			if (playOnAwake && clip != null)
			{
				Play();
			}
		}

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}

		/// <summary>
		/// A one-shot plays over the source's own clip and leaves its state as it was.
		/// </summary>
		public void PlayOneShot(AudioClip oneShot)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Light : Behaviour
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class RectTransform : Component
	{
		public Vector2 offsetMin;
		public Vector2 offsetMax;
	}
}
