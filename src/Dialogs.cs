using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Two-state button: sp[0] is the resting sprite, sp[1] the pressed one, so sp needs both entries
/// assigned.
/// </summary>
public class Dialogs : MonoBehaviour {

	private SpriteRenderer sr;

	public Sprite[] sp = new Sprite[2];

	private int spNo;

	private bool isTap;
	private float wait = 0.5f;
	private float ww;

	// Use this for initialization
	void Start () {

		// Layout is authored for a 640-pixel-wide screen; ww scales those pixel offsets, e.g. 1080
		// wide gives 1.6875.
		ww = OideGlobal.scW / 640f;
		
		gameObject.transform.position = new Vector3(0, -100, 0);
		
		Vector2 manualResolution = Camera.main.ViewportToWorldPoint(
			new Vector2(1, 1)
		);
		
		// Scale follows the world-space half-width of the camera view so the sprite keeps the same
		// share of the screen on any width.
		gameObject.transform.localScale = new Vector3(manualResolution.x * 200 / 640, manualResolution.x * 200 / 640, 1);
		
		sr = gameObject.GetComponent<SpriteRenderer>();

	}
	
	// Update is called once per frame
	void Update () {

	// Show and Hide only run when the position is on the wrong side of -10, so the dialog is moved
	// once per change of isShowDialog, not every frame.
	if(OideGlobal.isShowDialog)
	{
		if(gameObject.transform.position.y < -10)
		{
			Show();
		}
	}else{
		if(gameObject.transform.position.y > -10)
		{
			Hide();
		}
	}

	if(wait > 0)
	{
	wait -= Time.deltaTime;
	}

	// The pressed sprite stays up until the delay set on press runs out, so a tap is visibly held
	// for about half a second.
	if(isTap && wait < 0)
	{
		spNo = 0;

		sr.sprite = sp[spNo];
		isTap = false;
	}



	}

	void OnMouseDown()
	{
		wait = 0.4f;
		spNo = 1;
		
		sr.sprite = sp[spNo];
	}
	void OnMouseExit()
	{
		spNo = 0;
		
		sr.sprite = sp[spNo];
	}

	void OnMouseUpAsButton()
	{
		// canPress is cleared here, so a second tap does nothing until other code sets it again.
		if(OideGlobal.canPress)
		{
			wait = 0.5f;

			spNo = 1;
			
			sr.sprite = sp[spNo];
			
			AudioManager.Instance.PlaySE(EnumData.SE.kettei , false);

			OideGlobal.canPress = false;
			isTap = true;
		}

	}

	public void Show()
	{
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (
		new Vector3(OideGlobal.scW/2f, OideGlobal.yPos - 426*ww, 1) );
	}
	public void Hide()
	{
		gameObject.transform.position = new Vector3(0, -100, 0);
	}

}
