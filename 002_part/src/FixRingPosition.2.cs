/*
 * Every frame, sets the object's world x position to zero and zeroes the y and z components of its
 * local rotation quaternion, assigning back only the values that differ.
 */
using UnityEngine;

[System.Serializable]
public class FixRingPosition : MonoBehaviour
{
  public FixRingPosition () {}

  public virtual void Start()
  {
    return;
  }

  public virtual void Update()
  {
    // position returns a struct copy, so x is changed on a local copy and then assigned back.
    if (transform.position.x != 0)
    {
      int num = 0;
      Vector3 position = transform.position;
      position.x = (float) num;
      Vector3 vector3 = transform.position = position;
    }
    // Rotation is checked in local space, while position above is in world space.
    if (transform.localRotation.y != 0)
    {
      int num = 0;
      Quaternion localRotation = transform.localRotation;
      localRotation.y = (float) num;
      Quaternion quaternion = transform.localRotation = localRotation;
    }
    if (transform.localRotation.z != 0)
    {
      int num = 0;
      Quaternion localRotation = transform.localRotation;
      localRotation.z = (float) num;
      Quaternion quaternion = transform.localRotation = localRotation;
    }
  }

  public virtual void Main()
  {
    return;
  }
}
