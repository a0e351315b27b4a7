/*
 * At start, reads the difficulty from INIT.LODiff and slides the third material's texture
 * horizontally to match: 0 for Practice, then 0.1 steps from Easy 0.1 to Extreme 0.4, each plus
 * tweek.
 */
using UnityEngine;

[System.Serializable]
public class ChangeTicks : MonoBehaviour
{

    public Material[] mats;
    public float tweek = 0.02f;
    public LODis lod;

    public virtual void Start()
    {
        lod = INIT.LODiff;
        if (lod == LODis.Practice)
        {
            PracticeMode();
            return;
        }

        MissionMode(lod);
    }

    public virtual void PracticeMode()
    {
        SetTick(0.0f);
    }

    public virtual void MissionMode(LODis lod)
    {
        // Values other than the four listed leave the texture offset untouched.
        switch (lod)
        {
            case LODis.Easy:
                SetTick(0.1f);
                break;

            case LODis.Medium:
                SetTick(0.2f);
                break;

            case LODis.Hard:
                SetTick(0.3f);
                break;

            case LODis.Extreme:
                SetTick(0.4f);
                break;
        }
    }

    public virtual void SetTick(float offset)
    {
        mats = renderer.materials;
        Vector2 textureOffset = mats[2].mainTextureOffset;
        // With the default tweek, Hard gives 0.3 + 0.02 = 0.32; the renderer needs at least three
        // materials.
        textureOffset.x = offset + tweek;
        mats[2].mainTextureOffset = textureOffset;
    }

    public virtual void Main()
    {
    }
}
