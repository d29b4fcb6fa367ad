using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Loads the pictures named in Setup from Resources (Album/NAME), one a frame, raises
/// OnPictureLoaded with them keyed by those names, then removes its object.
/// </summary>
public class PictureLoader : MonoBehaviour
{
	public event Action<Dictionary<string, Sprite>> OnPictureLoaded;

	public void Setup(string[] names)
	{
		StartCoroutine(Load(names));
	}

	private IEnumerator Load(string[] names)
	{
		Dictionary<string, Sprite> spriteDict = new Dictionary<string, Sprite>();
		for (int i = 0; i < names.Length; i++)
		{
			// The same name may come twice (a picture drawn twice); it keeps one entry.
			spriteDict[names[i]] = Resources.Load<Sprite>("Album/" + names[i]);
			yield return null;
		}
		if (OnPictureLoaded != null)
		{
			OnPictureLoaded(spriteDict);
		}
		Destroy(gameObject);
	}
}
