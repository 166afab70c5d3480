// Stand-in for Unity's AudioSource and AudioClip: no sound is made; the source records play and stop
// (isPlaying is true from Play until Stop) and holds its values.
using System;

namespace UnityEngine
{
	public partial class AudioClip : Object
	{
		public float length;
	}

	public partial class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}
}
