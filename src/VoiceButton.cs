/*
 * A button in a voice list that shows one voice entry for the character chosen in
 * OideGlobal.voiceCharaId, reading entries from the per-character voices lists held by
 * APIConnectManager. Init or ButtonSetUp stores the button id, fills the label and comment text,
 * and sets interactability and star icons; until one of them runs, OnClick does nothing. A click
 * stops any playing voice, plays the selected one, writes the voice name and comment to two panel
 * texts found by name in Awake, and restarts their scroll a tenth of a second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoiceButton : MonoBehaviour {

	public Button		voiceButton;
	public Text			buttonName;
	public Text			voiceText;
	public GameObject	star_1;
	public GameObject	star_2;
	public GameObject	star_3;

	/// <summary>
	/// NonSerialized keeps btnId out of the Inspector; it is 1-based, so entry btnId-1 of the
	/// character's list is used, e.g. btnId 3 reads index 2.
	/// </summary>
	[System.NonSerialized]
	public int btnId;

	private bool			isInitialized = false;
	private GameObject		vpt1;
	private GameObject		vpt2;
	private VoicePanelText1 vpText1;
	private VoicePanelText1	vpText2;
	private VoiceTextScroll voiceTextScroll;

	void Awake()
	{
		// Awake finds the panels by name and Start reads their components, so both objects must be
		// active in the scene under these names when the button wakes.
		vpt1 = GameObject.Find("voicePanelText1");
		vpt2 = GameObject.Find("voicePanelText2");
	}
	// Use this for initialization
	void Start () {

		vpText1 = vpt1.GetComponent<VoicePanelText1>();
		vpText2 = vpt2.GetComponent<VoicePanelText1>();
		// The scroll component is taken from the parent of the second panel, not from the panel
		// itself.
		voiceTextScroll = vpt2.transform.parent.gameObject.GetComponent<VoiceTextScroll>();
	}

	public void Init(int newBtnId){
		btnId = newBtnId;
		SetBtnText();
		ChangeBtnBool();
		isInitialized = true;
	}

	public void OnClick()
	{
		
		// Clicks before Init or ButtonSetUp are ignored.
		if (isInitialized) {
			AudioManager.Instance.StopVoice();
			AudioManager.Instance.PlayVoice(btnId, OideGlobal.voiceCharaId);
			vpText1.ChangeText("ボイス" + btnId);

			// Character ids outside 1 to 5 leave the second panel unchanged but still play the
			// voice and restart the scroll.
			if (OideGlobal.voiceCharaId == 1){
				vpText2.ChangeText("" + SingletonBase<APIConnectManager>.Instance.voices.voice_1[btnId-1].comment);
			}
			if (OideGlobal.voiceCharaId == 2){
				vpText2.ChangeText("" + SingletonBase<APIConnectManager>.Instance.voices.voice_2[btnId-1].comment);
			}
			if (OideGlobal.voiceCharaId == 3)
			{
				vpText2.ChangeText("" + SingletonBase<APIConnectManager>.Instance.voices.voice_3[btnId-1].comment);
			}
			if (OideGlobal.voiceCharaId == 4)
			{
				vpText2.ChangeText("" + SingletonBase<APIConnectManager>.Instance.voices.voice_4[btnId-1].comment);
			}
			if (OideGlobal.voiceCharaId == 5)
			{
				vpText2.ChangeText("" + SingletonBase<APIConnectManager>.Instance.voices.voice_5[btnId-1].comment);
			}
			voiceTextScroll.TextScrollEnd();
			// Ending the scroll now and starting it 0.1 seconds later through VoiceTextScrollCheck
			// splits the restart across frames.
			Invoke("VoiceTextScrollCheck",0.1f);
		}
	}

	void VoiceTextScrollCheck()
	{
		voiceTextScroll.TextScrollStart ();
	}

	public void ButtonSetUp(){
		SetBtnText();
		ChangeBtnBool();
		isInitialized = true;
	}

	public void ChangeText(){
		SetBtnText ();
	}
	/// <summary>
	/// An entry with isGet above 0 makes the button clickable and shows stars by count: 1 shows
	/// one, 2 shows two, and any other value, including 0 or 4, shows all three. A locked entry or
	/// an unknown character id disables the button and hides every star.
	/// </summary>
	public void ChangeBtnBool()
	{
		Voice voice;
		switch(OideGlobal.voiceCharaId)
		{
		case 1:
			
			voice = SingletonBase<APIConnectManager>.Instance.voices.voice_1[btnId - 1];
			break;
		case 2:
			
			voice = SingletonBase<APIConnectManager>.Instance.voices.voice_2[btnId - 1];
			break;
		case 3:
			
			voice = SingletonBase<APIConnectManager>.Instance.voices.voice_3[btnId - 1];

			break;
		case 4:
			voice = SingletonBase<APIConnectManager>.Instance.voices.voice_4[btnId - 1];
			break;
		case 5:
			voice = SingletonBase<APIConnectManager>.Instance.voices.voice_5[btnId - 1];
			break;
		default:
			voiceButton.interactable = false;   
			star_1.SetActive(false);            
			star_2.SetActive(false);            
			star_3.SetActive(false);            
			return;
		}
			
		if (voice.isGet > 0)
		{
			voiceButton.interactable = true;
			if (voice.count == 1)
			{
				star_1.SetActive(true);
				star_2.SetActive(false);
				star_3.SetActive(false);
			}
			else if (voice.count == 2)
			{
				star_1.SetActive(true);
				star_2.SetActive(true);
				star_3.SetActive(false);
			}
			else
			{
				star_1.SetActive(true);
				star_2.SetActive(true);
				star_3.SetActive(true);
			}
		}
		else
		{
			voiceButton.interactable = false;
			star_1.SetActive(false);
			star_2.SetActive(false);
			star_3.SetActive(false);
		}
	}

	/// <summary>
	/// The comment is shown with a leading star only when isGet is exactly 1, otherwise question
	/// marks. With no APIConnectManager instance, or a character id outside 1 to 5, only the button
	/// name is set.
	/// </summary>
	void SetBtnText()
	{
		buttonName.text = "ボイス" + btnId;

		if (SingletonBase<APIConnectManager>.Instance != null)
		{
			if (OideGlobal.voiceCharaId == 1)
			{
				if (SingletonBase<APIConnectManager>.Instance.voices.voice_1[btnId - 1].isGet == 1) 
					voiceText.text = "★" + SingletonBase<APIConnectManager>.Instance.voices.voice_1[btnId - 1].comment;
				else
					voiceText.text = "？？？";
			}
			else if (OideGlobal.voiceCharaId == 2)
			{
				if (SingletonBase<APIConnectManager>.Instance.voices.voice_2[btnId-1].isGet == 1) 
					voiceText.text = "★" + SingletonBase<APIConnectManager>.Instance.voices.voice_2[btnId-1].comment;
				else
					voiceText.text = "？？？";
			}
			else if (OideGlobal.voiceCharaId == 3)
			{
				if (SingletonBase<APIConnectManager>.Instance.voices.voice_3[btnId-1].isGet == 1) 
					voiceText.text = "★" + SingletonBase<APIConnectManager>.Instance.voices.voice_3[btnId-1].comment;
				else
					voiceText.text = "？？？";
			}
			else if (OideGlobal.voiceCharaId == 4)
			{
				if (SingletonBase<APIConnectManager>.Instance.voices.voice_4[btnId-1].isGet == 1) 
					voiceText.text = "★" + SingletonBase<APIConnectManager>.Instance.voices.voice_4[btnId-1].comment;
				else
					voiceText.text = "？？？";
			}
			else if (OideGlobal.voiceCharaId == 5)
			{
				if (SingletonBase<APIConnectManager>.Instance.voices.voice_5[btnId-1].isGet == 1) 
					voiceText.text = "★" + SingletonBase<APIConnectManager>.Instance.voices.voice_5[btnId-1].comment;
				else
					voiceText.text = "？？？";
			}
		}
	}
}
