using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Voice gallery list: one VoiceButton per voice of the character whose voices HomeBtnVoice
/// fetched, numbered from 1.
/// </summary>
public class VoiceList : MonoBehaviour {

	public GameObject voiceButtonPrefab;

	void Start () {
		// HomeBtnVoice asked for the voices of OideGlobal.chara_id.
		OideGlobal.voiceCharaId = OideGlobal.chara_id;

		Voices v = SingletonBase<APIConnectManager>.Instance.voices;
		List<Voice>[] lists = { v.voice_1, v.voice_2, v.voice_3, v.voice_4, v.voice_5 };
		List<Voice> list = lists[OideGlobal.voiceCharaId - 1];

		for (int i = 0; i < list.Count; i++) {
			GameObject o = Instantiate(voiceButtonPrefab);
			o.transform.SetParent(gameObject.transform, false);
			o.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -120f * i);
			// The number goes into the name so each button can be told apart.
			o.name = "VoiceButton" + (i + 1);
			o.GetComponent<VoiceButton>().Init(i + 1);
		}
	}
}
