using UnityEngine;
using System.Collections;

[System.Serializable]
public class BarrageBalloon : MonoBehaviour
{
    public Transform massiveExplosion;
    public bool intact = true;
    public Transform cable;

    void Start()
    {
        // Assumes the balloon has a parent with a child named "balloonCable"; without one, cable
        // is null and Explode throws when destroying it.
        cable = transform.parent.FindChild("balloonCable");
    }

    void Update()
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        // Explode the balloon
        if (collision.collider.tag == "Player")
            StartCoroutine(Explode());
    }

    IEnumerator Explode()
    {
        // intact is cleared before the wait, so repeated hits during the delay start no second
        // explosion.
        if (intact)
        {
            intact = false;
            // some delay
            yield return new WaitForSeconds(1);
            // Create big explosion
            Transform expl = (Transform)Instantiate(massiveExplosion, transform.position, Quaternion.identity);
            int lay = expl.gameObject.layer;

            // Give it some time to load up
            yield return null;
            // Put the children of the Massive explosion Pefab in the same layer too (children are not in the root!) 
            // If the child layer is layer 0 (default), then the crosshairdistance will jump to that distance every time it hits the particle effect...
            foreach (Transform child in expl)
            {
                child.gameObject.layer = lay;
            }
            // The cable is destroyed with the balloon, since it hangs from the parent and would
            // otherwise be left behind.
            Destroy(cable.gameObject);
            Destroy(gameObject);
        }
    }
}
