/*
 * Quit button for the terms screen, the twin of KiyakuBtn placed at two thirds of the screen
 * width. It is parked off-screen and moved into view by Show once OideGlobal.isShowKiyaku is set,
 * using the same 35 or 110 height rule. A tap is taken only while canPress is true and quits the
 * application at once. The timed sprite reset in Update then only restores the normal look.
 */
using UnityEngine;
public class KiyakuBtn1 : MonoBehaviour
{
	private SpriteRenderer sr;
	public Sprite[] sp = new Sprite[2];
	private int spNo;
	private float wait = 0.5f;
	private bool isTap;
	private float ww;
	
	void Start () {
		ww = OideGlobal.scW / 640f;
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
		if (isTap && wait < 0) {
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
			OideGlobal.canPress = false;
			isTap = true;
            OideGlobal.isShowKiyaku = false;
			
			// Application.Quit is ignored in the editor, so there the flow stops with input locked
			// and the terms hidden.
			Application.Quit();
		}
	}
	
	public void Show(){
		if (OideGlobal.yPos == OideGlobal.scH) {
			this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW * 2 / 3f, 35 * ww,1));
		}else {
			this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW * 2 / 3f, 110 * ww,1));
		}
	}
	
	public void Hide() {
        this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, -100, 0));
    }
}
