/*
 * Wrap splits text into lines of at most lineLength characters. It breaks at the last space found
 * at or before lineLength and drops that space, or cuts hard when there is none, and ends each
 * line with "\n". For example, Wrap("ab cd", 3) gives "ab\ncd\n", and CountLines counts three
 * pieces because of the trailing newline.
 */
using System;
using UnityEngine;

[Serializable]
public class WrapText : MonoBehaviour
{
	public static string Wrap(string str, int lineLength)
	{
		if (str.Length <= lineLength)
		{
			// Text that already fits is returned as is, with no trailing newline.
			return str;
		}
		UnityScript.Lang.Array lines = new UnityScript.Lang.Array();
		while (true)
		{
			if (str.Length <= lineLength)
			{
				lines.Add(str);
				break;
			}
			bool foundSpace = false;
			for (int index = lineLength; index >= 0; index--)
			{
				if (str.Substring(index, 1) == " ")
				{
					lines.Add(str.Substring(0, index));
					str = str.Substring(index + 1);
					foundSpace = true;
					break;
				}
			}
			if (!foundSpace)
			{
				lines.Add(str.Substring(0, lineLength));
				str = str.Substring(lineLength);
			}
		}
		string wrapped = string.Empty;
		for (int i = 0; i < lines.length; i++)
		{
			wrapped = wrapped + (lines[i] + "\n");
		}
		return wrapped;
	}

	public static int CountLines(string str)
	{
		string[] lines = str.Split("\n"[0]);
		return lines.Length;
	}

	public virtual void Main()
	{
	}
}
