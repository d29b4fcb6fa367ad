/*
 * Once a second, it recomputes the player's stamina and the countdown to the next point from
 * values kept in OideGlobal. The results are written back to OideGlobal.stamina and
 * OideGlobal.staminaTime.
 */
using UnityEngine;
using System.Collections;

//***************************************************************************
// ヘッダースクリプト
//***************************************************************************
public class Header : MonoBehaviour
{
	// Use this for initialization
	private void Start() 
	{
		StartCoroutine(MainLoop());
	}

	private IEnumerator MainLoop()
	{
		while(true)
		{
			// Nothing is computed until a server time has been received.
			if (OideGlobal.server_time != "0")
			{
				int staminaRestTime = 0;// スタミナ回復までの残り時間
				// Seconds passed on the local clock since the last server connection.
				System.TimeSpan ts = System.DateTime.Now - OideGlobal.connectTime;
				int progresstime = ((int)ts.TotalSeconds);
				//残り経過時間を計算する
				//１０分で一回復
				if (string.IsNullOrEmpty(OideGlobal.stamina_time.ToString()))
				{
					staminaRestTime = 0;
				}
				else
				{
					// Seconds from the server's time to the next recovery point.
					ts = System.DateTime.Parse(OideGlobal.stamina_time) - OideGlobal.serverDateTime;
					staminaRestTime = ((int)ts.TotalSeconds);
				}
				//DebugにはAPIのスタミナから取れないのでSERVERから取る
				int staminaValue = OideGlobal.staminaserver;

				if (staminaValue >= OideGlobal.stamina_max)
				{
					staminaValue = OideGlobal.stamina_max;
				}
				else
				{
					if (staminaRestTime != 0 && staminaRestTime > progresstime)
					{
					}
					if (staminaValue > OideGlobal.stamina_max)
					{
						staminaValue = OideGlobal.stamina_max;
					}
				}
				
				// Below 5, the countdown is the time left to recovery. Once that has passed, one
				// point is added and the countdown wraps into a 600-second cycle. For example, 120
				// s left with 150 s elapsed gives -30, so stamina rises by one and the text shows
				// 09:30.
				if (staminaValue < 5)
				{
					//今の時点の時間から経過時間を引く
					int diffTime = staminaRestTime - progresstime;
					int resultTime;
					if (diffTime >= 0)
					{
						resultTime = diffTime;
					}
					else
					{
						staminaValue = staminaValue + 1;
						resultTime = 600 + (diffTime % 600);
					}
					System.TimeSpan timeSpan = new System.TimeSpan(0,0,resultTime);
					OideGlobal.staminaTime = string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
				}
				else
				{
					// At 5 or more the value is capped at 5, and the countdown is set to 00:00
					// below.
					staminaValue = 5;
				}
				
				OideGlobal.stamina = staminaValue;
				if (staminaValue >= 5)
				{
					//0に設定しないとNOWが一分から始まる
					OideGlobal.staminaTime = "00:00";
				}
			}
			yield return new WaitForSeconds(1); 
		}
	}
}
