/*
 * Plays named clips on the object's Animation component to move the folders between poses. Each
 * public coroutine returns at once if its pose is already current. Otherwise it waits on Reset,
 * which plays the current clip backward to the stack pose and waits until playback stops, then
 * starts the requested clip forward. curState is shared by all of them and names the clip last
 * started.
 */
using UnityEngine;
using System.Collections;

public class AnimateFolders : MonoBehaviour {

	public float liftDelay = 5.0f;
	public float stopPlayingDelay = 6.0f;
	/// <summary>
	/// Stack is the rest pose, so Reset never plays its clip backward.
	/// </summary>
	private animState curState = animState.stack;


	public IEnumerator StackFolders() {
		if (curState == animState.stack) yield break;

		// Waiting here lets the reverse clip finish before the forward clip replaces it.
		yield return StartCoroutine(Reset());

		PlayAnimation( animState.stack, 1.0f );
	}


	public IEnumerator LiftFolders() {
		if (curState == animState.lift) yield break;

		yield return StartCoroutine(Reset());

		PlayAnimation( animState.lift, 1.0f );
	}
	

	public IEnumerator SeparateFolders() {
		if (curState == animState.separate) yield break;

		yield return StartCoroutine(Reset());

		PlayAnimation( animState.separate, 1.0f );
	}


	public IEnumerator FanoutFolders() {
		if (curState == animState.fanout) yield break;

		yield return StartCoroutine(Reset());

		PlayAnimation( animState.fanout, 1.0f );
	}
	

	public IEnumerator ToOneSideFolders() {
		if (curState == animState.toOneSide) yield break;

		yield return StartCoroutine(Reset());

		PlayAnimation( animState.toOneSide, 1.0f );
	}
	

	public IEnumerator Reset() {
		// Кинуть курсор в начало проигрывания.
		if (curState == animState.lift) PlayAnimation( animState.lift, -1.0f );
		if (curState == animState.separate) PlayAnimation( animState.separate, -1.0f );
		if (curState == animState.fanout) PlayAnimation( animState.fanout, -1.0f );
		if (curState == animState.toOneSide) PlayAnimation( animState.toOneSide, -1.0f );
		// This is set before waiting, so a call made during the reversal already sees stack.
		curState = animState.stack;

		// Подождать.
		yield return null;
		while (animation.isPlaying) yield return null;
	}


	public void PlayAnimation( animState reqState, float AnimSpeed ) {
		string stateStr = string.Empty;
		switch (reqState) {
		case animState.stack: stateStr = "stack"; break;
		case animState.lift: stateStr = "lift"; break;
		case animState.separate: stateStr = "separate"; break;
		case animState.fanout: stateStr = "fanout"; break;
		case animState.toOneSide: stateStr = "toOneSide"; break;
		default: break;
		}

		// Если ПРЯМОЙ проигрыш анимации, то ставим курсор в начало, если НАЗАД - то в конец.
		if (AnimSpeed > 0)
			animation[stateStr].time = 0.0f;
		else
			animation[stateStr].time = animation[stateStr].length;

		// Проигрывание.
		animation[stateStr].speed = AnimSpeed;
		// Speed 1 from time 0 plays forward, while speed -1 from the clip's length plays backward.
		// For example, a 2-second clip reversed runs from 2.0 down to 0.
		animation.Play(stateStr);

		curState = reqState;
	}


	public IEnumerator WaitForAnimation( Animation animation ) {
		do {
			yield return null;
		} while (animation.isPlaying);
	}
}
