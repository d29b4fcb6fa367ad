/*
 * Holds inspector-assigned sprites and effect prefabs for the puzzle and maps a character or bomb
 * id to the matching asset. Ids 1 to 5 select the matching numbered field, and any other id falls
 * back to the first asset. GetTileSprite is the exception: it falls back to colorTile_0. The first
 * instance to wake becomes the shared Instance, and any later copy destroys its whole GameObject.
 */
using UnityEngine;

public class PuzzleUsingResources : MonoBehaviour {

	public Sprite chara_1, chara_2, chara_3, chara_4, chara_5;
	public Sprite bomb_A, bomb_B;
	public Sprite colorTile_0, colorTile_1, colorTile_2, colorTile_3, colorTile_4, colorTile_5; //TileInfoで決められたタイルの上に表示する

	public GameObject dogFightPrefab_1, dogFightPrefab_2, dogFightPrefab_3, dogFightPrefab_4, dogFightPrefab_5; //ホーミング時に出現するエフェクト

	public GameObject flyingLocusPrefab_1, flyingLocusPrefab_2, flyingLocusPrefab_3, flyingLocusPrefab_4, flyingLocusPrefab_5; //ホーミング中に出現する軌跡エフェクト

	public GameObject bomb_A_EffectPrefab, bomb_B_EffectPrefab; //ボムが出現した時のエフェクト

	public GameObject tileDeleteBomb_A_Prefab, tileDeleteBomb_B_Prefab; //ボムが消えるときに出現するエフェクト
	public GameObject tileDeletePrefab; //ボードに張り付いたタイルが消えるときに出現するエフェクト
	public GameObject hitEffect; //ホーミング終了時に出現する

	public GameObject startCutInAnime_1,startCutInAnime_2,startCutInAnime_3,startCutInAnime_4,startCutInAnime_5;

	void Start ()
	{
	}

	public Sprite GetCharacterSprite(int charaId)
	{
		Sprite sp;
		if(charaId == 1)
		{
			sp = chara_1;
		}
		else if(charaId == 2)
		{
			sp = chara_2;
		}
		else if(charaId == 3)
		{
			sp = chara_3;
		}
		else if(charaId == 4)
		{
			sp = chara_4;
		}
		else if(charaId == 5)
		{
			sp = chara_5;
		}
		else
		{
			sp = chara_1;
		}

		return sp;
	}

	public Sprite GetBombSprite(int bombId)
	{
		Sprite sp;
		
		// Id 2 selects bomb_B; 1 and every other value, including 0, give bomb_A.
		if(bombId == 1)
		{
			sp = bomb_A;
		}
		else if(bombId == 2)
		{
			sp = bomb_B;
		}
		else
		{
			sp = bomb_A;
		}

		return sp;
	}

	public Sprite GetTileSprite(int charaId)
	{
		Sprite sp;

		if(charaId == 1)
		{
			sp = colorTile_1;
		}
		else if(charaId == 2)
		{
			sp = colorTile_2;
		}
		else if(charaId == 3)
		{
			sp = colorTile_3;
		}
		else if(charaId == 4)
		{
			sp = colorTile_4;
		}
		else if(charaId == 5)
		{
			sp = colorTile_5;
		}
		else
		{
			// colorTile_0 is reached only through this fallback, for example with id 0 or 6.
			sp = colorTile_0;
		}

		return sp;
	}

	/// <summary>
	/// Returns the prefab asset itself; nothing is instantiated here.
	/// </summary>
	public GameObject GetDogFightEffect(int charaId)
	{
		GameObject go;
		
		if(charaId == 1)
		{
			go = dogFightPrefab_1;
		}
		else if(charaId == 2)
		{
			go = dogFightPrefab_2;
		}
		else if(charaId == 3)
		{
			go = dogFightPrefab_3;
		}
		else if(charaId == 4)
		{
			go = dogFightPrefab_4;
		}
		else if(charaId == 5)
		{
			go = dogFightPrefab_5;
		}
		else
		{
			go = dogFightPrefab_1;
		}

		return go;
	}
	public GameObject GetFlyingLocusEffect(int charaId)
	{
		GameObject go;
		
		if(charaId == 1)
		{
			go = flyingLocusPrefab_1;
		}
		else if(charaId == 2)
		{
			go = flyingLocusPrefab_2;
		}
		else if(charaId == 3)
		{
			go = flyingLocusPrefab_3;
		}
		else if(charaId == 4)
		{
			go = flyingLocusPrefab_4;
		}
		else if(charaId == 5)
		{
			go = flyingLocusPrefab_5;
		}
		else
		{
			go = flyingLocusPrefab_1;
		}

		return go;
	}
	/// <summary>
	/// Set in Awake; until the first instance wakes, Instance returns null.
	/// </summary>
	static PuzzleUsingResources instance = null;
	public static PuzzleUsingResources Instance {
		get {
			return PuzzleUsingResources.instance;
		}
	}
	


	void Awake ()
	{
		if (PuzzleUsingResources.instance == null) {
			PuzzleUsingResources.instance = this;
		} else {
			// The whole GameObject of the duplicate is destroyed, including any other components
			// on it. This class never clears instance, so the first one keeps the slot.
			if (this.gameObject) Destroy (this.gameObject);
		}
	}
}
