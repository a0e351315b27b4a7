using UnityEngine;

/// <summary>
/// One logbook entry: date, pilot, difficulty letter, dams breached, planes lost, bombs used and score.
/// ToString gives the seven fields tab-separated, as LoadLogbookFromPP splits them.
/// </summary>
[System.Serializable]
public class LogbookItem {
	public string date;
	public string pilot;
	public string difficulty;
	public int dams;
	public int planes;
	public int bombs;
	public int score;

	public LogbookItem(string date, string pilot, string difficulty, int dams, int planes, int bombs, int score) {
		this.date = date;
		this.pilot = pilot;
		this.difficulty = difficulty;
		this.dams = dams;
		this.planes = planes;
		this.bombs = bombs;
		this.score = score;
	}

	// One field as a line: a logbook page joins the entries' lines of each field into its column.
	public virtual string LogItem(int field) {
		switch (field) {
			case 0: return date + "\n";
			case 1: return pilot + "\n";
			case 2: return difficulty + "\n";
			case 3: return dams + "\n";
			case 4: return planes + "\n";
			case 5: return bombs + "\n";
			case 6: return score + "\n";
		}
		return string.Empty;
	}

	public override string ToString() {
		return date + "\t" + pilot + "\t" + difficulty + "\t" + dams + "\t" + planes + "\t" + bombs + "\t" + score;
	}
}
