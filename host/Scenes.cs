using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Stand-in for the engine's scene files: builds each scene's objects as the scripts look them up.
public static class Scenes
{
	public static string serverURL;
	public static Transform canvas;

	public static void Build (string name)
	{
		canvas = null;
		switch (name) {
		case "Init": InitScene.Build(); break;
		case "Title": TitleScene.Build(); break;
		case "Blank": MainCamera(); break;
		case "Home": HomeScene.Build(); break;
		case "PuzzleGame": PuzzleGameScene.Build(); break;
		case "HighScore": HighScoreScene.Build(); break;
		case "Result": ResultScene.Build(); break;
		case "Option": OptionScene.Build(); break;
		case "Voice": VoiceScene.Build(); break;
		case "Album": AlbumScene.Build(); break;
		case "Gacha": GachaScene.Build(); break;
		case "Shop": ShopScene.Build(); break;
		case "WallScene": WallSampleScene.Build(); break;
		default: MainCamera(); Debug.Log("scene " + name + " has no objects here"); break;
		}
	}

	// The Main Camera of every scene, with a canvas that follows it, one unit a hundred pixels.
	public static GameObject MainCamera ()
	{
		GameObject cam = new GameObject("Main Camera", typeof(Camera));
		cam.tag = "MainCamera";
		cam.GetComponent<Camera>().orthographicSize = Screen.height / 200f;
		cam.transform.position = new Vector3(0, 0, -10);
		canvas = NewCanvas("Canvas", cam.transform, 10, 0.01f).transform;
		return cam;
	}

	// A canvas at z in front of its parent, scale world units a pixel.
	public static GameObject NewCanvas (string name, Transform parent, float z, float scale)
	{
		GameObject cv = new GameObject(name, typeof(RectTransform), typeof(Canvas));
		if (parent != null) {
			cv.transform.SetParent(parent);
		}
		cv.transform.localPosition = new Vector3(0, 0, z);
		cv.transform.localScale = new Vector3(scale, scale, 1);
		return cv;
	}

	public static GameObject Obj (string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.SetParent(parent);
		}
		return go;
	}

	// A sprite object; with tappable set, a collider the size of its placeholder sprite.
	public static GameObject Sprite (string name, Transform parent = null, bool tappable = false)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<SpriteRenderer>().sprite = Art(name);
		if (tappable) {
			go.AddComponent<BoxCollider2D>();
		}
		return go;
	}

	public static GameObject UI (string name, Transform parent = null)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent != null ? parent : canvas, false);
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	public static Text Label (string name, Transform parent = null)
	{
		return UI(name, parent).AddComponent<Text>();
	}

	public static Image Picture (string name, Transform parent = null)
	{
		Image img = UI(name, parent).AddComponent<Image>();
		img.sprite = Art(name);
		return img;
	}

	public static Button Btn (string name, Transform parent, UnityAction onClick)
	{
		GameObject go = Picture(name, parent).gameObject;
		Button b = go.AddComponent<Button>();
		if (onClick != null) {
			b.onClick.AddListener(onClick);
		}
		return b;
	}

	// Adds a script and gives each of its empty sprite links a blank placeholder, as the inspector would hold art.
	public static T Add<T> (GameObject go) where T : Component
	{
		T c = go.AddComponent<T>();
		for (Type t = typeof(T); t != typeof(MonoBehaviour) && t != null; t = t.BaseType) {
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				if (f.FieldType == typeof(Sprite) && f.GetValue(c) == null) {
					f.SetValue(c, Art(t.Name + "." + f.Name));
				} else if (f.FieldType == typeof(Sprite[])) {
					Sprite[] sp = (Sprite[])f.GetValue(c);
					for (int i = 0; sp != null && i < sp.Length; i++) {
						if (sp[i] == null) {
							sp[i] = Art(t.Name + "." + f.Name + i);
						}
					}
				}
			}
		}
		return c;
	}

	public static Sprite Art (string name)
	{
		return Resources.Load<Sprite>(name);
	}
}
