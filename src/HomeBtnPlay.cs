/*
 * Drives the play button, which works in two steps. Outside mode 1, a tap switches the home screen
 * to mode 1 (item select) once the cooldown lapses, and turns on the tutorial when
 * GlobalParams.isFirst is positive. In mode 1, a tap opens a life-heal dialog when stamina is
 * zero; otherwise it fades out and sends a PUZZLE_START request. OnComplete stores the battle id
 * and sets isTap, so that Update loads the PuzzleGame scene. The button hides or reappears from
 * OideGlobal.isShowPlayBtn.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeBtnPlay : MonoBehaviour
{
	private float ww;
	private float hh;
	private SpriteRenderer sr;
	public Sprite[] sp = new Sprite[2];
	private int spNo;
	private float wait = 0.5f;
	private bool isTap;
	private GameObject tutorialDialog;
	public Canvas tutorialDialogCanvas;
	public GameObject tutorialDialogPrefab = null;
	public GameObject lifeHealDialog_item_Prefab = null;
	public GameObject lifeHealDialog_protein_Prefab = null;
	public GameObject lifeHealDialog_none_Prefab = null;

	// Use this for initialization
	void Start()
	{
		GoogleAnalyticsManager.SendLogScreenName("Home");

		ww = OideGlobal.scW / 640;
		hh = OideGlobal.scH / 1136;

		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (0f, OideGlobal.yPos - (665 * ww), 1));
		Vector2 max = Camera.main.ViewportToWorldPoint( new Vector2( 1, 1 ) );
		gameObject.transform.localScale = new Vector3(max.x * 200 / 640, max.x * 200 / 640, 1);
		sr = gameObject.GetComponent<SpriteRenderer>();
		spNo = 0;
		sr.sprite = sp[spNo];
		isTap = false;
	}
	
	// Update is called once per frame
	void Update()
	{
		wait -= Time.deltaTime;
		if(wait < 0.0f)
		{
			if(spNo == 1)
			{
				spNo = 0;
				sr.sprite = sp[spNo];
			}
		}

		// Deferred half of a tap, run once canPressWait is below zero. isTap comes from
		// OnMouseUpAsButton outside mode 1, or from OnComplete after a successful start.
		if(OideGlobal.canPressWait < 0.0f && isTap)
		{
			if(OideGlobal.mode == 1)
			{
				FadeSceneChanger.Instance.LoadScene ("PuzzleGame", true);

				OideGlobal.canPress = false;
				// A 10-second cooldown keeps further presses out while the scene loads.
				OideGlobal.canPressWait = 10f;
				isTap = false;
			}else
			{
				GoogleAnalyticsManager.SendLogScreenName("Home_ItemSelect");
				spNo = 0;
				sr.sprite = sp[spNo];
				OideGlobal.isChangeMode = true;
				OideGlobal.mode = 1;
				isTap = false;
				OideGlobal.isShowCCBtn = true;
				OideGlobal.isShowPlayBtn = true;
				OideGlobal.isShowVoiceBtn = false;
				OideGlobal.isShowAlbumBtn = false;
				OideGlobal.isShowBackBtn = true;
				OideGlobal.isShowCharacter = false;
				OideGlobal.isShowCCSet = false;

				if (GlobalParams.Instance.isFirst > 0) {
					// isTutorial also makes HomeTutorial move onto the screen.
					OideGlobal.isTutorial = true;

					// Made the first time; later openings bring the same dialog back.
					if (tutorialDialog == null) {
						tutorialDialog = Instantiate (tutorialDialogPrefab);

						// Assigning transform.parent keeps the world position, so local position
						// and scale are reset right after.
						tutorialDialog.transform.parent = tutorialDialogCanvas.transform;
						tutorialDialog.transform.localPosition = Vector3.zero;
						tutorialDialog.transform.localScale = Vector3.one;
					}
				}
			}
		}

		if(OideGlobal.isShowPlayBtn)
		{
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
	}

	void OnMouseDown() {
		if(!OideGlobal.isShowDialog)
		{
			wait = 0.4f;
			spNo = 1;
			sr.sprite = sp[spNo];
		}
	}

	void OnMouseExit() {
		if(!OideGlobal.isShowDialog)
		{
			spNo = 0;
			sr.sprite = sp[spNo];
		}
	}

	void OnMouseUpAsButton() {
		if(OideGlobal.canPressWait < 0 && !OideGlobal.isShowDialog) {

			wait = 0.5f;
			spNo = 1;
			sr.sprite = sp[spNo];
			// 決定音
			AudioManager.Instance.PlaySE(EnumData.SE.kettei);
			OideGlobal.canPress = false;

			if(OideGlobal.mode == 1)
			{
				// Priority: a stamina-up item opens the item dialog, else protein opens the
				// protein dialog, else the dialog with no remedy; no puzzle request is sent while
				// stamina is zero.
				if(OideGlobal.stamina == 0)
				{
					if(GlobalParams.Instance.staminaup > 0)
					{
						Instantiate(lifeHealDialog_item_Prefab);
					}else if(GlobalParams.Instance.protain > 0)
					{
						Instantiate(lifeHealDialog_protein_Prefab);
					}else
					{
						Instantiate(lifeHealDialog_none_Prefab);
					}
				}else
				{
					// Item choices from the item-select screen are sent as strings; item5 is
					// always "0".
					SendParam param = new SendParam();
					param.item2 = GlobalParams.Instance.useItem_score.ToString();
					param.item3 = GlobalParams.Instance.useItem_exp.ToString();
					param.item4 = GlobalParams.Instance.useItem_time.ToString();
					param.item5 = "0";
					param.item6 = GlobalParams.Instance.useItem_fever.ToString();
					param.chara_id = OideGlobal.chara_id.ToString ();
					AudioManager.Instance.StopBGM(1);
					AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.pushPuzzlePlay);

					// The screen fades out before the request; OnComplete then either lets the
					// puzzle load or fades back in.
					FadeSceneChanger.Instance.FadeOutStart();
					// The reply comes back as a JSON string to the OnComplete method on this
					// object, looked up by name.
					SingletonBase<APIConnectManager>.Instance.Send(APINameData.PUZZLE_START,param, gameObject, "OnComplete", false);
				}
			}else
			{
				// Outside mode 1, the mode switch waits 0.4 seconds before Update picks it up.
				OideGlobal.canPressWait = 0.4f;
				isTap = true;
			}
		}
	}

	private void Hide()
	{
		gameObject.transform.position = new Vector3(0f, -100.0f, 0f);
	}

	private void Show()
	{
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (0f, OideGlobal.yPos - (665 * ww), 1));
	}

	private void OnComplete(string json)
	{
		// An empty or null reply changes nothing here.
		if(!string.IsNullOrEmpty(json))
		{
			GetBattleStartParam param = JsonUtility.FromJson<GetBattleStartParam>(json);
			int error = param.error;
			GlobalParams.Instance.battle_id = param.battle_id;

			// Re-arms Update's mode-1 branch, which loads the puzzle scene once this 0.4 s
			// cooldown lapses. A refused start fades Home back in instead.
			OideGlobal.canPressWait = 0.4f;
			isTap = error == 0;
			if(error != 0)
			{
				FadeSceneChanger.Instance.FadeInStart();
				AudioManager.Instance.PlayBGM(EnumData.BGM.home, true);
			}
		}
	}
}

/// <summary>
/// Reply shape for PUZZLE_START, read by JsonUtility; field names must match the JSON keys.
/// </summary>
public class GetBattleStartParam {
	public uint battle_id;
	public int error;
}
