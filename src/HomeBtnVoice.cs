/*
 * Drives the voice button, which leads from the home screen to the Voice scene. A tap plays a
 * voice line and the decision sound, fades out, and sends a VOICE request for the current
 * character. OnComplete fills each reply entry's comment and filename from APIConnectManager's
 * per-character voice tables, stores the result in APIConnectManager.voices, and loads the Voice
 * scene. The button hides or reappears from OideGlobal.isShowVoiceBtn.
 */
using UnityEngine;

public class HomeBtnVoice : MonoBehaviour
{
	private float ww;
	private float hh;
	private SpriteRenderer sr;
	public Sprite[] sp = new Sprite[2];
	private int spNo;
	private float wait = 0.5f;
	private bool isTap;

	// Use this for initialization
	void Start()
	{
		ww = OideGlobal.scW / 640;
		hh = OideGlobal.scH / 1136;

		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (0f, OideGlobal.yPos - (777 * ww), 1));
		Vector2 max = Camera.main.ViewportToWorldPoint( new Vector2( 1, 1 ) );
		gameObject.transform.localScale = new Vector3(max.x * 200 / 640, max.x * 200 / 640, 1);
		sr = gameObject.GetComponent<SpriteRenderer>();
		sr.sprite = sp[spNo];
	}
	
	// Update is called once per frame
	void Update()
	{
		wait -= Time.deltaTime;
		// After a press, the pressed sprite stays for the wait set in OnMouseDown, then reverts.
		if(wait < 0.0f)
		{
			if(spNo == 1)
			{
				spNo = 0;
				sr.sprite = sp[spNo];
			}
		}

		if(OideGlobal.isShowVoiceBtn)
		{
			// Hidden objects are parked at y = -100, so a y below -10 means hidden.
			if(transform.position.y < -10.0f)
			{
				Show();
			}
		}else
		{
			if(transform.position.y > -10.0f)
			{
				Hide();
			}
		}

		// After OnComplete sets isTap, the resting sprite comes back once the 0.5-second cooldown
		// lapses.
		if(isTap && OideGlobal.canPressWait < 0.0f)
		{
			spNo = 0;
			sr.sprite = sp[spNo];
			isTap = false;
		}
	}

	void OnMouseDown() {
		wait = 0.4f;
		spNo = 1;
		sr.sprite = sp[spNo];
	}

	void OnMouseExit() {
		spNo = 0;
		sr.sprite = sp[spNo];
	}

	void OnMouseUpAsButton() {
		if(OideGlobal.canPress && !OideGlobal.isShowDialog) {

			AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.moveVoiceScene);

			spNo = 1;
			sr.sprite = sp[spNo];

			// Clearing canPress makes the check above fail for later taps until canPress is set
			// true again.
			OideGlobal.canPress = false;

			// 決定音
			AudioManager.Instance.PlaySE(EnumData.SE.kettei);

			SendParam param = new SendParam();
			param.chara_id = OideGlobal.chara_id.ToString();

			FadeSceneChanger.Instance.FadeOutStart();
			SingletonBase<APIConnectManager>.Instance.Send(APINameData.VOICE,param, gameObject, "OnComplete", false);
		}
	}

	private void Hide()
	{
		gameObject.transform.position = new Vector3(0f, -100.0f, 0f);
	}

	private void Show()
	{
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (0f, OideGlobal.yPos - (777 * ww), 1));
	}

	private void OnComplete(string json)
	{
		// An empty or null reply skips all of this, so no scene is loaded.
		if(!string.IsNullOrEmpty(json))
		{
			GetVoiceParam param = JsonUtility.FromJson<GetVoiceParam>(json);

			// Each of the five lists pairs with its own chara_voice_N table. voice_id is 1-based,
			// so id 1 reads element 0, and ids must run from 1 to that table's length.
			for(int i = 0; i < param.voices.voice_1.Count; i++)
			{
				int id = param.voices.voice_1[i].voice_id;
				param.voices.voice_1[i].comment = SingletonBase<APIConnectManager>.Instance.chara_voice_1[id-1].comment;
				param.voices.voice_1[i].filename = SingletonBase<APIConnectManager>.Instance.chara_voice_1[id-1].filename;
			}
			for(int i = 0; i < param.voices.voice_2.Count; i++)
			{
				int id = param.voices.voice_2[i].voice_id;
				param.voices.voice_2[i].comment = SingletonBase<APIConnectManager>.Instance.chara_voice_2[id-1].comment;
				param.voices.voice_2[i].filename = SingletonBase<APIConnectManager>.Instance.chara_voice_2[id-1].filename;
			}
			for(int i = 0; i < param.voices.voice_3.Count; i++)
			{
				int id = param.voices.voice_3[i].voice_id;
				param.voices.voice_3[i].comment = SingletonBase<APIConnectManager>.Instance.chara_voice_3[id-1].comment;
				param.voices.voice_3[i].filename = SingletonBase<APIConnectManager>.Instance.chara_voice_3[id-1].filename;
			}
			for(int i = 0; i < param.voices.voice_4.Count; i++)
			{
				int id = param.voices.voice_4[i].voice_id;
				param.voices.voice_4[i].comment = SingletonBase<APIConnectManager>.Instance.chara_voice_4[id-1].comment;
				param.voices.voice_4[i].filename = SingletonBase<APIConnectManager>.Instance.chara_voice_4[id-1].filename;
			}
			for(int i = 0; i < param.voices.voice_5.Count; i++)
			{
				int id = param.voices.voice_5[i].voice_id;
				param.voices.voice_5[i].comment = SingletonBase<APIConnectManager>.Instance.chara_voice_5[id-1].comment;
				param.voices.voice_5[i].filename = SingletonBase<APIConnectManager>.Instance.chara_voice_5[id-1].filename;
			}

			// The filled lists replace APIConnectManager.voices before the scene change.
			SingletonBase<APIConnectManager>.Instance.voices = param.voices;

			isTap = true;
			wait = 0.5f;
			OideGlobal.canPressWait = 0.5f;

			FadeSceneChanger.Instance.LoadScene("Voice", true);
		}
	}
}
