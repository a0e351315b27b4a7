using UnityEngine;

[System.Serializable]
public class AutooffParticles : MonoBehaviour
{
    float delay;
    bool armed = false;

    // Update is called once per frame
	void Update ()
    {
        // Turn off this game object
	    if (armed && Time.time > delay)
            gameObject.SetActive(false);
	}

    void TurnOffSplashIn(float sec)
    {
        // Stores an absolute deadline; e.g. called at Time.time 10 with sec 2, the object turns
        // off after 12.
        delay = Time.time + sec;
        armed = true;
    }
}
