using UnityEngine;

/// <summary>
/// Counts what the player did in one puzzle and works out the experience from it: 1 a tap, 2 a
/// tile turned the right way, 5 a chain step and 10 a bomb.
/// </summary>
public class ExperienceCalculator : MonoBehaviour
{
	private static ExperienceCalculator instance = null;

	public int tapNum;
	public int turnUpNum;
	public int chainNum;
	public int useBombNum;

	public static ExperienceCalculator Instance
	{
		get { return instance; }
	}

	void Awake ()
	{
		// One per puzzle scene; the next scene's instance takes over once this one is gone.
		if (instance == null)
		{
			instance = this;
		}
	}

	public void AddTapNum(int num)
	{
		tapNum += num;
	}

	public void AddTurnUpNum(int num)
	{
		turnUpNum += num;
	}

	public void AddChainNum(int num)
	{
		chainNum += num;
	}

	public void AddUseBombNum(int num)
	{
		useBombNum += num;
	}

	public int GetTotalExp()
	{
		return tapNum + turnUpNum * 2 + chainNum * 5 + useBombNum * 10;
	}
}
