using UnityEngine;

[System.Serializable]
public class BackButton : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
    {
	}
	
    // deactivate the button
    void DesktopLevel()
    {
        // Desktop and portrait both hide the button; only leaving portrait shows it again.
        DeactivateTheBackButton();
    }

    // deactivate the button
    void EnterPortrait()
    {
        DeactivateTheBackButton();
    }

    // activate the button
    void LeavePortrait()
    {
        ActivateTheBackButton();
    }

    // Deactivate all coming game objects 
    // ... turns off the whole group
    void DeactivateTheBackButton()
    {
        // turn on or off all trare objects    
        // don't use a GetChild function because I couldn't get to work
        foreach(Transform child in transform)
        {
            child.gameObject.SetActive(false); 
        }
    }

    // Activate all coming game objects 
    // ... turns on the whole group
    void ActivateTheBackButton()
    {
        // turn on or off all trare objects    
        // don't use a GetChild function because I couldn't get to work
        foreach(Transform child in transform)
        {
            child.gameObject.SetActive(true); 
        }
    }
}
