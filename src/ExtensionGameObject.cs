/*
 * Extension methods for destroying Unity objects and for sending messages. The GameObject
 * overloads go through MyDestroy. Before destroying a GameObject, MyDestroy also destroys the
 * materials on its Renderer and on its ParticleSystem's Renderer, plus its MeshFilter's mesh and
 * the filter itself. DestroyAll runs DestroyChildren first, then destroys the object itself.
 * SendMessageCW adds a null check to SendMessage and turns a thrown exception into a false return.
 */
using UnityEngine;

public static class ExtensionGameObject
{
	/// <summary>
	/// Unityオブジェクトを削除
	/// </summary>
	public static void Destroy(this Component me)
	{
		// Destroys only this component; its GameObject stays.
		Object.DestroyObject(me);
	}
 
	/// <summary>
	/// Unityオブジェクトを削除
	/// ※メッシュやマテリアルは念入りに削除
	/// </summary>
	public static void Destroy(this GameObject me)
	{
		MyDestroy(me);
 	}
 
	/// <summary>
	/// Unityオブジェクトを削除
	/// ※子オブジェクトすべて削除＋メッシュやマテリアルは念入りに削除
	/// </summary>
	public static void DestroyChildren(this GameObject me)
	{
		Transform[]
		children = me.transform.GetChildren(true);
			// Each transform returned by GetChildren(true) gets the full material and mesh
			// cleanup; the parent itself is kept.
			for(int i=0; i<children.Length; i++){
		MyDestroy(children[i].gameObject);
		}
	}
 
	/// <summary>
	/// Unityオブジェクトを削除
	/// ※子オブジェクトすべて削除＋メッシュやマテリアルは念入りに削除
	/// </summary>
	public static void DestroyAll(this GameObject me)
	{
		DestroyChildren(me);
		MyDestroy(me);
	}
	
	/// <summary>
	/// 型指定でSendMessage
	/// </summary>
	public static bool SendMessageCW(this GameObject me, string methodName, object value = null)
	{
		if(me == null)
		{
			Debug.LogWarning("SendMessageCW : "+me+"がnullになっています");
			return false;
		}
 
		try
		{
			if(value == null)
			{
				// A null value is replaced by -100, so the receiver always gets an argument. With
				// DontRequireReceiver, a missing handler is not an error and the method still
				// returns true.
				me.SendMessage(methodName, -100, SendMessageOptions.DontRequireReceiver);
			}else{
				me.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			}
		}catch
		{
			return false;
		}
		return true;
	}
	public static void Call<T>(this GameObject me) {
	}
 
 
	static void MyDestroy(Object target)
	{
		if(target == null) return;
		
		// This is an exact type check: only a GameObject gets the material and mesh cleanup, and
		// any other Object goes straight to the final destroy.
		if(target.GetType() == typeof(GameObject))
		{
			//マテリアル破棄
			Renderer r = (target as GameObject).GetComponent<Renderer>();
			if(r)
			{
				MyDestroyMaterials(r.materials);
			}
			ParticleSystem p = (target as GameObject).GetComponent<ParticleSystem>();
			if(p)
			{
				Renderer r2 = p.GetComponent<Renderer>();
				if(r2)
				{
					MyDestroyMaterials(r2.materials);
				}
			}
			
			//メッシュ破棄
			MeshFilter mf = (target as GameObject).GetComponent<MeshFilter>();
			if(mf)
			{
				if(mf.mesh)
				{
					Object.DestroyObject(mf.mesh);
				}
				Object.DestroyObject(mf);
			}
		}
		Object.DestroyObject(target);
	}
 
	static void MyDestroyMaterials(Material[] materials)
	{
		if(materials == null) return;
		for(int i=0; i<materials.Length; i++)
		{
			Object.DestroyObject(materials[i]);
		}
	}
}
