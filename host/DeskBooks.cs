// The desk's books (part of scene 1): the briefing map with its photos, the dams' folders, the help book
// and the manual book, under the desk group. Call it after the main camera is made: the photos fly from
// two points on the camera.
using System.IO;
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] Dams = { "Mohne", "Eder", "Sorpe" };

	static void DeskBooks(Transform deskGroup)
	{
		Obj("PhotoTarget1", Camera.main.transform, 8, 0, 6);
		Obj("PhotoTarget2", Camera.main.transform, 0, 0, 4);

		// The folders group: touching it fans the folders out; each folder holds its dam's photos.
		var mapGroup = Item("MapGroup", deskGroup, -8, 0.1f, -0.5f, 5, 0.2f, 3);
		mapGroup.Add<MapGroup>();
		var focusGroup = mapGroup.Add<FocusMapgroup>();
		focusGroup.practiceTarget = Obj("PracticeTarget", mapGroup.transform).transform;
		Anim(Obj("Papers", mapGroup.transform, 0, 0.05f, 1.2f), "moveBack:1").gameObject.Add<MoveMapObj>();
		var folders = Obj("Folders", mapGroup.transform);
		Anim(folders, "stack:1", "lift:1", "separate:1", "fanout:1", "toOneSide:1");
		folders.Add<AnimateFolders>();
		var folder = new Transform[3];
		var photos = new Transform[13];
		for (int d = 0; d < 3; d++)
		{
			var f = Item(Dams[d] + "Folder", folders.transform, 1.5f * d - 1.5f, 0.2f, 0, 1.2f, 0.4f, 1.6f);
			folder[d] = f.transform;
			f.Add<Select>();
			var fp = f.Add<FocusPhotos>();
			f.Add<OpenFolder>();
			Anim(f, "open:0.5");
			Obj("photoTarget", f.transform, 0, 0.05f, 0).Add<RestorePos>();
			int n = d == 2 ? 5 : 4;
			fp.photos = new Transform[n];
			fp.target1 = new Transform[n];
			fp.photosToHide = new Transform[0];
			for (int i = 0; i < n; i++)
			{
				var p = Obj(Dams[d] + "Photo" + (i + 1), f.transform);
				p.tag = "Photo";
				p.Add<Renderer>();
				Box(p, 1, 0.05f, 1.4f);
				p.Add<FlyPhotosIn>();
				fp.photos[i] = photos[4 * d + i] = p.transform;
				fp.target1[i] = Obj(Dams[d] + "View" + (i + 1), f.transform, 2.2f * i - 3.3f, 1, 1).transform;
			}
		}
		focusGroup.mohneFolder = folder[0];
		focusGroup.ederFolder = folder[1];
		focusGroup.sorpeFolder = folder[2];

		// The map: touching it plays the briefing, whose clip's events the briefing object relays to it.
		var mapObj = Item("Map", deskGroup, -2.5f, 0.1f, -0.5f, 4, 0.1f, 2.5f);
		var map = mapObj.Add<FocusMap>();
		mapObj.Add<Map>();
		Sound(mapObj, 120);
		Anim(mapObj, "open:1", "flip:1", "close:1");
		map.mohneLoc = Obj("MohneLoc", mapObj.transform, -1.2f, 0.1f, 0).Add<RestorePos>().transform;
		map.ederLoc = Obj("EderLoc", mapObj.transform, 0, 0.1f, 0.5f).Add<RestorePos>().transform;
		map.sorpeLoc = Obj("SorpeLoc", mapObj.transform, 1.2f, 0.1f, 0).Add<RestorePos>().transform;
		map.mohneFolder = folder[0];
		map.ederFolder = folder[1];
		map.sorpeFolder = folder[2];
		map.mapGroup = mapGroup.transform;
		map.photosOnMap = photos;
		map.photosToUnhide = new Transform[0];
		map.desktop = deskGroup.Find("Desk");
		var brief = Obj("BriefingAnim", mapObj.transform);
		brief.Add<BriefingAnim>().MapObj = mapObj.transform;
		map.briefingAnimObj = brief.transform;
		var briefing = Anim(brief, "briefing:123");
		foreach (var (t, f) in new (float, string)[] { (0, "BeginMove"), (0.5f, "PlayVoiceOver"), (1, "MapOpenUp"), (2, "ShowPhotos1"),
			(33, "ShowPhotos2"), (59, "MapFlip"), (60, "ShowPhotos3"), (89, "ShowPhotos4"), (90, "FoldersLift"), (95, "FoldersSeparate"),
			(100, "FoldersFanout"), (110, "RemoveLastPhoto"), (111, "RemovePhotos"), (119, "MapCloseUp"), (120, "FoldersStack"), (122, "EndMove") })
			Event(briefing, "briefing", t, f);

		// The help book: its text asset is cut into sections, two to a spread, drawn by GUI texts into a render
		// texture and read into two page textures.
		var help = Item("HelpBook", deskGroup, 3.5f, 0.1f, -0.5f, 4.4f, 0.3f, 3);
		help.Add<Select>();
		var hb = help.Add<FocusHelpBook2>();
		Anim(help, "open:1", "close:1", "MoveHelpBookOver:1", "MoveHelpBookBack:1", "pageturnL:0.8", "pageturnR:0.8");
		hb.helpText = new TextAsset(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "HelpText.txt")));
		hb.textLineLen = 40;
		var texts = TextGroup("HelpGUI", help.transform, 11, out hb.renderTexture, out Texture2D slot0, "HelpTitle", "HelpTextL", "HelpTextR");
		hb.textureMap = new[] { slot0, new Texture2D(256, 256) { name = "HelpGUI1" } };
		hb.GUIGroup = texts.gameObject;
		hb.GUIcamera = texts.Find("GUIcamera").gameObject;
		hb.GUIbackground = texts.Find("GUIbackground").gameObject;
		hb.GUITextTITLE = texts.Find("HelpTitle").gameObject;
		hb.GUITextToUseL = texts.Find("HelpTextL").gameObject;
		hb.GUITextToUseR = texts.Find("HelpTextR").gameObject;
		(hb.textureObjectL = Obj("PictureL", texts)).Add<Renderer>();
		(hb.textureObjectR = Obj("PictureR", texts)).Add<Renderer>();
		hb.pictureArray = new Texture2D[0];
		hb.pictureAtTop = new bool[0];
		// The pages sit the camera's portrait slide (CameraFocus.panXscale) apart from the middle; touched, they slide.
		hb.leftPage = Page("HelpPageL", help.transform, -3.5f, slot0);
		hb.rightPage = Page("HelpPageR", help.transform, 3.5f, slot0);
		hb.leftPage.gameObject.Add<SlidePage>().left = true;
		hb.rightPage.gameObject.Add<SlidePage>().left = false;
		Box(hb.leftPage.gameObject, 2.2f, 0.05f, 3);
		Box(hb.rightPage.gameObject, 2.2f, 0.05f, 3);
		hb.turningPage = Page("HelpPageTurning", help.transform, 1.1f, null);
		hb.turningPage.renderer.enabled = false;
		Item("HelpBack", help.transform, -1.9f, 0.3f, -1.1f, 0.5f, 0.1f, 0.5f).Add<TurnPage>().left = true;
		Item("HelpNext", help.transform, 1.9f, 0.3f, -1.1f, 0.5f, 0.1f, 0.5f).Add<TurnPage>().left = false;
		// The contents page's links, which take touches on that page only, and the bookmark back to it.
		hb.ContentsColliderObj = Obj("Contents", help.transform);
		for (int i = 2; i <= 7; i++)
		{
			var link = Item("HelpLink" + i, hb.ContentsColliderObj.transform, -1.1f, 0.3f, 0.9f - 0.3f * (i - 2), 1.6f, 0.1f, 0.25f);
			link.tag = "Contents";
			link.collider.enabled = false;
			link.Add<ChoosePage>().gotoPage = i;
		}
		hb.BookmarkObj = Item("Bookmark", help.transform, 0, 0.3f, 1.6f, 0.3f, 0.1f, 0.4f);
		hb.BookmarkObj.tag = "Contents"; // its collider is left on; it is shown only off the contents page
		hb.BookmarkObj.Add<ChooseContentsPage>();
		hb.BookmarkObj.SetActive(false);
		hb.extraHelpTransform = Obj("HelpHints", help.transform).transform;

		// The manual: a picture a page; turning on from its last page opens the manual's address.
		var manual = Item("ManualBook", deskGroup, 9, 0.1f, -1.5f, 3.6f, 0.3f, 2.6f);
		var mb = manual.Add<FocusLordeliaDBManual>();
		Anim(manual, "LordeliaMoveToDesk:1", "LordeliaMoveUp:1", "pageturnL:0.8", "pageturnR:0.8");
		mb.textureMap = new Texture[6];
		for (int i = 0; i < mb.textureMap.Length; i++) mb.textureMap[i] = new Texture { name = "manual page " + (i + 1) };
		mb.leftPage = Page("ManualPageL", manual.transform, -0.9f, null);
		mb.rightPage = Page("ManualPageR", manual.transform, 0.9f, null);
		mb.turningPage = Page("ManualPageTurning", manual.transform, 0.9f, null);
		mb.turningPage.renderer.enabled = false;
		Item("ManualBack", manual.transform, -1.6f, 0.3f, -1, 0.5f, 0.1f, 0.5f).Add<TurnPage>().left = false;
		Item("ManualNext", manual.transform, 1.6f, 0.3f, -1, 0.5f, 0.1f, 0.5f).Add<TurnPage>().left = true;
	}
}
