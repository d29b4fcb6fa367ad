/*
 * The tests go from Home into the gacha and the shop and read the screen dump after each step. Go
 * runs its commands in order and fails on any reply, since a command that cannot act answers with
 * text; then it returns the dump. Server values are changed before the scene reads them, and
 * purchases are completed through the UnityPurchasing stub.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The gacha and the shop, reached from Home.
public class GachaShopTests
{
	static string Go (Host host, params string[] commands)
	{
		foreach (string c in commands) {
			Assert.Equal("", host.Command(c));
		}
		return host.Show();
	}

	[Fact]
	public void GachaDrawsTenShowsEachDrawAndGoesBackHomeWithTheNewCount ()
	{
		Host host = Play.Home();
		host.server.users[0].jewel = 21;
		Go(host, "tap CommonBtnGacha", "wait 2", "click GachaBackToHome", "wait 2");
		// Entering and leaving the gacha once is enough for the game to hold the server's 21
		// jewels as protain.
		Assert.Equal(21, GlobalParams.Instance.protain);
		Go(host, "tap CommonBtnGacha", "wait 2");
		// The two use buttons open the confirm dialog in different images. Cancel closes it, and
		// OK on the second starts the draw, whose result shows 2 s later.
		Assert.Contains("Dialog: image GachaDialogCon.sp2", Go(host, "click GachaUseBtn1"));
		Assert.DoesNotContain("Dialog:", Go(host, "click CancelBtn"));
		Assert.Contains("Dialog: image GachaDialogCon.sp0", Go(host, "click GachaUseBtn2"));
		Assert.DoesNotContain("voiceText", Go(host, "click OKBtn"));
		string s = Go(host, "wait 2");
		Assert.Contains("voiceText: text \"ボイス", s);
		Assert.Contains("voiceChara: image GachaVoice.sp0", s);
		Assert.Contains("albumPicture: image Album/album/album_", s);
		Assert.Contains("expText: text \"+30 EXP\"", s);
		Assert.Contains("sounds: Sound/SE/gacha_open", s);
		// Nine GachaNext clicks walk through the rest of the ten draws, and only the last screen
		// offers GachaClose.
		for (int i = 1; i < 10; i++) {
			Assert.Contains("GachaNext:", s);
			s = Go(host, "click GachaNext");
		}
		Assert.Contains("GachaClose:", s);
		Assert.DoesNotContain("expText", Go(host, "click GachaClose"));
		s = Go(host, "click GachaBackToHome", "wait 2");
		Assert.Contains("scene Home", s);
		// Ten draws leave 1 of the 21. With 1 left, OK in the first use button's dialog leads to
		// the Shop.
		Assert.Contains("UserProtein: text \"1\"", s);
		Go(host, "tap CommonBtnGacha", "wait 2");
		Assert.Contains("Dialog: image GachaDialogCon.sp1", Go(host, "click GachaUseBtn1"));
		Assert.Contains("scene Shop", Go(host, "click OKBtn"));
	}

	[Fact]
	public void GachaShopButtonOpensTheShop ()
	{
		Host host = Play.Home();
		Go(host, "tap CommonBtnGacha", "wait 2");
		Assert.Contains("scene Shop", Go(host, "click CommonBtnShop2"));
		Assert.Contains("scene Home", Go(host, "click ShopBackBtn", "wait 2"));
	}

	[Fact]
	public void ShopBuysAPackOnlyWhenBillingPays ()
	{
		Host host = Play.Home();
		int count = host.server.users[0].jewel;
		Assert.Contains("scene Shop", Go(host, "tap CommonBtnShop", "wait 1"));
		// With no payment the button only returns to sp0: no purchase record is saved, the jewels
		// stay the same and no voice plays.
		string s = Go(host, "click ShopBuyBtn3", "wait 1");
		Assert.Contains("ShopBuyBtn3: image ShopBuyBtn3.sp0", s);
		Assert.Null(SaveAndLoad.Load("purchase"));
		Assert.Equal(count, host.server.users[0].jewel);
		Assert.Contains("UserProtein: text \"" + GlobalParams.Instance.protain + "\"", s);
		Assert.DoesNotContain("Voice", s);

		Assert.True(EngineHost.Click("ShopBuyBtn3"));
		// The purchase record, with its transaction id, is kept until the server has credited the
		// 20; after that it is saved as empty, not removed.
		UnityPurchasing.CompletePurchase("protein_20", "receipt", "T1");
		Assert.Contains("\"transactionID\":\"T1\"", SaveAndLoad.Load("purchase"));
		s = Go(host, "wait 2");
		Assert.Equal("", SaveAndLoad.Load("purchase"));
		Assert.Contains("UserProtein: text \"" + (count + 20) + "\"", s);
		Assert.Contains("Sound/Voice/chara1/7", s);
	}
}
