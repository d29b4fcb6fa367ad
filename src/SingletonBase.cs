using UnityEngine;

/// <summary>
/// Base of a component that has one instance: Instance is the scene's object of type T, looked up
/// the first time it is read and again once that object is destroyed.
/// </summary>
public class SingletonBase<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
			}
			return instance;
		}
	}
}
