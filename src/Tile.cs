/*
 * A single board tile whose dirCount, 0 to 3, sets its z rotation to dirCount × 90 degrees; it
 * counts as aligned only at 0. The rotate methods animate with iTween and clear isRotate in
 * RotateComplete. TileFallStart moves the tile to fallTargetPos.y and clears isFalling in FallEnd,
 * so IsRotateCheck and IsFallingCheck report whether an animation is still running. The character
 * sprite is a child that HomingStart and ResetFallStart detach before moving it.
 */
using UnityEngine;
using System.Collections;

public class Tile : MonoBehaviour
{
	public iTween.EaseType rotateEaseType;
	public iTween.EaseType fallEaseType;
	
	public int dirCount; //方向番号
	//タイル位置の記憶データ（配列の要素番号）(情報は配置後変化しない）
	public int tilePosInfo_X;
	public int tilePosInfo_Y;
    bool isRotate; //回転中フラグ
	bool isFalling; //落下中フラグ

	//キャラタイル
	public SpriteRenderer myCharaSR;
	//カラータイル
	public SpriteRenderer myTileSR;

	//こいつに子要素として配置しているエフェクト
	public int myDogFightEffectNumber; //ドッグファイト時に出現するオブジェクトの種類
	public GameObject myFlyingLocus; //Flyingオブジェクトの子要素に入ってる残像エフェクト
	public GameObject myDeleteEffect;

	//タイル落下時の移動先位置
	public Vector3 fallTargetPos;

	//タイルの種類
	public int tileType = 0;
	
	//チェック開始フラグ
	public bool isChecked = false;
	
	//消去用番号
	public int deleteWaitNumber;

	//最大回転数
	private int dirCountMax = 4;

	void Start ()
{
	
	}
	
	void Update ()
{
	
	}
	//回転中かどうか
	public bool IsRotateCheck()
	{
		return isRotate;
	}
	//落下中かどうか
	public bool IsFallingCheck()
	{
		return isFalling;
	}
	//回転数が0ならタイル向きチェック通過
	public bool IsMatchingDirection()
	{
		if(dirCount == 0)
		{
			return true;
		}
		return false;
	}
	public void SetDirCount(int newDirCount)
	{
		// Wraps non-negative input into 0 to 3, so 5 becomes 1; a negative value stays negative,
		// so -1 gives -1.
		dirCount = newDirCount % dirCountMax;
	}

	public void SetTilePosInfo(int info_x ,int info_y)
	{
		tilePosInfo_X = info_x;
		tilePosInfo_Y = info_y;
	}
	public void SetHomingTarget(GameObject newTarget)
	{
		myCharaSR.gameObject.GetComponent<FlyingMovement>().SetHomingTarget(newTarget);
	}
	public void SpawnDeleteEffect()
	{
		if(myDeleteEffect != null){
		Instantiate(myDeleteEffect, transform.position,transform.rotation);
		}
	}
	public void HomingStart(bool isFirst =false)
	{
		GameObject charaObj = myCharaSR.gameObject;
		// Unparenting lets the character move apart from the tile, and it is then shifted one unit
		// toward negative z.
		charaObj.transform.parent = null;
		charaObj.transform.position += Vector3.back;
		if(myFlyingLocus != null){
		myFlyingLocus.GetComponent<LocusController>().LocusEnabled(true);
		}
		charaObj.GetComponent<FlyingMovement>().HomingStart(isFirst);
	}

	public void ResetFallStart(bool isFirst =false)
	{
		GameObject charaObj = myCharaSR.gameObject;
		charaObj.transform.parent = null;
		charaObj.transform.position += Vector3.back;
		// Setting dirCount to 2 spins the character to 180 degrees and also changes the tile's own
		// direction.
		dirCount = 2;
		Hashtable args = new Hashtable();
		args.Add("time", 0.9f + Random.Range(0f,0.2f)); //再配置時
		args.Add("z", dirCount * 90f);
		args.Add("easetype", iTween.EaseType.easeOutBack );
		iTween.RotateTo( charaObj, args );

		// Physics flings the detached character with an x force between -100 and 100 and a y force
		// between 0 and 30; it is destroyed after 1.5 seconds.
		Rigidbody2D rb = charaObj.AddComponent<Rigidbody2D>();
		rb.isKinematic = false;

		//飛ぶ方向はランダム。
		rb.AddForce(new Vector2(Random.Range(-100f, 100f),Random.value * 30f));

		Destroy(charaObj, 1.5f);
	}
	//画像設定
	public void SetCharaSprite(Sprite charaSprite)
	{
		myCharaSR.sprite = charaSprite;
		
	}
	//ドッグファイトのアニメーションタイプを設定
	public void SetmyDogFightEffect(int dogFightEffectNumber)
	{
		myDogFightEffectNumber = dogFightEffectNumber;
	}

