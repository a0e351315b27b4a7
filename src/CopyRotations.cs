/*
 * Each frame copies targetObj's local rotation onto this object; position and scale are untouched.
 */
using UnityEngine;

[System.Serializable]
public class CopyRotations : MonoBehaviour
{
    public Transform targetObj;

    public virtual void Update()
    {
        transform.localRotation = targetObj.localRotation;
    }

    public virtual void Main()
    {
    }
}
