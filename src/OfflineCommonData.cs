/*
 * Plain data holders with no behaviour. The ...Param classes and the types nested in them mirror
 * response payloads, and several of them carry an int error field. SendParam keeps outgoing values
 * as strings. APIData bundles a url, a target GameObject, a callback name, a local flag and one
 * SendParam. Nested types carry [System.Serializable] so that Unity's serializer fills them when
 * they appear as fields of another object.
 */
using UnityEngine;
using System.Collections.Generic;

public class APIData
{
	public string url;
	public GameObject target;
	public string callback;
	public bool isLocal;
	/// <summary>
	/// Created along with each APIData, so every request gets its own SendParam with the "0"
	/// defaults, and callers can set its fields without a null check.
	/// </summary>
	public SendParam sendParam = new SendParam ();
}

// header
public class GetHeader
{
	public string status;
	public string version_app;
	public string version_db;
	public string app_key;
}

// ランキング情報
[System.Serializable]
public class Rank
{
	public int            chara_id;
	public int            score;
	public int            user_id;
	public string         user_name;
}

// キャラクター情報
[System.Serializable]
public class Chara
{
	public int chara_id;
	public int exp;
	public int level;
}

// キャラクター情報
[System.Serializable]
public class CharaData
{
	public string album;
	/// <summary>
	/// Flags in these payloads, such as isRelease, isGet and isFirst, are ints, not bools. Level is
	/// a string here but an int in Chara, so the two need a conversion.
	/// </summary>
	public int isRelease;
	public string level;
	public string name;
	public string voice;
}

/// <summary>
/// The five fixed fields chara1 to chara5 set the number of character slots in the type itself;
/// another slot means another field here.
/// </summary>
[System.Serializable]
public class Charas
{
	public CharaData chara1;
	public CharaData chara2;
	public CharaData chara3;
	public CharaData chara4;
	public CharaData chara5;
}

// プレイヤー情報
[System.Serializable]
public class Player
{
	public int chara_id;
	public int rank;
	public int score;
}

// GetHome
public class GetHomeParam
{
	public int                error;
	public Chara              chara;
	public List<Rank>         ranking;
	public Charas charas;
	public Player player;
	public string name;
	public int isFirst;
}


// GetVoice
[System.Serializable]
public class Voice
{
	public int chara_id;
	public string comment;
	public int count;
	public string filename;
	public int isGet;
	public int voice_id;
}
[System.Serializable]
public class Voices
{
	public int error;
	/// <summary>
	/// One list per character slot, named voice_1 to voice_5, matching the five slots in Charas and
	/// InitVoice.
	/// </summary>
	public List<Voice> voice_1;
	public List<Voice> voice_2;
	public List<Voice> voice_3;
	public List<Voice> voice_4;
	public List<Voice> voice_5;
}

public class GetVoiceParam
{
	public int        error;
	public Voices     voices;
}


public class CreateCode
{
	public int         error;
	public string      error_message;
	public string      key;
	public int         status;
}

// Voice
[System.Serializable]
public class InitChara
{
	public string comment;
	public string filename;
}
[System.Serializable]
public class InitVoice
{
	public List<InitChara> chara1;
	public List<InitChara> chara2;
	public List<InitChara> chara3;
	public List<InitChara> chara4;
	public List<InitChara> chara5;
}

// Album
[System.Serializable]
public class Album
{
	public string album_id;
	public string comment;
	public int count;
	public string filename;
	public int isGet;
	public string no;
	public string story;

}
[System.Serializable]
public class Albums
{
	public List<Album> albums;
}


// GetInit
public class GetInitParam
{
	public int error;
	public int user_id;
	public int user_cd;
	public string app_key;
	public string udid;

	public InitVoice voice;
	public List<Album> album;
}

// GetPresent
[System.Serializable]
public class Present
{
	public string comment;
	public string name;
	public string type;
}

public class GetPresentParam
{
	public int         error;
	public List<Present>     presents;
}

// GetPurchase
public class GetPurchasaParam
{
	public int         error;
}

// プレイヤー送信用データ
public class SendParam
{
	/// <summary>
	/// Every field is a string, numeric ones such as exp, score and count included, so numbers must
	/// be turned into text before they are assigned.
	/// </summary>
	public string	os;
	public string   udid;
	public string	user_id;
	public string   app_key;
	public string   exp;
	public string   score;
	public string   chara_id;
	public string	item2;
	public string	item3;
	public string	item4;
	public string	item5;
	public string	item6;
	public string   user_name;
	public string	count;
	public string	jewel;
	/// <summary>
	/// The fields from here down start as "0", while the fields above start as null until they are
	/// set.
	/// </summary>
	public string	isHome   	 = "0";
	public string	product_id   = "0";
	public string	store_id   	 = "0";
	public string	receipt   	 = "0";
	public string	transactionID   = "0";
	public string	battle_id    = "0";
}

// Global
[System.Serializable]
public class GetGlobalParam
{
	public int jewel;
	/// <summary>
	/// Times are held as text and are not parsed into a time type here.
	/// </summary>
	public string server_time;
	public int stamina;
	public int stamina_max;
	public string stamina_time;
	public int item2;
	public int item3;
	public int item4;
	public int item5;
	public int item6;
	public int chara_id;
	public int level;
	public string user_cd;
}

public class GetGlobal
{
	public GetGlobalParam global;
}

// battle_result
[System.Serializable]
public class BattleResult
{
	/// <summary>
	/// One int per character slot, chara_id1 to chara_id5, rather than the CharaData objects used
	/// in Charas.
	/// </summary>
	public CharaRelease charas;
	public int error;
	public string error_message;
	public int is_get_album;
	public int is_get_voice;
	public int is_high_score;
	public int is_level_up;
	public int level;
	public int score_all;
	public int score_today;
	public int score_week;
}

[System.Serializable]
public class CharaRelease
{
	public int chara_id1;
	public int chara_id2;
	public int chara_id3;
	public int chara_id4;
	public int chara_id5;
}


public class GetCharaParam
{
	public int	  error;
}
