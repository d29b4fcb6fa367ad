/*
 * Extension methods on Unity's Transform that hand destruction and messaging to the owning
 * GameObject's extensions, collect descendants, toggle renderers, clone prefabs as child or
 * sibling, overwrite one position or scale component, and build a slash-separated hierarchy path.
 * InstantiateChild and InstantiateBrother share the private InstantiateCW, which logs a warning
 * and returns null for a missing prefab; both callers then return null too.
 */
using UnityEngine;
using System.Linq;

/// <summary>
/// Transformの拡張クラス
/// </summary>
public static class ExtensionTransform
{
	// 自身を破棄する
	public static void Destroy( this Transform me ) { me.gameObject.Destroy(); }

	// 子を破棄する
	public static void DestroyChildren( this Transform me ) { me.gameObject.DestroyChildren(); }

	// 全てを破壊する
	public static void DestroyAll( this Transform me ) { me.gameObject.DestroyAll(); }

	/// <summary>
	/// 子リストを取得する
	/// </summary>
	public static Transform[] GetChildren( this Transform me, bool includeInactive = false )
	{
		// GetComponentsInChildren yields me plus every descendant, not only direct children, so
		// the filter removes just me; inactive ones appear only when includeInactive is true.
		var childs = me.GetComponentsInChildren<Transform>( includeInactive )
			.Where( c => c != me );	// 自身が含まれているので除去する
		return childs.ToArray();
	}

	/// <summary>
	/// 自身とその子に含まれる全てのrendererのenabledを切り替えます
	/// </summary>
	public static void SetRendererAll( this Transform me, bool includeInactive = false, bool enabled = true )
	{
		// Covers renderers on me itself as well as all descendants; enabled defaults to true, so a
		// call with no arguments switches them all on.
		var rs = me.GetComponentsInChildren<Renderer>( includeInactive );
		for ( int i = 0 ; i < rs.Length ; ++i )
		{
			rs[i].enabled = enabled;
		}
	}

	/// <summary>
	/// 生成して子とする（自身と相対位置は同じ）
	/// </summary>
	public static GameObject InstantiateChild( this Transform me, GameObject prefab, string name = "" )
	{
		var go = InstantiateCW( prefab, name );
		if ( !go ) return null;
		// SetParent with one argument keeps the clone's world position, adjusting its local
		// position to match.
		go.transform.SetParent( me );
		return go;
	}

	/// <summary>
	/// 生成して兄弟とする（自身と相対位置は同じ）
	/// </summary>
	public static GameObject InstantiateBrother( this Transform me, GameObject prefab, string name = "" )
	{
		var go = InstantiateCW( prefab, name );
		if ( !go ) return null;
		// When me is a root object the clone is left at the scene root, which is where its
		// siblings already are.
		if ( me.parent ) go.transform.SetParent( me.parent );
		return go;
	}

	// 生成して名前をセットする
	static GameObject InstantiateCW( GameObject prefab, string name = "" )
	{
		if ( !prefab )
		{
			Debug.LogWarning( "ExtensionTransform.InstantiateCW : prefabがnullになっています" );
			return null;
		}
		var go = GameObject.Instantiate( prefab );
		// 名前が空なら元の名前を使用する
		if ( string.IsNullOrEmpty( name ) ) name = prefab.name;
		go.name = name;
		return go;
	}

	// 自身が所属するゲームオブジェクトにメッセージを送る
	public static bool SendMessageCW( this Transform me, string methodName, object value = null )
	{
		return me.gameObject.SendMessageCW( methodName, value );
	}

	/// <summary>
	/// xを上書きしたポジションをセットする。
	/// 
	/// セットしたポジションを返します
	/// </summary>
	public static Vector3 SetPositionX( this Transform me, float x, bool isLocal = true )
	{
		// Example: local (1,2,3) with SetPositionX(5) writes and returns (5,2,3); with isLocal
		// false the world position is read and written instead.
		var pos = isLocal ? me.localPosition : me.position;
		var newPos = new Vector3( x, pos.y, pos.z );
		if ( isLocal ) me.localPosition = newPos;
		else me.position = newPos;
		return newPos;
	}

	/// <summary>
	/// yを上書きしたポジションをセットする。
	/// 
	/// セットしたポジションを返します
	/// </summary>
	public static Vector3 SetPositionY( this Transform me, float y, bool isLocal = true )
	{
		var pos = isLocal ? me.localPosition : me.position;
		var newPos = new Vector3( pos.x, y, pos.z );
		if ( isLocal ) me.localPosition = newPos;
		else me.position = newPos;
		return newPos;
	}

	/// <summary>
	/// zを上書きしたポジションをセットする。
	/// 
	/// セットしたポジションを返します
	/// </summary>
	public static Vector3 SetPositionZ( this Transform me, float z, bool isLocal = true )
	{
		var pos = isLocal ? me.localPosition : me.position;
		var newPos = new Vector3( pos.x, pos.y, z );
		if ( isLocal ) me.localPosition = newPos;
		else me.position = newPos;
		return newPos;
	}

	/// <summary>
	/// xを上書きしたスケールをセットする
	/// </summary>
	public static Vector3 SetScaleX( this Transform me, float x )
	{
		var s = me.localScale;
		// The assignment expression yields the stored value, so the new scale is returned.
		return me.localScale = new Vector3( x, s.y, s.z );
	}

	/// <summary>
	/// yを上書きしたスケールをセットする
	/// </summary>
	public static Vector3 SetScaleY( this Transform me, float y )
	{
		var s = me.localScale;
		return me.localScale = new Vector3( s.x, y, s.z );
	}

	// 最上部からのヒエラルキーを含めた名前を取得する
	public static string GetFullPath( this Transform me )
	{
		string fullPath = me.name;
		var parent = me;
		// Walks up to the root. Example: root A, child B, grandchild C gives "A/B/C"; a root
		// object gives its own name.
		while ( parent.parent != null )
		{
			parent = parent.parent;
			fullPath = parent.name + "/" + fullPath;
		}
		return fullPath;
	}

}
