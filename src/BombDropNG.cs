using UnityEngine;

/// <summary>
/// Here the drop is called directly through ReleaseBomb instead of being polled; static flags are
/// cleared in Awake and Start for each new level.
/// </summary>
[System.Serializable]
public class BombDropNG : MonoBehaviour
{
	[System.NonSerialized]
	public static bool bombTriggerON=false;
	public GameObject bomb;
	public GameObject bombFake;
	public GameObject bombHolder;
	public GameObject bombTargetRotObj;
	public float bombAngleOffset = 320; // starboard bomb drops to the left
	[System.NonSerialized]
	public static bool bombRelease=false;
	private bool bombsAway = false;
	FixedJoint myJoint;
	private Touch touch;
	public GUITexture theButton;
	
	public void Awake () {
		bombAngleOffset +=360;
		BombDropNG.bombTriggerON= false;
		BombDropNG.bombRelease=false;
		bombsAway = false;
		if(bombHolder && bombHolder.GetComponent(typeof(FixedJoint))) myJoint = (FixedJoint)bombHolder.GetComponent(typeof(FixedJoint));
	}
	
	public void Start()
	{
		bomb.renderer.enabled = false;
		bombFake.renderer.enabled = true;
		BombDropNG.bombTriggerON=false;
		BombDropNG.bombRelease=false;
		bombsAway=false;
	}
	
	public void Update () {
		// fake "Gun" trigger. The actual one comes from a hit on GUITexture near the top left of the screen
		if( Application.isEditor && bombTriggerON && Input.GetAxis("Fire1")!=0) 
			ReleaseBomb();	// normal "gun" trigger
	}
	
	public void ReleaseBomb () {
		// There is no bombsAway check, but once the joint is destroyed myJoint becomes null, so a
		// second call does nothing.
		if(bomb && myJoint && bombFake)
		{ // drop bomb
			if(bombTargetRotObj) {	// rotates cloned control object under plane 45 degrees (well determined by bombAngleOffset) to the left (or right) so that bomb drops into the water off-axis. otherwise it drops to the left and behind the rotor in a useless place.
				// Same wrap as BombDrop: the 360 added in Awake keeps the sum positive before the
				// modulo.
				Vector3 angle = bombTargetRotObj.transform.eulerAngles ;
				angle.y = (transform.eulerAngles.y+bombAngleOffset) % 360;
				bombTargetRotObj.transform.eulerAngles = angle;
				
			}
			Destroy(myJoint);
			DestroyObject(bombFake);
			bomb.renderer.enabled = true;
			bombsAway = true;
			bomb.rigidbody.mass = 1;
			SendMessageUpwards("BombsAway",Time.time,SendMessageOptions.DontRequireReceiver);
			audio.Stop(); // white noise sound
		}
	}
	
	public void ActivateBombSwitch () {
		bombTriggerON=true;
	}
	
	public void DropBomb () {
		bombRelease=true;
	}
}
