/*
 * Start fills a table that maps lower-case letters and digits to dot-and-underscore patterns, and
 * it must run before TransmitMorse. TransmitMorse walks a string and runs SendMorse as a nested
 * coroutine for each known character, waiting for it to finish. SendMorse then steps through one
 * pattern, playing either the dit or the dah object's AudioSource for each symbol.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Plays Morse: a dit or dah sound for each symbol, with the delays for dits, dahs and gaps, looked
/// up in charCodes.
/// </summary>
public class Morsecode : MonoBehaviour
{
	public GameObject ditObj;
	public GameObject dahObj;
	public float wordBreakTime = 0.24f;
	public float letterPause = 0.01f;
	public float ditLen = 0.08f;
	public float dahLen = 0.16f;

	private float startDelay = 9;
	/// <summary>
	/// Keys are one-character strings, so lookups must use strings built from characters rather
	/// than chars.
	/// </summary>
	private Hashtable charCodes = new Hashtable();

	/// <summary>
	/// Hashtable.Add throws on a duplicate key, so Start can fill the table only once per instance.
	/// Every pattern ends in a space.
	/// </summary>
	public void Start ()
	{
	  charCodes.Add("a", "._ ");
	  charCodes.Add("b", "_... ");
	  charCodes.Add("c", "_._. ");
	  charCodes.Add("d", "_.. ");
	  charCodes.Add("e", ". ");
	  charCodes.Add("f", ".._. ");
	  charCodes.Add("g", "__. ");
	  charCodes.Add("h", ".... ");
	  charCodes.Add("i", ".. ");
	  charCodes.Add("j", ".___ ");
	  charCodes.Add("k", "_._ ");
	  charCodes.Add("l", "._.. ");
	  charCodes.Add("m", "__ ");
	  charCodes.Add("n", "_. ");
	  charCodes.Add("o", "___ ");
	  charCodes.Add("p", ".__. ");
	  charCodes.Add("q", "__._ ");
	  charCodes.Add("r", "._. ");
	  charCodes.Add("s", "... ");
	  charCodes.Add("t", "_ ");
	  charCodes.Add("u", ".._ ");
	  charCodes.Add("v", "..._ ");
	  charCodes.Add("w", ".__ ");
	  charCodes.Add("x", "_.._ ");
	  charCodes.Add("y", "_.__ ");
	  charCodes.Add("z", "__.. ");
	  charCodes.Add("1", ".____ ");
	  charCodes.Add("2", "..___ ");
	  charCodes.Add("3", "...__ ");
	  charCodes.Add("4", "...._ ");
	  charCodes.Add("5", "..... ");
	  charCodes.Add("6", "_.... ");
	  charCodes.Add("7", "__... ");
	  charCodes.Add("8", "___.. ");
	  charCodes.Add("9", "____. ");
	  charCodes.Add("0", "_____ ");
	}
	
	public IEnumerator TransmitMorse(string str)
	{
	  // Lower-casing lets capitals match the keys. Any character without a key, such as a space or
	  // punctuation, becomes a wordBreakTime pause instead of a sound.
	  str = str.ToLower();
	  for(int i = 0; i < str.Length; i++)
	  {
	  	string c = str[i].ToString();
	  	if(charCodes.ContainsKey(c)){ 
		  // The table stores values as object, so the cast recovers the pattern string.
		  yield return StartCoroutine(SendMorse(charCodes[c] as string));
		  yield return new WaitForSeconds(letterPause);
	  	}else{
	  	yield return new WaitForSeconds(wordBreakTime);
	  	}
	  }
    // The final startDelay of 9 seconds means a caller yielding on this coroutine resumes only
    // after it.
    yield return new WaitForSeconds(startDelay);
  }
	
	public IEnumerator SendMorse(string c)
	{
		int count = 0;
		// A space waits dahLen only when it is not the last symbol. Every table pattern ends in a
		// space, so with the default lengths "._ " costs 0.08+0.01+0.16+0.01 = 0.26 seconds and
		// its trailing space adds nothing.
		foreach(char x in c.ToCharArray())
		{
			count++;
			if ( x == '_' )
			{
			    dahObj.audio.Play();
			    yield return new WaitForSeconds(dahLen);
			    yield return new WaitForSeconds(letterPause);
			}
			else if ( x == '.' )
			{
			    ditObj.audio.Play();
			    yield return new WaitForSeconds(ditLen);
			    yield return new WaitForSeconds(letterPause);
			}
			else if ( x == ' ' && count < c.ToCharArray().Length)
				yield return new WaitForSeconds(dahLen);
		}
	}
}
