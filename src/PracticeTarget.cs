using UnityEngine;
/// <summary>
/// Empty marker type: other scripts find practice targets by this component.
/// </summary>
public class PracticeTarget : MonoBehaviour {
   //so everything can select a practice target
}
