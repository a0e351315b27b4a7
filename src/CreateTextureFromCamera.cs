/*
 * Each frame the left mouse button is held, copies renderTexture's pixels into the target texture.
 */
using UnityEngine;

[System.Serializable]
public class CreateTextureFromCamera : MonoBehaviour
{

    public Texture2D target;
    public RenderTexture renderTexture;

    public virtual void Update()
    {
        if (Input.GetMouseButton(0))
        {
            CreateBookPage();
        }
    }

    public virtual void CreateBookPage()
    {
        if (target)
        {
            // ReadPixels reads from the active render texture, so it must be set first, and Apply
            // uploads the copied pixels.
            RenderTexture.active = renderTexture;
            target.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
            target.Apply();
        }
    }

    public virtual void Main()
    {
    }
}
