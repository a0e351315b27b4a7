using UnityEngine;

[System.Serializable]
public class AutodestructParticles : MonoBehaviour
{
    // Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Destroy this gameobject if the particle system has ceased to exist
        if (!particleSystem.IsAlive())
            Destroy(gameObject);
	}
}
