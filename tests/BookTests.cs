/*
 * Drives the booted game through scripted runs of Play.Run and single Player.Frames steps, then
 * checks the desk's books by the objects' positions, their animation and sound state, the books'
 * page fields, the screen texts and the opened URLs. Every test boots with Play.Boot first and
 * ends by asserting that no error was logged.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The desk's books: the briefing, the help book and the manual.
public class BookTests
{
	static readonly string[] Clips = { "open", "flip", "close", "moveBack", "stack", "lift", "separate", "fanout", "toOneSide" };

	static Vector3 Pos(string name) { return GameObject.Find(name).transform.position; }
	static string Shown() { return string.Join("\n", Player.ScreenTexts()); }
	static FocusHelpBook2 HelpBook() { return GameObject.Find("HelpBook").GetComponent<FocusHelpBook2>(); }

	[Fact]
	public void TouchingTheMapPlaysTheBriefingThroughItsClipEvents()
	{
		Play.Boot();
		Play.Run("wait 12", "touch Map");
		var seen = new HashSet<string>();
		var home = Pos("MohnePhoto1");
		// There are 130 / 0.02 = 6500 single frames, so each clip's enabled state and the sound
		// are sampled on every frame rather than only at the end.
		for (int f = 0; f < 130 / 0.02f; f++)
		{
			Player.Frames(1);
			foreach (var name in new[] { "Map", "Papers", "Folders", "MohneFolder", "EderFolder", "SorpeFolder" })
			{
				var a = GameObject.Find(name).animation;
				// The null check skips clips an object lacks. A negative speed adds " back", so a
				// clip played in reverse (for example "Papers moveBack back") is recorded apart
				// from its forward run.
				foreach (var c in Clips) if (a[c] != null && a[c].enabled) seen.Add(name + " " + c + (a[c].speed < 0 ? " back" : ""));
			}
			if (GameObject.Find("Map").audio.isPlaying) seen.Add("briefing sound");
			// This records whether SorpePhoto4 came within 1 unit of SorpeLoc on any frame, even
			// if it later moved away.
			if (Vector3.Distance(Pos("SorpePhoto4"), Pos("SorpeLoc")) < 1) seen.Add("photo on the map");
		}
		// The set shows only that each step happened at least once, not the order of the steps.
		foreach (var step in new[] { "briefing sound", "photo on the map", "Map open", "Map flip", "Map close", "Papers moveBack", "Papers moveBack back",
			"Folders toOneSide", "Folders lift", "Folders separate", "Folders fanout", "Folders stack", "MohneFolder open", "MohneFolder open back", "SorpeFolder open back" })
			Assert.Contains(step, seen);
		Assert.False(GameObject.Find("Map").audio.isPlaying);
		Assert.False(FocusMap.mapOpen);
		// After the briefing, MohnePhoto1 must be back within 0.01 of where it stood before the
		// map was touched.
		Assert.True(Vector3.Distance(home, Pos("MohnePhoto1")) < 0.01f);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void GoingBackToTheDeskMidBriefingStopsItAndFilesThePhotos()
	{
		Play.Boot();
		Play.Run("wait 12", "touch Map", "wait 16");
		var photo = GameObject.Find("MohnePhoto1");
		Assert.True(Vector3.Distance(photo.transform.position, Pos("MohneLoc")) < 1);
		Play.Run("button mouse1", "wait 1");
		Assert.False(GameObject.Find("Map").audio.isPlaying);
		Assert.False(GameObject.Find("BriefingAnim").animation.isPlaying);
		Play.Run("wait 8");
		Assert.False(FocusMap.mapOpen);
		Assert.False(photo.renderer.enabled);
		Assert.True(Vector3.Distance(photo.transform.position, Pos("MohneFolder")) < 1);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void GoingBackWhileAPhotoWaitsLeavesThePhotosFiledAndTheMapsTargetsWhereTheyWere()
	{
		foreach (var seconds in new[] { "2", "5", "8" }) // in the first photo's wait, early and late, and after it flew
		{
			Play.Boot();
			Play.Run("wait 12");
			// The target is read before the map is touched, so the check below compares it with
			// its place before the briefing.
			var target = Pos("MohneLoc");
			Play.Run("touch Map", "wait " + seconds, "button mouse1", "wait 20");
			Assert.All(Object.FindObjectsOfType(typeof(FlyPhotosIn)), p => Assert.False(((FlyPhotosIn)p).renderer.enabled, p.name));
			Assert.True(Vector3.Distance(target, Pos("MohneLoc")) < 0.01f);
			Assert.Empty(Player.Errors);
		}
	}

	[Fact]
	public void InMissionModeADamsFolderOpensOnItsPhotos()
	{
		Play.Boot();
		Play.Run("wait 12");
		var eder = GameObject.Find("EderFolder").GetComponent<FocusPhotos>();
		// Appending the folder's own transform gives target1 one more entry than there are photos.
		// The empty Errors list at the end shows that the surplus entry is tolerated.
		eder.target1 = eder.target1.Append(GameObject.Find("EderFolder").transform).ToArray(); // a target more than photos
		Play.Run("touch MapGroup", "wait 2", "touch EderFolder", "wait 3", "touch EderFolder", "wait 3");
		Assert.True(FocusPhotos.displayPhotoMode);
		Assert.Equal(cameraFocusIs.photo, CameraFocus.currentCameraFocus);
		for (int i = 1; i <= 4; i++) Assert.True(Vector3.Distance(Pos("EderView" + i), Pos("EderPhoto" + i)) < 0.01f);
		// The other dam's photo must still be within 1 unit of MohneFolder: opening Eder leaves
		// Mohne's photos filed.
		Assert.True(Vector3.Distance(Pos("MohneFolder"), Pos("MohnePhoto1")) < 1);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheHelpBookShowsItsPagesAndTheManualOpensItsAddressOnlyFromItsLastPage()
	{
		Play.Boot();
		Play.Run("wait 12", "touch HelpBook", "wait 3", "touch HelpNext", "wait 2");
		Assert.Contains("CONTENTS", Shown());
		Play.Run("touch HelpLink4", "wait 2");
		Assert.Contains("BRIEFING", Shown());

		Play.Run("button mouse1", "wait 3", "touch ManualBook", "wait 3", "touch ManualBack", "wait 1");
		var manual = GameObject.Find("ManualBook").GetComponent<FocusLordeliaDBManual>();
		// ManualBack on the first page leaves the page at 0.
		Assert.Equal(0, manual.currentPage);
		for (int i = 0; i < 5; i++) Play.Run("touch ManualNext", "wait 1");
		Assert.Equal(5, manual.currentPage);
		// Page index 5 shows the text "manual page 6", so the shown number is the index plus one.
		Assert.Contains("ManualPageR: manual page 6", Player.ScreenTexts());
		Assert.Empty(Player.OpenedURLs);
		Play.Run("touch ManualNext", "wait 1");
		// A sixth ManualNext opens one URL instead of turning: the page stays 5, which is why
		// ManualBack then gives 4.
		Assert.Single(Player.OpenedURLs);
		Play.Run("touch ManualBack", "wait 1");
		Assert.Equal(4, manual.currentPage);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheManualOpenedAgainStartsOnItsFirstPageAndTurnsOnFromThere()
	{
		Play.Boot();
		Play.Run("wait 12", "touch ManualBook", "wait 3", "touch ManualNext", "wait 1", "touch ManualNext", "wait 1",
			"button mouse1", "wait 3", "touch ManualBook", "wait 3", "touch ManualNext", "wait 1");
		// Under the index-plus-one numbering, "manual page 2" means index 1. After reopening, one
		// turn starts from 0, not from the page the manual was closed on.
		Assert.Contains("ManualPageR: manual page 2", Player.ScreenTexts());
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void HelpSectionsAreWrappedAtTheLineLengthTwoToASpread()
	{
		// "ab cd ef" at length 5 breaks after "ab cd" and ends with a newline. "abcdefg" is cut at
		// five characters. Text that fits on one line ("ab") comes back unchanged, with no
		// newline.
		Assert.Equal("ab cd\nef\n", WrapText.Wrap("ab cd ef", 5));
		Assert.Equal("abcde\nfg\n", WrapText.Wrap("abcdefg", 5));
		Assert.Equal("ab", WrapText.Wrap("ab", 5));

		Play.Boot();
		Play.Run("wait 12", "touch HelpBook", "wait 3");
		var book = HelpBook();
		// Two sections fit on a spread, plus one page, so for example 9 sections give 9 / 2 + 1 =
		// 5 pages.
		Assert.Equal(book.helpTextArray.Length / 2 + 1, book.maxPages);
		for (int p = 1; p < book.maxPages; p++)
		{
			Play.Run("touch HelpNext", "wait 1.5");
			Assert.Equal(p, book.currentPage);
			string left = book.GUITextToUseL.guiText.text;
			Assert.All(left.Split('\n'), l => Assert.True(l.Length <= book.textLineLen, l));
			// Page p's left side begins with section 2p, up to its first carriage return.
			Assert.StartsWith(book.helpTextArray[2 * p].Split('\r')[0], left);
		}
		// The last spread has one section: its right side is blank, and there is no page after it.
		Assert.Equal("", book.GUITextToUseR.guiText.text);
		// After the loop the book is on page maxPages - 1. An extra HelpNext there does not
		// advance, so one HelpBack lands on maxPages - 2.
		Play.Run("touch HelpNext", "wait 1.5", "touch HelpBack", "wait 1.5");
		Assert.Equal(book.maxPages - 2, book.currentPage);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ContentsLinksReachOddAndEvenPagesAndTheBookmarkComesBackFromEitherAndAfterReopening()
	{
		Play.Boot();
		Play.Run("wait 12", "touch HelpBook", "wait 3", "touch HelpNext", "wait 2");
		var book = HelpBook();
		// The pages 5, 2 and 7 reach both odd and even pages. Each time, the bookmark appears and
		// touching it returns to page 1 and hides it again.
		foreach (int page in new[] { 5, 2, 7 })
		{
			Play.Run("touch HelpLink" + page, "wait 2.5");
			Assert.Equal(page, book.currentPage);
			Assert.True(book.BookmarkObj.active);
			Play.Run("touch Bookmark", "wait 2.5");
			Assert.Equal(1, book.currentPage);
			Assert.False(book.BookmarkObj.active);
		}
		// The book is left on page 6 and closed, then reopened; the bookmark must still lead back
		// to page 1.
		Play.Run("touch HelpLink6", "wait 2.5", "button mouse1", "wait 3", "touch HelpBook", "wait 4", "touch Bookmark", "wait 2.5");
		Assert.Equal(1, book.currentPage);
		Assert.Empty(Player.Errors);
	}
}
