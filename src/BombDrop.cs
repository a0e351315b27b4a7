/*
 * Drops the bomb once a shared switch is on and the player asks for it. Update watches for a touch
 * on a GUI button on iPhone or Android, or Fire1 elsewhere. Given the bomb, joint and fake bomb,
 * it turns the target object, frees the bomb from its holder, shows it in place of the fake, and
 * sends BombsAway up the hierarchy.
 */
using UnityEngine;
[System.Serializable]
public class BombDrop : MonoBehaviour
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
   bool bombsAway = false;
   FixedJoint myJoint;
    Touch touch;
    public GUITexture theButton;

	public void Awake () {
		// Adding 360 keeps the yaw sum positive before the modulo; with the default 320 and a yaw
		// of 100, (100 + 680) % 360 gives 60.
		bombAngleOffset +=360;
		bombTriggerON= false;
		bombRelease=false;
		bombsAway = false;
		if(bombHolder && bombHolder.GetComponent(typeof(FixedJoint))) myJoint = (FixedJoint)bombHolder.GetComponent(typeof(FixedJoint));
	}

   public void Start()
   {
      bomb.renderer.enabled = false;
      bombFake.renderer.enabled = true;
		bombTriggerON=false;
		bombRelease=false;
		bombsAway=false;
   }

    public void Update()
    {
        if (!bombsAway && bombTriggerON)
        { // flipSwitch is flipped
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                if (Input.touchCount > 0)
                {
                    // With two fingers down, the second touch is the one tested against the
                    // button.
                    if (Input.touchCount == 2)
                        touch = Input.GetTouch(1);
                    else
                        touch = Input.GetTouch(0);
                    if (touch.phase == TouchPhase.Began)
                    {
                        Vector3 pos = touch.position;
                        if (theButton.HitTest(pos))
                        {
                            bombRelease = true;
                        }
                    }

                }
            }
            else if (Input.GetAxis("Fire1") != 0) bombRelease = true;
            // bombRelease is static and can also be set by DropBomb, so a request made before the
            // switch is on takes effect on the first frame after it; bombsAway stops a second
            // drop.
            if (bombRelease && bomb && myJoint && bombFake)
            { // drop bomb
                if (bombTargetRotObj)
                {
                    Vector3 angle = bombTargetRotObj.transform.eulerAngles;
                    angle.y = (transform.eulerAngles.y + bombAngleOffset) % 360;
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
    }

	public void ActivateBombSwitch () {
		bombTriggerON=true;
	}
	
	public void DropBomb () {
		bombRelease=true;
	}
}
