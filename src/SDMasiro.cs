using UnityEngine;

/// <summary>
/// Hopper shown only when isRelease3 is 1: it waits a random time, rises from the bottom edge at a
/// random x, pauses, then falls back.
/// </summary>
public class SDMasiro : MonoBehaviour {


	private float ww;
	
	private bool isMove;
	
	private int step;
	
	private float speed = 2;
	
	private float wait = 1;
	
	private Vector3 screenPos = new Vector3(0, 0, 1);
	
	private float top = 30;
	
	// Use this for initialization
	void Start () {
		
		ww = OideGlobal.scW / 640f;
		
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (
			new Vector3(0, 0, 1) );
		
		
		
		Vector2 manualResolution = Camera.main.ViewportToWorldPoint(
			new Vector2(1, 1)
			);
		
		// Half the size of the other sprites.
		gameObject.transform.localScale = new Vector3(manualResolution.x * 200 / 640, manualResolution.x * 200 / 640, 1) * 0.5f;
		
		wait = Random.Range(2, 12f);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(OideGlobal.hyokohyoko)
		{
			
			if(OideGlobal.isRelease3 == 1)
			{
				// A new hop can only start once the previous one has ended back at or below the
				// bottom edge.
				if(screenPos.y <= 0 && !isMove)
				{
					wait -= Time.deltaTime;
					
					if(wait < 0)
					{
						isMove = true;
						screenPos = new Vector3(Random.Range(0, 640*ww), 0, 1);
						
						gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (
							screenPos );
						
						speed = 130;
						top = Random.Range(20, 35f);
					}
				}
				
				if(isMove)
				{
					// screenPos is in screen pixels and is converted to world space each frame below.
					screenPos += new Vector3(0, speed * Time.deltaTime, 0);
					
					
					
					
					if(step == 0)
					{
						// Rises at a steady 130 px/s up to top (20 to 35 design pixels), then
						// slows by 120 px/s per second until speed goes negative.
						if(screenPos.y > top*ww)
						{
							speed -= Time.deltaTime * 120;
							
							if(speed < 0)
							{
								speed = -1;
								step = 1;
								wait = Random.Range(1, 2f);
							}
						}
					}else if(step == 1)
					{
						wait -= Time.deltaTime;
						
						if(wait < 0)
						{
							step = 2;
						}
						
					}else if(step == 2)
					{
						// Falls with growing speed capped at 150 px/s until 5 design pixels below
						// the edge, then rests 5 to 12 seconds.
						if(screenPos.y > -5*ww)
						{
							speed -= Time.deltaTime * 150;
							
							if(speed < -150)
							{
								speed = -150;
							}					
						}else{
							step = 0;
							isMove = false;
							
							wait = Random.Range(5, 12f);
						}
					}
					gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (
						screenPos );
					
				}
				
			}
		}
		
		
	}
}
