using UnityEngine;

/// <summary>
/// Keeps the chain count in PuzzleParams.curCombo and shows it with a SpriteNumber.
/// </summary>
public class PuzzleChainDisplay : MonoBehaviour
{
	public SpriteNumber chainNumber;

	public void SetChain(int chain, bool isShow)
	{
		PuzzleParams.Instance.curCombo = chain;
		chainNumber.gameObject.SetActive(isShow);
		chainNumber.Value = chain;
	}

	public void AddChain(int chain, bool isShow)
	{
		SetChain(PuzzleParams.Instance.curCombo + chain, isShow);
	}
}
