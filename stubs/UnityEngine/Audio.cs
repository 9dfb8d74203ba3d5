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
		bool playing, paused;

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			paused = false;
			if (!mute) Console.WriteLine("[sound] play " + clip.name);
		}
		public void Stop()
		{
			paused = false;
			if (!playing) return;
			playing = false;
			if (!mute) Console.WriteLine("[sound] stop " + clip.name);
		}
		// UnPause plays a paused clip on; a stopped one stays stopped
		public void Pause()
		{
			if (!playing) return;
			playing = false;
			paused = true;
			if (!mute) Console.WriteLine("[sound] pause " + clip.name);
		}
		public void UnPause()
		{
			if (!paused) return;
			paused = false;
			playing = true;
			if (!mute) Console.WriteLine("[sound] play " + clip.name);
		}
		public void PlayOneShot(AudioClip clip) { if (clip != null && !mute) Console.WriteLine("[sound] play " + clip.name); }
	}
}
