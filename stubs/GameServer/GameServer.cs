// Stand-in for the game's server: answers the paths of src/APINameData.cs on 127.0.0.1 from the request and a small in-memory state.
// Rules:
// - A request is the SendParam as a JSON object; each reply is one JSON object: the header (status, version_app, version_db,
//   app_key) and error (0 done, 1 unknown user, 2 new user on users/check, 3 not enough stamina, jewel or items, 4 refused)
//   with the fields its caller reads. A user is named by user_id and app_key; users/check names one by udid, and a udid of
//   "null" or an unknown udid makes a new user (an unknown one answers error 2).
// - A new user has character 1 released and chosen, 5 stamina (the max), no jewel or items, and a gift of 5 jewel waiting.
// - Stamina comes back one every 10 minutes up to its max. battlestart takes one and the items used and opens a battle_id;
//   recover refills it for one item5 or one jewel.
// - 100 exp a level, up to level 50. Each level gained gives the character its first voice not yet got, each fifth level
//   its first album picture not yet got too. One more character is released each time any level reaches 5, 10, 15, 20.
// - battleresult counts once for the open battle_id: it adds the exp to the main character and keeps the best score of
//   today, this week (from Monday) and all time. The ranking is the users with a name and a score, best first, top 100;
//   the player's rank is the place among those same users (0 when not among them).
// - home (and present, should it come first) adds a login bonus of 1 jewel to the waiting gifts on the first call of each
//   day, and each waiting gift's jewel to the user once, so home's reply counts them; present lists the waiting gifts once,
//   then clears them.
// - gacha: count 1 for 2 jewel or 10 for 20. A draw gives a voice and an album picture of a released character still under
//   3 stars ("complete" when none is), one item (item_id 1..4 is item2..item5), 30 exp to the main character, and a bonus
//   item when the voice or the picture reaches 3 stars. Each got voice or picture counts one star more, up to 3.
// - purchase/jewelset adds the record's jewel once per transactionID; a repeat answers 0 and adds nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

public class GameServer
{
	public const int staminaMax = 5;
	public const int voicesPerChara = 5;
	public const int albumCount = 10;
	public const int expPerLevel = 100;
	public const int levelMax = 50;
	static readonly string[] charaNames = { "", "Asuka", "Misaki", "Mashiro", "Rika", "Reiko" };

	public string url;
	// Compared by the game with GlobalParams.curAppVersion; a higher number announces an update.
	public string versionApp = "10003";
	public List<User> users = new List<User>();

	int port;
	HttpListener listener;
	Thread thread;
	Random random = new Random(1);
	uint lastBattleId;
	HashSet<string> transactions = new HashSet<string>();
	JsonSerializerOptions jsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	public GameServer (int port)
	{
		this.port = port;
	}

