/*
 * Sets the attached light's intensity from the difficulty level: 0.6 at level 0 and 0.4 at level
 * 1.
 */
using UnityEngine;

[System.Serializable]
public class SetBrightnessByLOD : MonoBehaviour {
    public float lightAtMinDiff;
    public float lightAtMaxDiff;
    public SetBrightnessByLOD () {
        lightAtMinDiff = 0.6f;
        lightAtMaxDiff = 0.4f;
    }

    public virtual void SetDifficulty (float lod) {
        // Mathf.Lerp clamps `lod` to 0 to 1; for example, 0.5 gives 0.5.
        light.intensity = Mathf.Lerp(lightAtMinDiff, lightAtMaxDiff, lod);
    }
}
