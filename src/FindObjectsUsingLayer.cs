/*
 * Collects every active GameObject on a given layer by scanning all objects in the scene; Start
 * only waits five seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class FindObjectsUsingLayer : MonoBehaviour {

	public IEnumerator Start () {
		yield return new WaitForSeconds (5);
	}
	
	public GameObject[] FindGameObjectsWithLayer (int layer ){

    	var goArray = FindObjectsOfType(typeof(GameObject)) as GameObject[];
    	var goList = new List<GameObject>();
    	for (var i = 0; i < goArray.Length; i++) {
       
            if (goArray[i].layer == layer) {
                goList.Add(goArray[i]);
            }
        }

    // Returns null rather than an empty array when nothing matches, so callers must check for
    // null.
    if (goList.Count == 0) {
        return null;
    }

    return goList.ToArray();
    }

}
