using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class WrapText : MonoBehaviour
{
	/// <summary>
	/// Breaks at the last space at or before lineLength and drops that space. With no space, it
	/// cuts hard at lineLength. "ab cd ef" with 5 gives "ab cd\nef\n".
	/// </summary>
	public static string Wrap(string str, int lineLength)
	{
		if (str.Length <= lineLength)
		{
			// Short input comes back unchanged, with no trailing newline.
			return str;
		}
		UnityScript.Lang.Array array = new UnityScript.Lang.Array();
		while (true)
		{
			if (str.Length <= lineLength)
			{
				array.Add(str);
				break;
			}
			bool flag = false;
			for (int num = lineLength; num >= 0; num--)
			{
				if (str.Substring(num, 1) == " ")
				{
					array.Add(str.Substring(0, num));
					str = str.Substring(num + 1);
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				array.Add(str.Substring(0, lineLength));
				str = str.Substring(lineLength);
			}
		}
		string text = string.Empty;
		for (int i = 0; i < array.length; i++)
		{
			// Every line, the last one included, ends with a newline.
			text = RuntimeServices.op_Addition(text, RuntimeServices.op_Addition(array[i], "\n"));
		}
		return text;
	}

	/// <summary>
	/// Counts the pieces between newlines: "a\nb" gives 2, and a trailing newline adds an empty
	/// piece.
	/// </summary>
	public static int CountLines(string str)
	{
		string[] array = str.Split("\n"[0]);
		return array.get_length();
	}

	public virtual void Main()
	{
	}
}
