/*
 * Agree button for the terms screen. It stays parked off-screen until OideGlobal.isShowKiyaku is
 * set, then Show places it at one third of the screen width. It sits lower when KiyakuBG left yPos
 * equal to the screen height. A tap is taken only while canPress is true; it plays a sound, clears
 * the show flag and starts a 0.5 s wait.
 */
using UnityEngine;
public class KiyakuBtn : MonoBehaviour
{
	private SpriteRenderer sr;
	public Sprite[] sp = new Sprite[2];
	private int spNo;
	private float wait = 0.5f;
	private bool isTap;
	private float ww;

    public Init initScript;
	
	void Start () {

        if (initScript == null) {
            // Falls back to the Init component on the main camera when none is assigned in the
            // inspector.
            initScript = Camera.main.GetComponent<Init>();
        }
		
		ww = OideGlobal.scW / 640f;
		// The parked y of -100 is below the -10 threshold in Update, so the button appears as soon
		// as the show flag is set.
		this.gameObject.transform.position = new Vector3(0, -100, 0);
		Vector2 p = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
        this.gameObject.transform.localScale = new Vector3(p.x * 200f / 640f, p.x * 200f / 640f, 1);
		
		sr = this.gameObject.GetComponent<SpriteRenderer> ();
	}
	
	void Update () {
		if (OideGlobal.isShowKiyaku) {
			if (this.gameObject.transform.position.y < -10) {
				this.Show();
			}
		}
		
		if (wait >0) {
			wait -= Time.deltaTime;
		}
		// The connect waits until the pressed sprite has shown for the remaining wait time, then
		// runs once because isTap is cleared.
		if (isTap && wait < 0) {
            initScript.Connect();
            spNo = 0;
			sr.sprite = sp [spNo];
			isTap = false;
		}
	}
	
	void OnMouseDown()
	{
		wait = 0.4f;
		spNo = 1;
		sr.sprite = sp [spNo];
	}
	
	void OnMouseExit()
    {
		spNo = 0;
		sr.sprite = sp [spNo];
    }
	
	void OnMouseUpAsButton() {
		if (OideGlobal.canPress)
		{
			wait = 0.5f;
			spNo = 1;
			sr.sprite = sp [spNo];

            AudioManager.Instance.PlaySE(EnumData.SE.kettei, false);
			OideGlobal.canPress = false;
			isTap = true;
            OideGlobal.isShowKiyaku = false;
		}
	}
	
	public void Show(){
		// yPos equals scH only on the shorter-screen branch of KiyakuBG; there the button sits 35
		// scaled units up from the bottom, otherwise 110.
		if (OideGlobal.yPos == OideGlobal.scH) {
			this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW / 3f, 35 * ww,1));
		}else {
			this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW / 3f, 110 * ww,1));
		}
    }

    public void Hide() {
        this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, -100, 0));
    }
}