	public void Start ()
	{
		if (port == 0) {
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		url = "http://127.0.0.1:" + port;
		listener = new HttpListener();
		listener.Prefixes.Add(url + "/");
		listener.Start();
		thread = new Thread(Loop);
		thread.IsBackground = true;
		thread.Start();
	}

	public void Stop ()
	{
		listener.Close();
		thread.Join();
	}

	void Loop ()
	{
		while (true) {
			HttpListenerContext context;
			try {
				context = listener.GetContext();
			} catch (Exception) {
				return;
			}
			try {
				Answer(context);
			} catch (Exception e) {
				Console.Error.WriteLine("GameServer: " + e);
				context.Response.Abort();
			}
		}
	}

	void Answer (HttpListenerContext context)
	{
		string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
		Dictionary<string, string> q = new Dictionary<string, string>();
		try {
			using (JsonDocument doc = JsonDocument.Parse(body)) {
				foreach (JsonProperty p in doc.RootElement.EnumerateObject()) {
					q[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText();
				}
			}
		} catch (Exception) {
		}
		string path = "/" + context.Request.Url.AbsolutePath.Trim('/');
		JsonObject reply;
		int code = 200;
		lock (users) {
			reply = Reply(path, q, DateTime.Now);
		}
		if (reply == null) {
			code = 404;
			reply = new JsonObject { ["error"] = 404 };
		}
		reply["status"] = code.ToString();
		reply["version_app"] = versionApp;
		reply["version_db"] = "1";
		if (!reply.ContainsKey("app_key")) {
			reply["app_key"] = Get(q, "app_key");
		}
		byte[] bytes = Encoding.UTF8.GetBytes(reply.ToJsonString(jsonOptions));
		context.Response.StatusCode = code;
		context.Response.ContentType = "application/json; charset=utf-8";
		context.Response.ContentLength64 = bytes.Length;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	JsonObject Reply (string path, Dictionary<string, string> q, DateTime now)
	{
		if (path == "/api/users/check") {
			return Check(q);
		}
		string[] paths = { "/api/home", "/api/present", "/api/users/setchara", "/api/users/setname", "/api/battlestart",
			"/api/battleresult", "/api/gacha", "/api/voice", "/api/album", "/api/recover", "/api/purchase/jewelset", "/api/purchase/jewelsetios" };
		if (!paths.Contains(path)) {
			return null;
		}
		User u = users.Find(x => x.user_id.ToString() == Get(q, "user_id") && x.app_key == Get(q, "app_key"));
		if (u == null) {
			return new JsonObject { ["error"] = 1 };
		}
		Regain(u, now);
		switch (path) {
		case "/api/home": return Home(u, now);
		case "/api/present": return Present(u, now);
		case "/api/users/setchara": return SetChara(u, Num(q, "chara_id"));
		case "/api/users/setname": return SetName(u, Get(q, "user_name"));
		case "/api/battlestart": return BattleStart(u, q, now);
		case "/api/battleresult": return BattleResult(u, q, now);
		case "/api/gacha": return Gacha(u, Num(q, "count"));
		case "/api/voice": return new JsonObject { ["error"] = 0, ["voices"] = VoiceLists(u) };
		case "/api/album": return new JsonObject { ["error"] = 0, ["albums"] = AlbumList(u) };
		case "/api/recover": return Recover(u, q);
		default: return Purchase(u, q);
		}
	}

	static string Get (Dictionary<string, string> q, string key)
	{
		string value;
		return q.TryGetValue(key, out value) ? value : null;
	}

	static int Num (Dictionary<string, string> q, string key)
	{
		int n;
		return int.TryParse(Get(q, key), out n) ? n : 0;
	}

	static string Time (DateTime t)
	{
		return t.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
	}

	string Hex (int length)
	{
		StringBuilder s = new StringBuilder();
		for (int i = 0; i < length; i++) {
			s.Append("0123456789abcdef"[random.Next(16)]);
		}
		return s.ToString();
	}

	JsonObject Check (Dictionary<string, string> q)
	{
		string udid = Get(q, "udid");
		User u = users.Find(x => x.udid == udid);
		int error = 0;
		if (u == null) {
			error = (udid == "null" || string.IsNullOrEmpty(udid)) ? 0 : 2;
			u = new User();
			u.user_id = users.Count + 1;
			u.user_cd = 10000000 + u.user_id;
			u.udid = error == 2 ? udid : Hex(32);
			u.app_key = Hex(16);
			u.presents.Add(new Gift("gift", "プレゼント", "プロテイン×5", 5));
			users.Add(u);
		}
		JsonObject voice = new JsonObject();
		for (int c = 1; c <= 5; c++) {
			JsonArray list = new JsonArray();
			for (int v = 1; v <= voicesPerChara; v++) {
				list.Add(new JsonObject { ["comment"] = VoiceComment(c, v), ["filename"] = VoiceFile(c, v) });
			}
			voice["chara" + c] = list;
		}
		return new JsonObject { ["error"] = error, ["user_id"] = u.user_id, ["user_cd"] = u.user_cd, ["app_key"] = u.app_key,
			["udid"] = u.udid, ["voice"] = voice, ["album"] = AlbumList(u) };
	}

	static string VoiceComment (int c, int v)
	{
		return charaNames[c] + " voice " + v;
	}

	static string VoiceFile (int c, int v)
	{
		return "voice/chara" + c + "_" + v.ToString("00");
	}

	static int AlbumChara (int a)
	{
		return (a - 1) / (albumCount / 5) + 1;
	}

	JsonArray AlbumList (User u)
	{
		JsonArray list = new JsonArray();
		for (int a = 1; a <= albumCount; a++) {
			list.Add(new JsonObject { ["album_id"] = a.ToString(), ["no"] = a.ToString(),
				["comment"] = charaNames[AlbumChara(a)] + " picture " + a, ["story"] = "A picture of " + charaNames[AlbumChara(a)] + ".",
				["filename"] = "album/album_" + a.ToString("00"), ["isGet"] = u.albums[a] > 0 ? 1 : 0, ["count"] = u.albums[a] });
		}
		return list;
	}

	JsonObject VoiceLists (User u)
	{
		JsonObject voices = new JsonObject();
		for (int c = 1; c <= 5; c++) {
			JsonArray list = new JsonArray();
			for (int v = 1; v <= voicesPerChara; v++) {
				list.Add(new JsonObject { ["chara_id"] = c, ["voice_id"] = v, ["comment"] = VoiceComment(c, v), ["filename"] = VoiceFile(c, v),
					["isGet"] = u.voices[c, v] > 0 ? 1 : 0, ["count"] = u.voices[c, v] });
			}
			voices["voice_" + c] = list;
		}
		return voices;
	}

	void Regain (User u, DateTime now)
	{
		if (u.stamina >= staminaMax) {
			u.staminaAt = now;
			return;
		}
		int n = (int)((now - u.staminaAt).TotalSeconds / 600);
		if (n > 0) {
			u.stamina = Math.Min(staminaMax, u.stamina + n);
			u.staminaAt = u.stamina >= staminaMax ? now : u.staminaAt.AddSeconds(600 * n);
		}
	}

	// The day's login bonus joins the waiting gifts, and each waiting gift's jewel is added once.
	void AddGifts (User u, DateTime now)
	{
		string today = now.ToString("yyyy-MM-dd");
		if (u.loginDay != today) {
			u.loginDay = today;
			u.presents.Add(new Gift("login", "ログインボーナス", "プロテイン×1", 1));
		}
		foreach (Gift g in u.presents.Where(g => !g.added)) {
			g.added = true;
			u.jewel += g.jewel;
		}
	}

	JsonObject Home (User u, DateTime now)
	{
		AddGifts(u, now);
		JsonObject charas = new JsonObject();
		for (int c = 1; c <= 5; c++) {
			int gotVoices = 0;
			for (int v = 1; v <= voicesPerChara; v++) {
				gotVoices += u.voices[c, v] > 0 ? 1 : 0;
			}
			int gotAlbums = 0, albums = 0;
			for (int a = 1; a <= albumCount; a++) {
				if (AlbumChara(a) == c) {
					albums++;
					gotAlbums += u.albums[a] > 0 ? 1 : 0;
				}
			}
			charas["chara" + c] = new JsonObject { ["name"] = charaNames[c], ["isRelease"] = u.Released(c) ? 1 : 0,
				["level"] = u.Level(c).ToString(), ["voice"] = gotVoices + "/" + voicesPerChara, ["album"] = gotAlbums + "/" + albums };
		}
		List<User> ranked = users.Where(x => x.bestAll > 0 && x.name != "none").OrderByDescending(x => x.bestAll).ThenBy(x => x.user_id).ToList();
		JsonArray ranking = new JsonArray();
		foreach (User x in ranked.Take(100)) {
			ranking.Add(new JsonObject { ["user_id"] = x.user_id, ["user_name"] = x.name, ["score"] = x.bestAll, ["chara_id"] = x.chara_id });
		}
		JsonObject global = new JsonObject { ["jewel"] = u.jewel, ["stamina"] = u.stamina, ["stamina_max"] = staminaMax,
			["stamina_time"] = Time(u.stamina < staminaMax ? u.staminaAt.AddSeconds(600) : now), ["server_time"] = Time(now),
			["chara_id"] = u.chara_id, ["level"] = u.Level(u.chara_id), ["user_cd"] = u.user_cd.ToString() };
		for (int i = 2; i <= 6; i++) {
			global["item" + i] = u.items[i];
		}
		return new JsonObject { ["error"] = 0, ["name"] = u.name, ["isFirst"] = u.isFirst,
			["chara"] = new JsonObject { ["chara_id"] = u.chara_id, ["exp"] = u.exp[u.chara_id], ["level"] = u.Level(u.chara_id) },
			["charas"] = charas, ["ranking"] = ranking,
			["player"] = new JsonObject { ["rank"] = ranked.IndexOf(u) + 1, ["score"] = u.bestAll, ["chara_id"] = u.chara_id },
			["global"] = global };
	}

	JsonObject Present (User u, DateTime now)
	{
		AddGifts(u, now);
		JsonArray presents = new JsonArray();
		foreach (Gift g in u.presents) {
			presents.Add(new JsonObject { ["type"] = g.type, ["comment"] = g.comment, ["name"] = g.name });
		}
		u.presents.Clear();
		return new JsonObject { ["error"] = 0, ["presents"] = presents };
	}

	JsonObject SetChara (User u, int c)
	{
		if (!u.Released(c)) {
			return new JsonObject { ["error"] = 4 };
		}
		u.chara_id = c;
		return new JsonObject { ["error"] = 0 };
	}

	JsonObject SetName (User u, string name)
	{
		if (string.IsNullOrEmpty(name) || name == "none") {
			return new JsonObject { ["error"] = 4 };
		}
		u.name = name;
		return new JsonObject { ["error"] = 0 };
	}

	JsonObject BattleStart (User u, Dictionary<string, string> q, DateTime now)
	{
		bool enough = u.stamina > 0;
		for (int i = 2; i <= 6; i++) {
			enough = enough && Num(q, "item" + i) >= 0 && Num(q, "item" + i) <= u.items[i];
		}
		if (!enough) {
			return new JsonObject { ["error"] = 3, ["battle_id"] = 0 };
		}
		if (u.stamina >= staminaMax) {
			u.staminaAt = now;
		}
		u.stamina--;
		for (int i = 2; i <= 6; i++) {
			u.items[i] -= Num(q, "item" + i);
		}
		u.battle_id = ++lastBattleId;
		return new JsonObject { ["error"] = 0, ["battle_id"] = u.battle_id };
	}

	// Adds exp to character c and hands out the level rewards; answers the levels gained and which kinds were got.
	int AddExp (User u, int c, int exp, out bool gotVoice, out bool gotAlbum)
	{
		int before = u.Level(c);
		u.exp[c] += Math.Max(0, exp);
		gotVoice = gotAlbum = false;
		for (int level = before + 1; level <= u.Level(c); level++) {
			for (int v = 1; v <= voicesPerChara; v++) {
				if (u.voices[c, v] == 0) {
					u.voices[c, v] = 1;
					gotVoice = true;
					break;
				}
			}
			for (int a = 1; a <= albumCount && level % 5 == 0; a++) {
				if (AlbumChara(a) == c && u.albums[a] == 0) {
					u.albums[a] = 1;
					gotAlbum = true;
					break;
				}
			}
		}
		return u.Level(c) - before;
	}

	JsonObject BattleResult (User u, Dictionary<string, string> q, DateTime now)
	{
		JsonObject charas = new JsonObject();
		for (int c = 1; c <= 5; c++) {
			charas["chara_id" + c] = 0;
		}
		JsonObject reply = new JsonObject { ["error"] = 0, ["error_message"] = "", ["charas"] = charas, ["is_high_score"] = 0,
			["is_level_up"] = 0, ["is_get_voice"] = 0, ["is_get_album"] = 0, ["level"] = u.Level(u.chara_id),
			["score_today"] = u.bestToday, ["score_week"] = u.bestWeek, ["score_all"] = u.bestAll };
		if (u.battle_id == 0 || Get(q, "battle_id") != u.battle_id.ToString()) {
			reply["error"] = 4;
			reply["error_message"] = "no such battle";
			return reply;
		}
		u.battle_id = 0;
		u.isFirst = 0;
		int score = Math.Max(0, Num(q, "score"));
		string today = now.ToString("yyyy-MM-dd");
		string week = now.Date.AddDays(-(((int)now.DayOfWeek + 6) % 7)).ToString("yyyy-MM-dd");
		if (u.day != today) {
			u.day = today;
			u.bestToday = 0;
		}
		if (u.week != week) {
			u.week = week;
			u.bestWeek = 0;
		}
		bool high = score > u.bestAll;
		u.bestToday = Math.Max(u.bestToday, score);
		u.bestWeek = Math.Max(u.bestWeek, score);
		u.bestAll = Math.Max(u.bestAll, score);
		bool gotVoice, gotAlbum;
		int gained = AddExp(u, u.chara_id, Num(q, "exp"), out gotVoice, out gotAlbum);
		for (int c = 1; c <= 5; c++) {
			charas["chara_id" + c] = u.Released(c) ? 1 : 0;
		}
		reply["is_high_score"] = high ? 1 : 0;
		reply["is_level_up"] = gained > 0 ? 1 : 0;
		reply["is_get_voice"] = gotVoice ? 1 : 0;
		reply["is_get_album"] = gotAlbum ? 1 : 0;
		reply["level"] = u.Level(u.chara_id);
		reply["score_today"] = u.bestToday;
		reply["score_week"] = u.bestWeek;
		reply["score_all"] = u.bestAll;
		return reply;
	}

	static JsonObject Reward (string type, int chara_id = 0, int voice_id = 0, int album_id = 0, int item_id = 0, int exp = 0, string filename = "none")
	{
		return new JsonObject { ["type"] = type, ["chara_id"] = chara_id, ["voice_id"] = voice_id, ["album_id"] = album_id,
			["item_id"] = item_id, ["exp"] = exp, ["filename"] = filename };
	}

	JsonObject BonusItem (User u, string type)
	{
		int item = random.Next(1, 5);
		u.items[item + 1]++;
		return Reward(type, 0, 0, 0, item);
	}

	JsonObject Gacha (User u, int count)
	{
		JsonArray rewards = new JsonArray();
		JsonObject reply = new JsonObject { ["error"] = 0, ["reward"] = rewards, ["level"] = u.Level(u.chara_id) };
		if (count != 1 && count != 10) {
			reply["error"] = 4;
			return reply;
		}
		if (u.jewel < count * 2) {
			reply["error"] = 3;
			return reply;
		}
		u.jewel -= count * 2;
		for (int n = 0; n < count; n++) {
			JsonObject draw = new JsonObject();
			List<int[]> voices = new List<int[]>();
			for (int c = 1; c <= 5; c++) {
				for (int v = 1; v <= voicesPerChara; v++) {
					if (u.Released(c) && u.voices[c, v] < 3) {
						voices.Add(new int[] { c, v });
					}
				}
			}
			bool voiceBonus = false, albumBonus = false;
			if (voices.Count > 0) {
				int[] cv = voices[random.Next(voices.Count)];
				voiceBonus = ++u.voices[cv[0], cv[1]] == 3;
				draw["reward1"] = Reward("voice", cv[0], cv[1], 0, 0, 0, VoiceFile(cv[0], cv[1]));
			} else {
				draw["reward1"] = Reward("complete");
			}
			List<int> albums = new List<int>();
			for (int a = 1; a <= albumCount; a++) {
				if (u.Released(AlbumChara(a)) && u.albums[a] < 3) {
					albums.Add(a);
				}
			}
			if (albums.Count > 0) {
				int a = albums[random.Next(albums.Count)];
				albumBonus = ++u.albums[a] == 3;
				draw["reward2"] = Reward("album", AlbumChara(a), 0, a, 0, 0, "album/album_" + a.ToString("00"));
			} else {
				draw["reward2"] = Reward("complete");
			}
			draw["reward3"] = BonusItem(u, "item");
			bool gotVoice, gotAlbum;
			AddExp(u, u.chara_id, 30, out gotVoice, out gotAlbum);
			draw["reward4"] = Reward("exp", u.chara_id, 0, 0, 0, 30);
			draw["reward5"] = voiceBonus ? BonusItem(u, "item_voice") : Reward("none");
			draw["reward6"] = albumBonus ? BonusItem(u, "item_album") : Reward("none");
			rewards.Add(draw);
		}
		reply["level"] = u.Level(u.chara_id);
		return reply;
	}

	JsonObject Recover (User u, Dictionary<string, string> q)
	{
		bool byItem = Num(q, "item5") > 0;
		bool byJewel = Num(q, "jewel") > 0;
		if (u.stamina >= staminaMax || !byItem && !byJewel) {
			return new JsonObject { ["error"] = 4 };
		}
		if (byItem ? u.items[5] < 1 : u.jewel < 1) {
			return new JsonObject { ["error"] = 3 };
		}
		if (byItem) {
			u.items[5]--;
		} else {
			u.jewel--;
		}
		u.stamina = staminaMax;
		return new JsonObject { ["error"] = 0 };
	}

	JsonObject Purchase (User u, Dictionary<string, string> q)
	{
		string id = Get(q, "transactionID");
		int jewel = Num(q, "jewel");
		if (string.IsNullOrEmpty(id) || id == "0" || jewel <= 0) {
			return new JsonObject { ["error"] = 4 };
		}
		if (transactions.Add(id)) {
			u.jewel += jewel;
		}
		return new JsonObject { ["error"] = 0 };
	}
}
