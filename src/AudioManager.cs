using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the music, the sound effects and the character voices, one AudioSource each, with clips
/// loaded from Resources: Sound/BGM/NAME and Sound/SE/NAME after the EnumData names, and
/// Sound/Voice/chara1/9 for voice 9 of character 1. Kept across scenes.
/// </summary>
public class AudioManager : SingletonBase<AudioManager>
{
	private AudioSource bgmSource;
	private AudioSource seSource;
	private AudioSource voiceSource;

	void Awake ()
	{
		if (this != Instance)
		{
			Destroy(this.gameObject);
			return;
		}
		DontDestroyOnLoad(this.gameObject);
		bgmSource = gameObject.AddComponent<AudioSource>();
		seSource = gameObject.AddComponent<AudioSource>();
		voiceSource = gameObject.AddComponent<AudioSource>();
	}

	// id is an EnumData.BGM value.
	public void PlayBGM(int id, bool loop)
	{
		StopCoroutine("FadeOutBGM");
		bgmSource.clip = Resources.Load<AudioClip>("Sound/BGM/" + (EnumData.BGM)id);
		bgmSource.loop = loop;
		bgmSource.volume = 1f;
		bgmSource.Play();
	}

	public void PlayBGM(EnumData.BGM bgm, bool loop)
	{
		PlayBGM((int)bgm, loop);
	}

	public void StopBGM(float fadeTime)
	{
		StopCoroutine("FadeOutBGM");
		StartCoroutine("FadeOutBGM", fadeTime);
	}

	private IEnumerator FadeOutBGM(float fadeTime)
	{
		float curTime = 0f;
		while (curTime < fadeTime)
		{
			curTime += Time.deltaTime;
			bgmSource.volume = 1f - curTime / fadeTime;
			yield return null;
		}
		bgmSource.Stop();
	}

	public void PlaySE(EnumData.SE se, bool loop = false)
	{
		AudioClip clip = Resources.Load<AudioClip>("Sound/SE/" + se);
		if (loop)
		{
			seSource.clip = clip;
			seSource.loop = true;
			seSource.Play();
		}
		else
		{
			seSource.PlayOneShot(clip);
		}
	}

	// voiceId is an EnumData voice value; charaId 0 means the main character.
	public void PlayVoice(int voiceId, int charaId = 0)
	{
		if (charaId == 0)
		{
			charaId = GlobalParams.Instance.mainCharacterID;
		}
		voiceSource.clip = Resources.Load<AudioClip>("Sound/Voice/chara" + charaId + "/" + voiceId);
		voiceSource.Play();
	}

	public void PlayVoice(EnumData.Voice voice)
	{
		PlayVoice((int)voice);
	}

	public void StopVoice()
	{
		voiceSource.Stop();
	}
}
