/*
 * Holds five GameObject references and a Vscale value; its Start, Update and Main methods are
 * empty, so it does nothing by itself.
 */
using UnityEngine;

[System.Serializable]
public class Counter : MonoBehaviour
{
    public GameObject numbers1;
    public GameObject numbers10;
    public GameObject numbers100;
    public GameObject numbers1000;
    public GameObject numbers10000;
    public float Vscale = 0.1f;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
