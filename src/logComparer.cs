using System.Collections.Generic;

/// <summary>
/// Orders logbook entries best score first.
/// </summary>
public class logComparer : IComparer<LogbookItem> {
	public int Compare(LogbookItem a, LogbookItem b) {
		return b.score.CompareTo(a.score);
	}
}
