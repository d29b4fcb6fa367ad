using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

//********************************************************
// フェードシーンチェンジクラス
//********************************************************
public class FadeSceneChanger : MonoBehaviour
{
	[System.NonSerialized]
	public bool isFade;
	[System.NonSerialized]
	public bool isHalfWay;
	
	private static FadeSceneChanger instance = null;
	private string changeSceneName = string.Empty;
	
	private Texture2D fadeTexture;
	private Color startColor;
	private Color endColor;
	private Color currentColor;
	private float fadeTime;
	
	public float fadeOutTime = 1.0f;
	public float fadeInTime = 1.0f;
	public float fadeWaitTime = 0.1f;
	
	private void Start()
	{}
	
	/// <summary>
	/// シーン遷移
	/// </summary>
	/// <param name="sceneName">シーン名</param>
	/// <param name="useFade">フェードを使用するか</param>
	public void LoadScene(string sceneName, bool useFade = true)
	{
		//遷移先のシーンを保持
		changeSceneName = sceneName;
		
		//フェード使用
		if (useFade == true)
		{
			//フェード中
			if (isFade == true)
			{
				// While fading out, only the target name changes, unless the screen is already fully
				// black; then Blank loads at once. A fade-in turns back into a fade-out.
				if (isHalfWay == true)
				{
					SceneManager.LoadScene("Blank");
				}
				else if (endColor.a == 0.0f)
				{
					FadeOut(fadeOutTime, Color.black);
				}
			}
			else
			{
				isFade = true;
				FadeOut(fadeOutTime, Color.black);
			}
		}
		else
		{
			// Even without a fade, the change goes through Blank, which then loads the stored
			// scene.
			SceneManager.LoadScene("Blank");
		}
	}
	
	/// <summary>
	/// フェードアウト
	/// </summary>
	public void FadeOutStart()
	{
		isFade = true;
		isHalfWay = false;
		// With no target stored, the fade-out stops at black and loads nothing.
		changeSceneName = string.Empty;
		FadeOut(fadeOutTime, Color.black);
	}
	
	/// <summary>
	/// フェードイン
	/// </summary>
	public void FadeInStart()
	{
		isFade = true;
		isHalfWay = false;
		changeSceneName = string.Empty;
		FadeIn(fadeInTime, Color.black);
	}
	
	/// <summary>
	/// シーン遷移後
	/// </summary>
	/// <returns></returns>
	private IEnumerator OnLevelWasLoaded()
	{
		//空のシーンへ遷移したら次の遷移先を読み込み
		if (SceneManager.GetActiveScene().name == "Blank")
		{
			//メモリ開放
			System.GC.Collect();
			// Blank is a step between scenes. Freeing memory here releases the old scene's assets,
			// and one frame passes before the next scene loads.
			Resources.UnloadUnusedAssets();
			yield return null;

			if (changeSceneName != string.Empty)
			{
				SceneManager.LoadScene(changeSceneName);
			}
			else
			{
				// With no stored target, Blank falls back to Home.
				SceneManager.LoadScene("Home");
			}
		}
		//フェードアウトから読み込んでいたら
		else if (isFade == true)
		{
			//待機
			yield return new WaitForSeconds(0.1f);
			//フェードイン開始
			isHalfWay = false;
			// Any other scene loaded while a fade is on waits 0.1 s, then fades in from black.
			FadeIn(fadeInTime, Color.black);
		}
	}
	
	/// <summary>
	/// フェード完了
	/// </summary>
	private void FadeComplete()
	{
		isFade = false;
		isHalfWay = false;
		changeSceneName = string.Empty;
	}
	
	/// <summary>
	/// 描画
	/// </summary>
	private void OnGUI()
	{
		// At zero alpha nothing is drawn, so an idle overlay costs no draw.
		if (currentColor.a != 0.0f)
		{
			GUI.color = currentColor;
			// The white 1x1 texture is tinted by GUI.color, so currentColor alone sets the fade
			// color and alpha.
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
		}
	}
	
	/// <summary>
	/// フェードアウト
	/// </summary>
	/// <param name="newFadeTime"></param>
	/// <param name="newFadeColor"></param>
	private void FadeOut(float newFadeTime, Color newFadeColor)
	{
		// Fade-out goes from transparent to the opaque given color.
		startColor = endColor = newFadeColor;
		startColor.a = 0.0f;
		fadeTime = newFadeTime;
		
		// Stopping by name ends any earlier fade so only one coroutine writes currentColor. The
		// string forms of StopCoroutine and StartCoroutine have to match for this.
		StopCoroutine("FadeUpdate");
		StartCoroutine("FadeUpdate", true);
	}
	
	/// <summary>
	/// フェードイン
	/// </summary>
	/// <param name="newFadeTime"></param>
	/// <param name="newFadeColor"></param>
	private void FadeIn(float newFadeTime, Color newFadeColor)
	{
		startColor = endColor = newFadeColor;
		endColor.a = 0.0f;
		fadeTime = newFadeTime;
		
		StopCoroutine("FadeUpdate");
		StartCoroutine("FadeUpdate", false);
	}
	
	/// <summary>
	/// フェード中
	/// </summary>
	private void FadeHalfway()
	{
		isHalfWay = true;
	}
	
	/// <summary>
	/// フェード処理
	/// </summary>
	/// <param name="isFadeOut">フェードアウトか</param>
	/// <returns></returns>
	private IEnumerator FadeUpdate(bool isFadeOut)
	{
		// With fadeTime zero or below, the loop is skipped and the color jumps to endColor.
		float curTime = 0.0f;
		
		//カラー更新
		while (0.0f < fadeTime && curTime < fadeTime)
		{
			curTime += Time.deltaTime;
			currentColor = Color.Lerp(startColor, endColor, curTime / fadeTime);
			yield return null;
		}
		
		currentColor = endColor;
		
		//フェードアウトの場合
		if (isFadeOut == true)
		{
			// Halfway means fully black. From here, LoadScene goes to Blank directly.
			FadeHalfway();
			
			//遷移予定シーンが登録済みなら変更
			if (changeSceneName != string.Empty)
			{
				SceneManager.LoadScene("Blank");
			}
		}
		//フェードインの場合
		else
		{
			FadeComplete();
		}
	}
	
	/// <summary>
	/// FadeSceneChangerシングルトンインスタンス
	/// </summary>
	public static FadeSceneChanger Instance
	{
		get
		{
			return instance;
		}
	}
	
	/// <summary>
	/// 初期化
	/// </summary>
	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else if (this.gameObject)
		{
			// A later copy destroys itself and returns before making a texture, so the first
			// instance and its fade state stay.
			Destroy(this);
			Destroy(this.gameObject);
			return;
		}
		
		//テクスチャ生成
		if (fadeTexture == null)
		{
			fadeTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
			fadeTexture.SetPixel(0, 0, Color.white);
			fadeTexture.Apply();
		}
	}
}
