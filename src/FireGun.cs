/*
 * Holds inspector settings for aircraft gunfire: transforms, sound clip, fire rate, bullet speed
 * and volume.
 */
using UnityEngine;

[System.Serializable]
public class FireGun : MonoBehaviour {

	public Transform Spitfire;
	public Transform Bullet;
	public AudioClip theClip;
	public float fireRate = 0.1f;
	public float bulletSpeed = 200;
	
	public float Volume = 0.3f;
	
	private float nextFire ; 

	public void Main () {

	}

}
