// Stand-in for the web view plug-in's WebViewObject: keeps the asked URL, margins and visibility and logs them.
using UnityEngine;
using System;

public class WebViewObject : MonoBehaviour
{
	public string url;
	public int[] margins = new int[4]; // left, top, right, bottom
	public bool visible;

	public void Init (Action<string> cb = null, bool transparent = false, string ua = "", Action<string> err = null, Action<string> ld = null, bool enableWKWebView = false)
	{
		Debug.Log("[webview] Init");
	}

	public void LoadURL (string url)
	{
		this.url = url;
		Debug.Log("[webview] LoadURL " + url);
	}

	public void SetMargins (int left, int top, int right, int bottom)
	{
		margins = new int[] { left, top, right, bottom };
		Debug.Log("[webview] SetMargins " + left + " " + top + " " + right + " " + bottom);
	}

	public void SetVisibility (bool v)
	{
		visible = v;
		Debug.Log("[webview] SetVisibility " + v);
	}
}
