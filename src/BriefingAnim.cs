/*
 * Forwards briefing steps to MapObj and controls this object's Animation. Each forwarding method
 * sends one fixed message to MapObj, mostly under its own name. The ShowPhotos and Remove methods
 * instead send FlyPhotosIn, FlyPhotosIn1 to FlyPhotosIn4, FlyPhotosOut and FlyLastPhotoOut. These
 * SendMessage calls pass no options, so Unity logs an error whenever MapObj has no receiver for a
 * message.
 */
using System;
using UnityEngine;

[Serializable]
public class BriefingAnim : MonoBehaviour
{
	public Transform MapObj;

	public void BeginMove()
	{
		this.MapObj.SendMessage("BeginMove");
	}

	public void PlayVoiceOver()
	{
		this.MapObj.SendMessage("PlayVoiceOver");
	}

	public void FoldersToOneSide()
	{
		this.MapObj.SendMessage("FoldersToOneSide");
	}

	public void MapOpenUp()
	{
		this.MapObj.SendMessage("MapOpenUp");
	}

	public void MapFlip()
	{
		this.MapObj.SendMessage("MapFlip");
	}

	public void MapCloseUp()
	{
		this.MapObj.SendMessage("MapCloseUp");
	}

	public void FoldersSeparate()
	{
		this.MapObj.SendMessage("FoldersSeparate");
	}

	public void FoldersLift()
	{
		this.MapObj.SendMessage("FoldersLift");
	}

	public void FoldersFanout()
	{
		this.MapObj.SendMessage("FoldersFanout");
	}

	public void FoldersStack()
	{
		this.MapObj.SendMessage("FoldersStack");
	}

	public void ShowPhotos()
	{
		this.MapObj.SendMessage("FlyPhotosIn");
	}

	public void ShowPhotos1()
	{
		this.MapObj.SendMessage("FlyPhotosIn1");
	}

	public void ShowPhotos2()
	{
		this.MapObj.SendMessage("FlyPhotosIn2");
	}

	public void ShowPhotos3()
	{
		this.MapObj.SendMessage("FlyPhotosIn3");
	}

	public void ShowPhotos4()
	{
		this.MapObj.SendMessage("FlyPhotosIn4");
	}

	public void RemovePhotos()
	{
		this.MapObj.SendMessage("FlyPhotosOut");
	}

	public void RemoveLastPhoto()
	{
		this.MapObj.SendMessage("FlyLastPhotoOut");
	}

	public void EndMove()
	{
		this.MapObj.SendMessage("EndMove");
	}

	public void Abort()
	{
		base.animation.Stop();
	}

	public void PlayBriefing()
	{
		base.animation.Play();
	}

	/// <summary>
	/// The guards make repeated calls harmless: Pause stops only a playing animation, and Resume
	/// starts only a stopped one.
	/// </summary>
	public void Pause()
	{
		if (base.animation.isPlaying)
		{
			base.animation.Stop();
		}
	}

	public void Resume()
	{
		if (!base.animation.isPlaying)
		{
			base.animation.Play();
		}
	}

	public void Main()
	{
		
	}
}
