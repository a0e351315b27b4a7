/*
 * When selected, reports itself to its ancestors and plays the default animation clip.
 */
using UnityEngine;

[System.Serializable]
public class SelectPush : MonoBehaviour {

    public SelectPush () {

    }
    public virtual void Selected () {
        SendMessageUpwards("SelectedItem", transform);
        animation.Play();
    }
}
