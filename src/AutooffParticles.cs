using UnityEngine;

[System.Serializable]
public class AutooffParticles : MonoBehaviour
{
    float turnOffTime;
    bool armed = false;

    // Update is called once per frame
	void Update ()
    {
        // Turn off this game object
	    if (armed && Time.time > turnOffTime)
            gameObject.SetActive(false);
	}

    void TurnOffSplashIn(float sec)
    {
        // Stores an absolute deadline; e.g. called at Time.time 10 with sec 2, the object turns
        // off after 12.
        turnOffTime = Time.time + sec;
        armed = true;
    }
}
