// Stand-in for the Unity engine (not Unity's code): sound, animation, rendering, GUI and UI
// components and assets, holding the state the scripts set; nothing is heard or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AnimationClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void PlayOneShot(AudioClip clip)
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class Camera : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.GetValueOrDefault(name);
		}
	}

	public class LineRenderer : Behaviour
	{
		Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}

		public Vector3 GetPosition(int index)
		{
			return positions[index];
		}
	}

	// Its rectangle is in viewport units: localScale in size, centred on position.
	public class GUITexture : Behaviour
	{
		public Color color;

		public bool HitTest(Vector2 screenPosition)
		{
			Vector3 centre = transform.position, size = transform.localScale;
			return Math.Abs(screenPosition.x / Screen.width - centre.x) <= size.x / 2 && Math.Abs(screenPosition.y / Screen.height - centre.y) <= size.y / 2;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
