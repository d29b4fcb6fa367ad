/*
 * Shows the main character's level as "Lv.N" in this object's Text, reading GlobalParams.Instance
 * at start and rewriting only when the level changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserLevel : MonoBehaviour
{
    private Text userLevelText;
    private RectTransform rt;
    /// <summary>
    /// Last level written to the text, so Update rebuilds the string only on change.
    /// </summary>
    private int mainCharacterLv;
    void Start()
    {
        userLevelText = gameObject.GetComponent<Text>();
        if (GlobalParams.Instance != null)
        {
            mainCharacterLv = GlobalParams.Instance.mainCharacterLv;
            userLevelText.text = "Lv." + GlobalParams.Instance.mainCharacterLv;
        }
    }

    void Update()
    {
        // Without a global instance, the text is left unchanged.
        if (GlobalParams.Instance != null)
        {
            if (mainCharacterLv != GlobalParams.Instance.mainCharacterLv)
            {
                mainCharacterLv = GlobalParams.Instance.mainCharacterLv;
                userLevelText.text = "Lv." + GlobalParams.Instance.mainCharacterLv;
            }
        }
    }
}
