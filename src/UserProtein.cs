using UnityEngine;
using UnityEngine.UI;

public class UserProtein : MonoBehaviour {
	
	private Text userProteinText;
	
	private RectTransform rt;

	private int proteinCount;
	
	void Start () {
		
		userProteinText = gameObject.GetComponent<Text>();

		// Start reads GlobalParams.Instance without the null check Update has, so it must exist
		// before this Start runs.
		userProteinText.text = GlobalParams.Instance.protain.ToString();
		proteinCount = GlobalParams.Instance.protain;

	}
	
	void Update () {
		
		
		if(GlobalParams.Instance != null)
		{
			// The cached count lets the label be rebuilt only when the value changes, avoiding a
			// new string every frame.
			if(proteinCount != GlobalParams.Instance.protain)
			{
			proteinCount = GlobalParams.Instance.protain;
			userProteinText.text = GlobalParams.Instance.protain.ToString();
			}
		}
	}
	
	
}
