/*
 * When selected, reports itself to its ancestors and plays the "FlashRED" clip.
 */
using UnityEngine;

[System.Serializable]
public class SelectReset : MonoBehaviour {
    public SelectReset () {

    }
    public virtual void Selected () {
        SendMessageUpwards("SelectedItem", transform);
        animation.Play("FlashRED");
    }
}