	public void SetFlyingLocus(GameObject flyingLocus)
	{
		// A copy of the prefab is parented to the character sprite, so it stays with the character
		// after HomingStart detaches it.
		myFlyingLocus = Instantiate(flyingLocus);
		//親設定
		myFlyingLocus.transform.parent = myCharaSR.transform;
		
		//位置初期化
		myFlyingLocus.transform.localRotation = Quaternion.Euler(Vector3.zero);
		myFlyingLocus.transform.localPosition = Vector3.zero;

	}
	public void SetDeleteEffect(GameObject newDeleteEffect)
	{
		myDeleteEffect = newDeleteEffect;
		
	}
	//カラー描画用
	public void SetTileSprite(Sprite tileSprite)
	{
		myTileSR.sprite = tileSprite;
		
	}
	//移動先を設定
	public void SetFallPos(Vector3 newFallTargetPos)
	{
		fallTargetPos = newFallTargetPos;
	}
	//タイルタイプを設定
	public void SetTileType(int newTileType)
	{
		tileType = newTileType;
	}
	//タイル初期化
	public void TileSetUp(bool isBomb = false)
	{
		if(isBomb)
		{
			// The integer Random.Range excludes its maximum, so a bomb starts at direction 1 to 3
			// and is never aligned when placed. Normal tiles get 0 to 3, or 0 during fever time.
			dirCount = Random.Range(1,dirCountMax);
			transform.eulerAngles = new Vector3(0f,0f, dirCount * 90f);
		}
		else
		{
			if(PuzzleParams.Instance.isFeverTime)
			{
				dirCount = 0;
			}
			else
			{
				dirCount = Random.Range(0,dirCountMax);
			}
			
		transform.eulerAngles = new Vector3(0f,0f, dirCount * 90f);
		}
		
	}

	//タイル初期化
	public void TileResetUp()
	{
		dirCount = Random.Range(0,dirCountMax);
			
		transform.eulerAngles = new Vector3(0f,0f, dirCount * 90f);
	}

	//タイルチェック開始
	public void TileCheckStart()
	{
		if(dirCount != 0)
		{
			return;
		}
	}

	//90度回転する
	public void TileRotate()
	{
		dirCount++;
		// Direction 3 wraps back to 0, so four calls return the tile to where it started.
		if(dirCount >= dirCountMax)
		{
			dirCount -= dirCountMax;
		}
		isRotate = true;
		Hashtable args = new Hashtable();
		args.Add("time", 0.25f);
		args.Add("z", dirCount * 90f);
		// When the tween ends, RotateComplete is called by name on this GameObject; until then
		// isRotate stays true.
		args.Add("oncomplete", "RotateComplete" );
		args.Add("easetype", rotateEaseType );
		iTween.RotateTo( gameObject, args );
	}

	//現在の向きまで回転し直す
	public void TileReRotate()
	{
		isRotate = true;
		Hashtable args = new Hashtable();
		args.Add("time", 0.25f);
		args.Add("z", dirCount * 90f);
		args.Add("oncomplete", "RotateComplete" );
		args.Add("easetype", rotateEaseType );
		iTween.RotateTo( gameObject, args );
	}
	
	void RotateComplete()
	{
		isRotate = false;
	}
	
	//落下開始
	public void TileFallStart()
	{
		isFalling = true;
		Falling();
	}
	
	void Falling()
	{
		// Each fall lasts between 0.9 and 1.1 seconds, and only y is tweened.
		float fallTime = 1f + Random.Range(-0.1f,0.1f);
		Hashtable args = new Hashtable();
		args.Add("y", fallTargetPos.y);
		args.Add("time",fallTime);
		args.Add("easetype",fallEaseType);
		args.Add("oncomplete","FallEnd");
		
		iTween.MoveTo(gameObject,args);
	}
	
	void FallEnd()
	{
		isFalling = false;
	}
}
