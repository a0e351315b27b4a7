using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both methods have empty bodies.
/// </summary>
public class NewTestEvent : MonoBehaviour
{
	// Use this for initialization
	public void Start ()
	{

	}
	
	public void TestTheEventSystem ()
	{
	}
}
