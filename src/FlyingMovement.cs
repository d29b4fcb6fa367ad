using UnityEngine;

/// <summary>
/// On a tile's character sprite: once its tile is cleared it flies to the homing target (PuzzleParams'
/// one when none was set, as for a new bomb) in flyTime seconds and is removed there. The first one of
/// a column shows the hit effect.
/// </summary>
public class FlyingMovement : MonoBehaviour
{
	public float flyTime = 0.5f;

	private GameObject homingTarget;
	private bool isFlying;
	private bool isFirst;
	private float curTime;
	private Vector3 startPos;

	public void SetHomingTarget(GameObject newTarget)
	{
		homingTarget = newTarget;
	}

	public void HomingStart(bool newIsFirst)
	{
		isFirst = newIsFirst;
		if (homingTarget == null) homingTarget = PuzzleParams.Instance.homingTargetObject;
		startPos = transform.position;
		curTime = 0f;
		isFlying = true;
	}

	void Update ()
	{
		if (!isFlying)
		{
			return;
		}
		curTime += Time.deltaTime;
		float rate = curTime / flyTime;
		if (rate > 1f)
		{
			rate = 1f;
		}
		// Keeps its own z so it stays drawn in front of the board.
		Vector3 targetPos = homingTarget.transform.position;
		targetPos.z = startPos.z;
		transform.position = startPos + (targetPos - startPos) * rate;

		if (rate >= 1f)
		{
			isFlying = false;
			if (isFirst)
			{
				GameObject hit = Instantiate(PuzzleUsingResources.Instance.hitEffect, targetPos, transform.rotation) as GameObject;
				Destroy(hit, 1f);
			}
			Destroy(gameObject);
		}
	}
}
