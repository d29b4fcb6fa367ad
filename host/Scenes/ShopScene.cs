/*
 * Builds the shop screen: the main, background and panel sprites with their components, an
 * IAPController object, the protein label, six buy buttons and a back button. Each button is made
 * with no listener; then a component of its matching type is added to the button's own object and
 * that component's OnClick is wired.
 */
using UnityEngine;
using UnityEngine.UI;

// The Shop scene: six packs to buy through IAPController, the protein count and a back button.
public static class ShopScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
		Scenes.Add<ShopMain>(Scenes.Sprite("ShopMain"));
		Scenes.Add<ShopBG>(Scenes.Sprite("ShopBG"));
		Scenes.Add<ShopMainPanel>(Scenes.Sprite("ShopMainPanel"));
		Scenes.Add<IAPController>(Scenes.Obj("IAPController"));
		Scenes.Add<UserProtein>(Scenes.Label("UserProtein").gameObject);
		Button b = Scenes.Btn("ShopBuyBtn1", null, null);
		b.onClick.AddListener(Scenes.Add<ShopBuyBtn1>(b.gameObject).OnClick);
		b = Scenes.Btn("ShopBuyBtn2", null, null);
		b.onClick.AddListener(Scenes.Add<ShopBuyBtn2>(b.gameObject).OnClick);
		b = Scenes.Btn("ShopBuyBtn3", null, null);
		b.onClick.AddListener(Scenes.Add<ShopBuyBtn3>(b.gameObject).OnClick);
		b = Scenes.Btn("ShopBuyBtn4", null, null);
		b.onClick.AddListener(Scenes.Add<ShopBuyBtn4>(b.gameObject).OnClick);
		b = Scenes.Btn("ShopBuyBtn5", null, null);
		b.onClick.AddListener(Scenes.Add<ShopBuyBtn5>(b.gameObject).OnClick);
		b = Scenes.Btn("ShopBuyBtn6", null, null);
		b.onClick.AddListener(Scenes.Add<ShopBuyBtn6>(b.gameObject).OnClick);
		// The back button uses AlbumBackBtn, as VoiceScene's back button does.
		b = Scenes.Btn("ShopBackBtn", null, null);
		b.onClick.AddListener(Scenes.Add<AlbumBackBtn>(b.gameObject).OnClick);
	}
}
