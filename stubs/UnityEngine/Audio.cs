// Stand-in for UnityEngine.AudioSource and AudioClip: no audio device, so playing prints what would be heard.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		bool playing;

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			if (!mute) Console.WriteLine("[sound] play " + clip.name);
		}
		public void Stop()
		{
			if (!playing) return;
			playing = false;
			if (!mute) Console.WriteLine("[sound] stop " + clip.name);
		}
		public void PlayOneShot(AudioClip clip) { if (clip != null && !mute) Console.WriteLine("[sound] play " + clip.name); }
	}
}
