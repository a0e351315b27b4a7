/*
 * Tints this object's own renderer between `minCol` and `maxCol` by difficulty; a renderer is
 * required.
 */
using UnityEngine;

[System.Serializable]
public class SetColourByLOD : MonoBehaviour {
    public Color minCol;
    public Color maxCol;
    public SetColourByLOD () {
        minCol = new Color(0.3f, 0.3f, 0.3f);
        maxCol = new Color(0.7f, 0.7f, 0.7f);
    }

    public virtual void SetDifficulty (float lod) {
        gameObject.renderer.material.color = Color.Lerp(minCol, maxCol, lod);
    }
}
