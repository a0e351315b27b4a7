using System.Linq;
using UnityEngine;
using Xunit;

// The desk (scene 1), played as a player plays it: touches on the desk's objects, through DesktopTouch, the
// Select and Focus scripts and DeskManager.SelectedItem to INIT.
public class DeskTests
{
	static INIT Init { get { return GameObject.Find("INIT").GetComponent<INIT>(); } }
	static string Shown(string name) { return Player.ScreenTexts().FirstOrDefault(t => t.StartsWith(name + ": ")); }

	[Fact]
	public void FirstBootShowsTheTitleThenTheDeskWithEightDefaultPilotsAndASecondBootReadsThemBack()
	{
		string prefs = Play.Boot();
		Play.Run("wait 0.5");
		Assert.Contains("TitleText: THE DAMBUSTERS", Player.ScreenTexts());
		Play.Run("wait 8");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Same(GameObject.Find("DeskGroup"), INIT.DESKobj);
		Assert.True(INIT.firstTime);
		for (int i = 0; i < 8; i++) Assert.True(Init.PlayerExists(i));
		Assert.Contains("8.  Pilot Number 8  EDIT NAME", Shown("PilotList"));
		Assert.Contains("Wg Cdr Pilot Number 1", Shown("Nameplate"));
		Assert.Empty(INIT.logbookData);
		Assert.Empty(Player.Errors);

		Play.Boot(prefs);
		Play.Run("wait 8");
		Assert.False(INIT.firstTime);
		for (int i = 0; i < 8; i++) Assert.True(Init.PlayerExists(i));
		Assert.Contains("1.  Pilot Number 1  EDIT NAME", Shown("PilotList"));
		Assert.Empty(Player.Errors);
	}
}
