/*
 * Tints this object's renderer and shows or hides it from a difficulty value, and hides it on
 * LightsOut, BombGone or PlaneGone messages.
 */
using UnityEngine;

[System.Serializable]
public class RunwayLightDiff : MonoBehaviour
{
    public Color MinCol = new Color(0.2f, 0.4f, 1f, 0.8f);

    public Color MaxCol = new Color(0f, 0f, 0.2f, 0.5f);

    public float scaleDiff = 4f;

    public float maxVis = 0.3f;

    public bool justPractice;

    public bool notPractice;

    public virtual void SetDifficulty(float difficulty)
    {
        // Lerp clamps its factor to 0..1, so with scaleDiff 4 the colour reaches MaxCol at
        // difficulty 0.25; difficulty 0.1 gives a 40% blend.
        var dif = Color.Lerp(MinCol, MaxCol, difficulty*scaleDiff);

        // At zero difficulty only notPractice lights go dark; above zero, justPractice lights keep
        // their current state and the rest hide once difficulty exceeds maxVis.
        if (difficulty == 0)
        {
            if (this.notPractice)
            {
                this.LightsOut();
            } else {
                gameObject.renderer.material.color = dif;
                gameObject.renderer.enabled = true;
            }
        }
        else if (!this.justPractice)
        {
            if (difficulty > maxVis)
            {
                this.LightsOut();
            } else {
                gameObject.renderer.material.color = dif;
                gameObject.renderer.enabled = true;
            }
        }
    }

    public virtual void LightsOut()
    {
        gameObject.renderer.enabled = false;
    }

    public virtual void BombGone()
    {
        gameObject.renderer.enabled = false;
    }

    public virtual void PlaneGone()
    {
        gameObject.renderer.enabled = false;
    }
}
