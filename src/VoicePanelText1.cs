using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A text of the voice panel (its title or the voice's caption).
/// </summary>
public class VoicePanelText1 : MonoBehaviour
{
	public void ChangeText(string newText)
	{
		GetComponent<Text>().text = newText;
	}
}
