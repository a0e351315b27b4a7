/*
 * Enables this object's GUIText one second after the RunningMission coroutine starts; objects
 * without a GUIText are left alone.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RunningMissionMessage1 : MonoBehaviour
{
    public virtual IEnumerator RunningMission()
    {
        if (gameObject.GetComponent(typeof(GUIText)))
        {
        	yield return new WaitForSeconds(1);
            (gameObject.GetComponent(typeof(GUIText)) as GUIText).enabled = true;
        }
    }
}
