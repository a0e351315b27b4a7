using UnityEngine;
using Xunit;

public class LogbookTests
{
	/// <summary>
	/// Gives more than maxInLogbook scores, checks the list is capped, best first and stored row
	/// for row, reboots on PlayerPrefs.Path to read it back, then wipes it.
	/// </summary>
	[Fact]
	public void ScoresAreStoredBestFirstCappedAndReadBackAfterARestart()
	{
		Play.Boot();
		var init = Play.Init;
		for (int i = 1; i <= INIT.maxInLogbook + 5; i++)
		{
			// Scores in a jumbled order: i = 1 gives 38, i = 2 gives 76, i = 3 gives 13.
			INIT.gameScore = (i * 37) % 101 + i;
			init.AddScoreToLogbook();
		}
		Assert.Equal(INIT.maxInLogbook, INIT.logbookData.Count);
		for (int i = 1; i < INIT.logbookData.Count; i++) Assert.True(INIT.logbookData[i - 1].score >= INIT.logbookData[i].score);
		string[] stored = PlayerPrefsX.GetStringArray("logbookText");
		Assert.Equal(INIT.logbookData[0].ToString(), stored[0]);
		// A stored row holds seven tab-separated fields.
		Assert.Equal(7, stored[0].Split('\t').Length);

		string[] before = INIT.logbookData.ConvertAll(x => x.ToString()).ToArray();
		Play.Boot(PlayerPrefs.Path);
		Assert.Equal(before, INIT.logbookData.ConvertAll(x => x.ToString()).ToArray());
		// After the reboot, highScore must equal the best logged score.
		Assert.Equal(INIT.logbookData[0].score, INIT.highScore);

		Play.Init.WipeLogbook();
		Play.Init.AddScoreToLogbook();
		Assert.Single(PlayerPrefsX.GetStringArray("logbookText"));
	}
}
