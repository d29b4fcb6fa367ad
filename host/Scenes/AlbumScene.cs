using UnityEngine;
using UnityEngine.UI;

// The Album scene: the panel, the list with its eight parts, page buttons, the large picture, a PictureLoader prefab,
// AlbumMainImageBtn and the back button.
public static class AlbumScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
		Scenes.Add<AlbumPanel>(Scenes.Sprite("AlbumPanel"));

		AlbumList list = Scenes.Add<AlbumList>(Scenes.UI("AlbumList"));
		GameObject loader = Scenes.Obj("PictureLoader");
		Scenes.Add<PictureLoader>(loader);
		EngineHost.MakePrefab(loader);
		list.pictureLoaderPrefab = loader;
		list.albumPartsList = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			list.albumPartsList[i] = Part("AlbumParts" + (i + 1), list);
		}
		Scenes.Btn("NextPageBtn", list.transform, list.NextPage);
		Scenes.Btn("PrevPageBtn", list.transform, list.PrevPage);
		list.albumImageBGObj = Scenes.Picture("AlbumImageBG", list.transform).gameObject;
		list.albumMainImage = Scenes.Btn("AlbumMainImage", list.albumImageBGObj.transform, list.MainImageClick).GetComponent<Image>();

		Button mainBtn = Scenes.Btn("AlbumMainImageBtn", null, null);
		mainBtn.onClick.AddListener(Scenes.Add<AlbumMainImageBtn>(mainBtn.gameObject).OnClick);
		Button back = Scenes.Btn("AlbumBackBtn", null, null);
		back.onClick.AddListener(Scenes.Add<AlbumBackBtn>(back.gameObject).OnClick);
	}

	// One entry: its comment, its picture behind a mask as the button opening it large, three stars.
	static GameObject Part (string name, AlbumList list)
	{
		Image b = Scenes.Picture(name, list.transform);
		AlbumParts ap = Scenes.Add<AlbumParts>(b.gameObject);
		ap.partsText = Scenes.Label("PartsText", b.transform);
		ap.partsMaskObj = Scenes.UI("PartsMask", b.transform);
		ap.partsImage = Scenes.Btn("PartsImage", ap.partsMaskObj.transform, null).GetComponent<Image>();
		ap.star_1 = Scenes.Picture("Star1", b.transform).gameObject;
		ap.star_2 = Scenes.Picture("Star2", b.transform).gameObject;
		ap.star_3 = Scenes.Picture("Star3", b.transform).gameObject;
		ap.partsImage.GetComponent<Button>().onClick.AddListener(() => list.PartsClick(ap.partsImage));
		return b.gameObject;
	}
}
