using UnityEngine;

// Simple demonstration of using .blend animation file.
[System.Serializable]
public class bi : MonoBehaviour
{
    public AnimationClip anim;
    public float animSpeed = 0.2f;
    // Immediately begin playing the anim
    void BlowDam()
    {
        // The speed is set before playing so the collapse runs at animSpeed, 0.2 by default, five
        // times slower than recorded.
        animation[anim.name].speed = animSpeed;
        animation.Play(anim.name);
    }
}
