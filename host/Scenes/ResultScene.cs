/*
 * Builds the result screen: a board picture holding ResultScores with one label per score line, a
 * close button, and an option button. The close button's ResultCloseButton gets the button itself
 * and a name-entry dialog, which is built here and passed through EngineHost.MakePrefab before it
 * is stored.
 */
using UnityEngine;
using UnityEngine.UI;

// The Result scene: the scores (ResultScores), the close button with the name-entry dialog prefab, the option button.
public static class ResultScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
		Transform board = Scenes.Picture("ResultBoard").transform;
		ResultScores rs = Scenes.Add<ResultScores>(board.gameObject);
		rs.getScoreText = Scenes.Label("GetScoreText", board);
		rs.lvBonusText = Scenes.Label("LvBonusText", board);
		rs.itemBonusText = Scenes.Label("ItemBonusText", board);
		rs.expText = Scenes.Label("ExpText", board);
		rs.todayHiScoreText = Scenes.Label("TodayHiScoreText", board);
		rs.weeklyHiScoreText = Scenes.Label("WeeklyHiScoreText", board);
		rs.myBestHiScoreText = Scenes.Label("MyBestHiScoreText", board);

		// No listener is given here; the handler component is added to the button's own object
		// next, and its OnClick is wired after its fields are set.
		Button close = Scenes.Btn("ResultCloseButton", board, null);
		ResultCloseButton rc = Scenes.Add<ResultCloseButton>(close.gameObject);
		rc.myButton = close;
		rc.nameInputDialogPrefab = NameInputDialog();
		close.onClick.AddListener(rc.OnClick);
		Button option = Scenes.Btn("ResultOptionButton", board, null);
		option.onClick.AddListener(Scenes.Add<ResultOptionButton>(option.gameObject).OnClick);
	}

	// The name-entry dialog: the name field and OK.
	static GameObject NameInputDialog ()
	{
		GameObject dialog = Scenes.Picture("NameInputDialog").gameObject;
		NameInputDialog nd = Scenes.Add<NameInputDialog>(dialog);
		nd.nameInputField = Scenes.UI("NameInputField", dialog.transform).AddComponent<InputField>();
		// OK is wired straight to this dialog's NameInputDialog.OnClickOK.
		Scenes.Btn("NameInputOKBtn", dialog.transform, nd.OnClickOK);
		EngineHost.MakePrefab(dialog);
		return dialog;
	}
}
