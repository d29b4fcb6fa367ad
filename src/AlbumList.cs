/*
 * Shows album entries eight per page in the albumPartsList slots and enlarges a clicked picture.
 * Start takes the entry list from APIConnectManager and loads page 0. NextPage and PrevPage move
 * the page, with wraparound done in PageSet. PictureLoad then either fills the slots at once, when
 * no entry on the page is obtained, or spawns a PictureLoader for the obtained files. In that case
 * the slots are filled in PictureLoadComplete when the loader's OnPictureLoaded event fires.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AlbumList : MonoBehaviour {

	//画像のロード
	public GameObject pictureLoaderPrefab;
	private PictureLoader pictureLoader;

	//表示物
	public GameObject albumImageBGObj;
	public Image albumMainImage;
	/// <summary>
	/// Each slot carries an AlbumParts, and slot i of page p shows entry p*8+i.
	/// </summary>
	public GameObject[] albumPartsList;

	//仮データ
	private int pageNo;
	public Sprite testSprite;
	public List<Album> albumData;

	/// <summary>
	/// Set while a loader is running, from PictureLoad until PictureLoadComplete, so NextPage and
	/// PrevPage cannot start a second load.
	/// </summary>
	bool isLoading = false;		

	// Use this for initialization
	void Start () {

		albumData =	SingletonBase<APIConnectManager>.Instance.albumfiles;

		albumImageBGObj.SetActive(false);

		PageReload();
	}
	
	// Update is called once per frame
	void Update () {

	}

//----------------------------------------------------
// ページデータの呼び出し
	private void PageReload() {
		PictureLoad();
	}
//----------------------------------------------------
// 次のページへ
	public void NextPage() {

		if(isLoading) {
			return;
		}

		pageNo++;
		PageSet();

		PictureLoad();
	}
//----------------------------------------------------
// 前のページへ
	public void PrevPage() {

		if(isLoading) {
			return;
		}

		pageNo--;
		PageSet();

		PictureLoad();
	}
//----------------------------------------------------
	private void PageSet() {

		// Wraps pageNo past either end. With 17 entries the last page is FloorToInt(16/8f) = 2, so
		// -1 becomes 2 and 3 becomes 0. With no entries the bound is FloorToInt(-1/8f) = -1, so
		// both cases land on page 0.
		if (pageNo < 0) {

			pageNo = Mathf.Max(0, Mathf.FloorToInt((albumData.Count-1 )/ 8f));

		} else if (pageNo > Mathf.FloorToInt((albumData.Count-1) / 8f)) {

			pageNo = 0;

		}

	}

//----------------------------------------------------

	private void PictureLoad() {

		// Makes two passes over the page: the first counts entries with isGet above zero to size
		// the array, and the second fills it in slot order.
		int 	loadCnt 	= 0;
		int 	dataIndex 		= 0;
		bool 	loadFlg 	= false;

		for ( int i = 0; i < albumPartsList.Length; i++) {

			dataIndex = i + pageNo * 8;


			if(dataIndex < albumData.Count && albumData[dataIndex].isGet > 0) {
				
				loadFlg = true;
				loadCnt++;
			}
		}
//----------------------------------------------------
	// 読込ファイルがなかった場合はここで終了
		if(!loadFlg) {

			// With nothing to load, the text-only overload fills the slots and isLoading stays
			// false.
			PartsSetting();
			return;
		}
//----------------------------------------------------
		isLoading = true;

		//画像のロード呼び出し
		GameObject o = Instantiate(pictureLoaderPrefab);
		pictureLoader = o.GetComponent<PictureLoader>();

		string[] loadFilesName = new string[loadCnt];

		loadCnt = 0;

		for ( int i = 0; i < albumPartsList.Length; i++) {
			
			dataIndex = i + pageNo * 8;
			
			
			if(dataIndex < albumData.Count && albumData[dataIndex].isGet > 0) {

				loadFilesName[loadCnt] = albumData[dataIndex].filename;
				loadCnt++;
			}
		}
//----------------------------------------------------

		pictureLoader.OnPictureLoaded += PictureLoadComplete;
		// The handler is attached before Setup so that a result raised during Setup is still
		// received.
		pictureLoader.Setup(loadFilesName);


	}

	private void PictureLoadComplete(Dictionary<string, Sprite> spriteDict){
		// Detaching and dropping the loader leaves the next page load with a fresh loader and a
		// single handler.
		pictureLoader.OnPictureLoaded -= PictureLoadComplete;
		pictureLoader = null;

		isLoading = false;

		PartsSetting(spriteDict);

	}

//----------------------------------------------------
	private void PartsSetting(){
		
		// Slots past the end of albumData are hidden, and the others show the entry comment with
		// no picture and no stars.
		for ( int i = 0; i < albumPartsList.Length; i++){
			
			AlbumParts ap		= albumPartsList[i].GetComponent<AlbumParts>();
			int 		dataIndex 	= i + pageNo * 8;

			bool dataExists		= false;

			if(dataIndex < albumData.Count) {
				dataExists 	= true;
			}

			if(dataExists){

				ap.gameObject.SetActive(true);

				ap.partsImage.sprite 		= null;	
				ap.partsMaskObj.SetActive(false);
				
				ap.partsText.text 			= albumData[dataIndex].comment;
				ap.partsText.enabled 		= true;

				ap.StarSetting();

			}else{

				ap.gameObject.SetActive(false);	
			}
		}
	}
//----------------------------------------------------
	private void PartsSetting(Dictionary<string, Sprite> spriteDict){
		
		for ( int i = 0; i < albumPartsList.Length; i++){

			AlbumParts ap		= albumPartsList[i].GetComponent<AlbumParts>();
			int 		dataIndex 	= i + pageNo * 8;

			bool dataExists		= false;
			bool isGetImage		= false;

			if(dataIndex < albumData.Count) {
				dataExists 	= true;

				if(albumData[dataIndex].isGet > 0) {
					isGetImage	= true;
				}
			}
			
			if(dataExists){

				ap.gameObject.SetActive(true);

				if(isGetImage) {

					// The sprite is looked up by file name, so each obtained entry's filename must
					// be a key in spriteDict, or the indexer throws KeyNotFoundException.
					ap.partsImage.sprite 		= spriteDict[ albumData[dataIndex].filename];	
					ap.partsMaskObj.SetActive(true);
					
					ap.partsMaskObj.transform.localPosition = ap.partsMaskObj.transform.localPosition;
					
					ap.partsText.text 			= "";
					ap.partsText.enabled 		= false;

					// The star count comes from the entry's count.
					ap.StarSetting(albumData[dataIndex].count);


				} else {

					ap.partsImage.sprite 		= null;	
					ap.partsMaskObj.SetActive(false);
					
					ap.partsText.text 			= albumData[dataIndex].comment;
					ap.partsText.enabled 		= true;

					ap.StarSetting();
				}
				
			}else{

				ap.gameObject.SetActive(false);	
			}
		}
	}
//----------------------------------------------------
	public void PartsClick(Image newMainImage){

		// Copies the sprite of the clicked slot's image into the main image, then shows the
		// enlarged view.
		albumMainImage.sprite = newMainImage.sprite;

		//拡大する
		OpenMainImage();
	}
//----------------------------------------------------
//メイン画像クローズ
	public void MainImageClick () {

		CloseMainImage();
	}
//----------------------------------------------------
//メイン画像オープン
	void OpenMainImage () {

		albumImageBGObj.SetActive(true);
	}
//----------------------------------------------------
//メイン画像クローズ
	void CloseMainImage () {

		albumImageBGObj.SetActive(false);
	}
//----------------------------------------------------
}
