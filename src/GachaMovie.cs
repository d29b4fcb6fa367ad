using UnityEngine;

/// <summary>
/// The reward movie's animation: once it has played for length seconds, its end shows the first
/// draw's rewards.
/// </summary>
public class GachaMovie : MonoBehaviour {

	public float length = 2f;
	private float wait;

	void Start () {
		wait = length;
	}

	void Update () {
		if(wait > 0f){
			wait -= Time.deltaTime;
			if(wait <= 0f){
				gameObject.GetComponent<GachaRewardCreate>().ShowRewards();
			}
		}
	}
}
