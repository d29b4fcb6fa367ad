// Stand-in for the i-mobile SDK sample's AdInfo: one ad spot's ids and scene.
public class AdInfo
{
	public string SceneName;
	public string DisplayName;
	public string TestPID;
	public string TestMID;
	public string TestSID;
	public int? AdViewId;
}
