// Stand-in for the Unity engine's sprites, sprite animation and sound. Nothing is drawn or heard:
// sprites and clips are names (clips with a length), and each sound played is printed. Written
// from the game's calls, not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite (string name) { this.name = name; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	// While enabled, steps its frames onto the SpriteRenderer at frameRate frames a second.
	public class Animator : Behaviour
	{
		public Sprite[] frames = new Sprite[0];
		public float frameRate = 12;
		[NonSerialized] float clock;

		void Update ()
		{
			SpriteRenderer r = GetComponent<SpriteRenderer> ();
			if (frames.Length == 0 || r == null)
				return;
			clock += Time.deltaTime;
			r.sprite = frames [(int)(clock * frameRate) % frames.Length];
		}
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}

	// Plays on unscaled time, so a paused game does not stop a sound unless Pause is called.
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		[NonSerialized] List<float> left = new List<float> ();
		[NonSerialized] bool paused;
		internal static List<(AudioSource source, AudioClip clip, float scale)> started = new List<(AudioSource, AudioClip, float)> ();

		public bool isPlaying => !paused && left.Count > 0;

		public void PlayOneShot (AudioClip clip, float volumeScale = 1)
		{
			started.Add ((this, clip, volumeScale));
			left.Add (clip.length);
		}

		// Prints the frame's plays at its end: a one-shot follows its source's volume, so each is
		// heard at the volume then in force.
		internal static void EndFrame ()
		{
			foreach (var (source, clip, scale) in started)
				Host.Log (string.Format (CultureInfo.InvariantCulture, "Play {0} on {1} at volume {2:0.##}", clip.name, source.name, source.volume * scale));
			started.Clear ();
		}

		public void Pause () => paused = true;
		public void UnPause () => paused = false;

		void Update ()
		{
			if (paused)
				return;
			for (int i = 0; i < left.Count; i++)
				left [i] -= Time.unscaledDeltaTime;
			left.RemoveAll (t => t <= 0);
		}
	}
}
