// Stand-in for the Unity engine's AudioSource (UnityEngine): what it plays goes to EngineHost.sounds and the log.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play ()
		{
			if (clip == null) return;
			playing = true;
			Record (clip);
		}

		public void Stop () { playing = false; }

		public void PlayOneShot (AudioClip clip)
		{
			if (clip != null) Record (clip);
		}

		static void Record (AudioClip clip)
		{
			EngineHost.sounds.Add (clip.name);
			Debug.Log ("[sound] " + clip.name);
		}
	}
}
