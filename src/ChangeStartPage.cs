/*
 * Switches a start page between a saved-game look and an unsaved look by sliding the second
 * material's texture horizontally and showing or hiding RunSavedObj. PracticeMode always picks the
 * unsaved look, while MissionMode picks by INIT.savedGame.
 */
using UnityEngine;

[System.Serializable]
public class ChangeStartPage : MonoBehaviour
{

    public GameObject RunSavedObj;

    public Material[] mats;

    public virtual void Start()
    {
    }

    public virtual void AGameIsSaved(bool isSaved)
    {
        // renderer.materials gives this renderer's own material instances, and it needs at least
        // two or mats[1] throws.
        mats = renderer.materials;

        if (mats[1] != null)
        {
            if (isSaved)
            {
                if (RunSavedObj != null)
                {
                    RunSavedObj.active = true;
                }
                // position accordingly
                Vector2 offset = mats[1].mainTextureOffset;
                offset.x = 0.0f;
                mats[1].mainTextureOffset = offset;
            }
            else
            {
                if (RunSavedObj != null)
                {
                    RunSavedObj.active = false;
                }
                // position accordingly
                Vector2 offset = mats[1].mainTextureOffset;
                offset.x = 0.5f;
                mats[1].mainTextureOffset = offset;
            }
        }
    }

    public virtual void PracticeMode()
    {
        AGameIsSaved(false);
    }

    public virtual void MissionMode()
    {
        if(INIT.savedGame)
            AGameIsSaved(true);
        else
            AGameIsSaved(false);
    }

    public virtual void Main()
    {
    }
}
