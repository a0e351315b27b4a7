/*
 * When selected, reports itself and then asks its ancestors to run openResetMenu, a handler that
 * SelectPilotlist defines.
 */
using UnityEngine;

[System.Serializable]
public class SelectResetMenu : MonoBehaviour {
    public SelectResetMenu () {

    }

    public virtual void Selected () {
        SendMessageUpwards("SelectedItem", transform);
        SendMessageUpwards("openResetMenu");
    }
}
