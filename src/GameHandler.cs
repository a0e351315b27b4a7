using UnityEngine;

/// <summary>
/// Marks the object a Quiz finds by the name "GameHandler".
/// </summary>
[System.Serializable]
public class GameHandler : MonoBehaviour {
}
