/*
 * Forwards a Selected call upward as SelectedItem with this object's transform.
 */
using UnityEngine;

[System.Serializable]
public class Select : MonoBehaviour
{
    public virtual void Selected()
    {
        SendMessageUpwards("SelectedItem", transform);
    }
}
