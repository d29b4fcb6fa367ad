/*
 * The tests set the first user's voice or album stars on the server, open the gallery from Home
 * and read the screen dump. Between cuts out one entry's lines so that stars and texts are checked
 * per entry. A locked entry shows ？？？ or no stars, and clicking it answers nothing named.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The voice gallery and the album, from Home.
public class GalleryTests
{
	// The text of a `show` from the line of one object to the line of another.
	static string Between (string show, string from, string to)
	{
		// The two spaces and the colon match an object's own line only. When to is not found, the
		// slice runs to the end of the dump; when from is not found, a is -1 and Substring throws.
		int a = show.IndexOf("  " + from + ":");
		int b = show.IndexOf("  " + to + ":", a + 1);
		return show.Substring(a, (b < 0 ? show.Length : b) - a);
	}

	static Host Voice ()
	{
		Host host = Play.Home();
		User u = host.server.users[0];
		// voices[1, n] holds the stars of voice n: voice 1 has 2, voice 3 has 3, and voice 2, left
		// at 0, stays locked.
		u.voices[1, 1] = 2;
		u.voices[1, 3] = 3;
		host.Command("tap HomeBtnVoice");
		host.Command("wait 3");
		return host;
	}

	static Host Album ()
	{
		Host host = Play.Home();
		// albums[n] holds the stars of picture n: 3 for picture 1 and 1 for picture 2.
		host.server.users[0].albums[1] = 3;
		host.server.users[0].albums[2] = 1;
		host.Command("tap HomeBtnAlbum");
		host.Command("wait 3");
		return host;
	}

	[Fact]
	public void VoiceGalleryListsPlaysAndScrollsTheCharactersVoices ()
	{
		Host host = Voice();
		string s = host.Show();
		Assert.Contains("scene Voice", s);
		string v1 = Between(s, "VoiceButton1", "VoiceButton2");
		Assert.Contains("text \"★Asuka voice 1\"", v1);
		Assert.Contains("Star2", v1);
		Assert.DoesNotContain("Star3", v1);
		Assert.Contains("Star3", Between(s, "VoiceButton3", "VoiceButton4"));
		string v2 = Between(s, "VoiceButton2", "VoiceButton3");
		Assert.Contains("text \"？？？\"", v2);
		Assert.DoesNotContain("Star1", v2);
		Assert.Contains("VoiceButton5", s);
		Assert.Contains("nothing named", host.Command("click VoiceButton2"));

		host.Command("click VoiceButton1");
		s = host.Show();
		Assert.Contains("voicePanelText1: text \"ボイス1\"", s);
		Assert.Contains("voicePanelText2: text \"Asuka voice 1\"", s);
		Assert.Contains("Sound/Voice/chara1/1", s);
		host.Command("wait 0.4");
		// 0.4 s after a voice starts, its text box has scrolled fully to the right end.
		Assert.Equal(1f, GameObject.Find("VoiceTextBox").GetComponent<ScrollRect>().horizontalNormalizedPosition, 2);

		host.Command("click VoiceBackBtn");
		host.Command("wait 3");
		Assert.Contains("scene Home", host.Show());
	}

	[Fact]
	public void AlbumShowsPicturesOpensThemLargeAndGoesBack ()
	{
		Host host = Album();
		string s = host.Show();
		Assert.Contains("scene Album", s);
		string p1 = Between(s, "AlbumParts1", "AlbumParts2");
		Assert.Contains("image Album/album/album_01", p1);
		Assert.Contains("Star3", p1);
		string p2 = Between(s, "AlbumParts2", "AlbumParts3");
		Assert.Contains("Star1", p2);
		Assert.DoesNotContain("Star2", p2);
		Assert.Contains("PartsText: text \"Misaki picture 3\"", Between(s, "AlbumParts3", "AlbumParts4"));
		Assert.Contains("AlbumParts8", s);
		// No large picture is open until a thumbnail is clicked. The large picture and its button
		// then close by separate clicks.
		Assert.DoesNotContain("AlbumImageBG", s);

		Assert.Contains("nothing named", host.Command("click AlbumParts4/PartsMask/PartsImage"));
		host.Command("click AlbumParts1/PartsMask/PartsImage");
		Assert.Contains("AlbumMainImage: image Album/album/album_01", host.Show());
		host.Command("click AlbumMainImage");
		Assert.DoesNotContain("AlbumMainImage:", host.Show());
		host.Command("click AlbumMainImageBtn");
		Assert.DoesNotContain("AlbumMainImageBtn", host.Show());

		host.Command("click AlbumBackBtn");
		host.Command("wait 3");
		Assert.Contains("scene Home", host.Show());
	}

	[Fact]
	public void AlbumPagesWrapAroundAtBothEnds ()
	{
		Host host = Album();
		// Prev on the first page wraps to the last page, which holds only pictures 9 and 10, so
		// there is no third entry.
		host.Command("click PrevPageBtn");
		string s = host.Show();
		Assert.Contains("PartsText: text \"Reiko picture 9\"", s);
		Assert.Contains("PartsText: text \"Reiko picture 10\"", s);
		Assert.DoesNotContain("AlbumParts3", s);
		// the first page's pictures load over frames, and a page press meanwhile is ignored
		EngineHost.Click("NextPageBtn");
		EngineHost.Click("NextPageBtn");
		host.Command("wait 1");
		// The first Next wraps from the last page back to the first. The second Next comes while
		// that page loads and is dropped, so after a second the first page is what shows.
		Assert.Contains("image Album/album/album_01", host.Show());
	}
}
