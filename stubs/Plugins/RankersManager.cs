// Stand-in for the Rankers competition SDK's manager singleton: a competition runs when the host was started with --competition; it records and logs what it was asked.
using UnityEngine;
using System.Collections.Generic;

public class RankersManager : MonoBehaviour
{
	private static RankersManager instance = null;
	public static RankersManager Instance
	{
		get
		{
			return instance;
		}
	}

	public bool mRunGame;          // a competition game is being played
	public bool mShowCompetition;  // a competition is open
	public static bool competition;  // the host's --competition
	public int checkCount;
	public int openCount;
	public List<int> sentScores = new List<int>();

	void Awake ()
	{
		if (instance == null) instance = this;
	}

	public void CheckCompetition ()
	{
		checkCount++;
		mShowCompetition = competition;
		Debug.Log("[rankers] CheckCompetition");
	}

	public void OpenCompetition ()
	{
		openCount++;
		mRunGame = true;
		Debug.Log("[rankers] OpenCompetition");
	}

	public void SendResultScore (int score)
	{
		// The score ends the competition game.
		sentScores.Add(score);
		mRunGame = false;
		Debug.Log("[rankers] SendResultScore " + score);
	}
}
