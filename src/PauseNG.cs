/*
 * Hit sends GamePaused upward only while running; Pausing blocks it until StartFlying,
 * StartFlashingMenuButton or Resuming's 1.5-second wait re-enables it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PauseNG : MonoBehaviour
{
	private bool running = true;

	public void StartFlying()
	 {
		running = true;
	 }

	public void Hit()
	 {
		if (running) SendMessageUpwards ("GamePaused", 0);
		print ("new pause ...");
	 }

	public void Pausing()
	 {
		running = false;
	 }

	public IEnumerator Resuming()
	{
		yield return new WaitForSeconds(1.5f);
		running = true;
	}

	public void StartFlashingMenuButton()
	 {
		running = true;
	 }
}
