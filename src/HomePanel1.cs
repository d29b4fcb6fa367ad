/*
 * Places the panel at the left screen edge at height OideGlobal.yPos, and scales it by max.x * 200
 * / 640, where max.x is the world x of the viewport's right edge.
 */
using UnityEngine;

public class HomePanel1 : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (0f, OideGlobal.yPos, 1));
		Vector2 max = Camera.main.ViewportToWorldPoint( new Vector2( 1, 1 ) );
		gameObject.transform.localScale = new Vector3(max.x * 200 / 640, max.x * 200 / 640, 1);
	}
}
