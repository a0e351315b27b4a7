/*
 * Renders a padded rank-and-name string through a GUI group, copies the render texture into
 * textureMap at frame end, and sets textureMap as the first material's main texture; the new
 * pixels appear only after that end-of-frame copy runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PilotsNameplate : MonoBehaviour
{
	public Texture2D textureMap;
	public RenderTexture renderTexture;
	
	public GameObject GUIGroup;
	public GameObject GUITextToUse;
	public GameObject GUIbackground;
	public GameObject GUIcamera;
	
	public string tempText = string.Empty;
	
	Material[] mats;
	
	public void Start()
	{
	}
	
	public void CreatePilotsName()
	 {
		StartCoroutine(CreatePage());
		SetTexture(transform);
	 }
	
	public IEnumerator CreatePage()
	 {
		tempText = Centre("Wg Cdr " + INIT.pilotsName, 30);
		GUIGroup.SetActiveRecursively(true);
		GUITextToUse.SendMessage("RenderText", tempText);
		// Waiting for the end of the frame lets the text render before its pixels are read back.
		yield return new WaitForEndOfFrame();
		
		RenderTexture.active = renderTexture;
		textureMap.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
		textureMap.Apply();
		
		GUIGroup.SetActiveRecursively(false);
	 }	
	 
	 public string Centre(string s, int maxL)
	{
		if (s.Length >= maxL || s == string.Empty) return s;
		string tempStr = "                                       ";
		// For a 10-character string and maxL 30, this adds (30-10)/2 = 10 leading spaces, and the
		// trailing padding is then cut at 30; strings of maxL characters or more come back
		// unchanged.
		s = tempStr.Substring(0, Mathf.Max(0, (maxL - s.Length)/2)) + s + tempStr;        // Pad with spaces first;
		return s.Substring(0, maxL);
	}

	public void SetTexture(Transform trans)
	 {
			mats = trans.renderer.materials;
		
			mats[0].mainTexture = textureMap;
		
	 }
}
