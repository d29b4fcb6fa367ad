// Stand-in for a player record of the game's server: what GameServer keeps per user.
using System;
using System.Collections.Generic;

public class User
{
	public int user_id;
	public int user_cd;
	public string udid;
	public string app_key;
	public string name = "none";
	public int chara_id = 1;
	public int jewel;
	public int stamina = GameServer.staminaMax;
	// The moment the running 10-minute stamina countdown started (now, while stamina is full).
	public DateTime staminaAt = DateTime.Now;
	// items[2]..items[6] are item2..item6: score up, exp up, time up, stamina up, fever.
	public int[] items = new int[7];
	// exp[1]..exp[5] per character.
	public int[] exp = new int[6];
	// voices[c, v]: how often voice v of character c was got, 0..3 (the stars).
	public int[,] voices = new int[6, GameServer.voicesPerChara + 1];
	// albums[a]: how often album picture a was got, 0..3.
	public int[] albums = new int[GameServer.albumCount + 1];
	public List<Gift> presents = new List<Gift>();
	public string loginDay = "";
	public int isFirst = 1;
	public uint battle_id;
	public int bestAll;
	public int bestWeek;
	public string week = "";
	public int bestToday;
	public string day = "";

	public int Level (int c)
	{
		return Math.Min(GameServer.levelMax, 1 + exp[c] / GameServer.expPerLevel);
	}

	// One character at the start; one more each time any character's level reaches a multiple of 5.
	public bool Released (int c)
	{
		int top = 1;
		for (int i = 1; i <= 5; i++) {
			top = Math.Max(top, Level(i));
		}
		return c >= 1 && c <= 1 + top / 5;
	}
}
