// Stand-in for a present waiting on the game's server: its jewel added by /api/home, then shown once by /api/present.
public class Gift
{
	public string type;
	public string comment;
	public string name;
	public int jewel;
	// Whether its jewel was added to the user already.
	public bool added;

	public Gift (string type, string comment, string name, int jewel)
	{
		this.type = type;
		this.comment = comment;
		this.name = name;
		this.jewel = jewel;
	}
}
