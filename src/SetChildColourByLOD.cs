/*
 * Tints every renderer on this object and its descendants with a grey between `minCol` and
 * `maxCol`, chosen by difficulty.
 */
using UnityEngine;

[System.Serializable]
public class SetChildColourByLOD : MonoBehaviour {
    public Color minCol;
    public Color maxCol;
    public SetChildColourByLOD () {
        minCol = new Color(0.3f, 0.3f, 0.3f);
        maxCol = new Color(0.7f, 0.7f, 0.7f);
    }

    public virtual void SetDifficulty (float lod) {
        // The result includes this object's own transform, so its renderer is tinted as well.
        Component[] children = gameObject.GetComponentsInChildren(typeof(Transform));
        foreach (Transform child in children) {
            // Color.Lerp clamps `lod`; for example, 0.5 gives grey 0.5 with the default colours.
            if(child.renderer) child.renderer.material.color = Color.Lerp(minCol, maxCol, lod);
        }
    }
}
