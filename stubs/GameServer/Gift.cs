// Stand-in for a present waiting on the game's server: shown once by /api/present, then its jewel is added.
public class Gift
{
	public string type;
	public string comment;
	public string name;
	public int jewel;

	public Gift (string type, string comment, string name, int jewel)
	{
		this.type = type;
		this.comment = comment;
		this.name = name;
		this.jewel = jewel;
	}
}
