/*
 * Each frame, places this object 30 units from the target, horizontally along the line back toward
 * mainCamera. It adds a height offset from the vertical bearing, then turns to face the target.
 */
using System;

[Serializable]
[UnityEngine.AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowClose : UnityEngine.MonoBehaviour
{
  public UnityEngine.Transform mainCamera;
  public double diffX;
  public double diffY;
  public double diffZ;
  public double angleH;
  public double angleV;
  public double distX;
  public double distY;
  public double distZ;
  public UnityEngine.GUIText myGui;
  public UnityEngine.Transform target;
  
  public virtual void Update()
  {
    if (!target) {
      return;
    }
    diffX = target.position.x - mainCamera.position.x;
    diffY = target.position.y - mainCamera.position.y;
    diffZ = target.position.z - mainCamera.position.z;
    // Atan2 of x over z gives the bearing in radians. With dx=0 and dz=10 the bearing is 0, so
    // distZ=30, distX=0, and this object ends up at target z minus 30.
    angleH = UnityEngine.Mathf.Atan2((float) diffX, (float) diffZ);
    distZ = UnityEngine.Mathf.Cos((float) angleH) * 30;
    distX = UnityEngine.Mathf.Sin((float) angleH) * 30;
    angleV = UnityEngine.Mathf.Atan2((float) diffY, (float) diffZ);
    // distY is added on top of the 30-unit horizontal offset, so the total distance grows with the
    // height difference.
    distY = UnityEngine.Mathf.Sin((float) angleV) * 30;
    UnityEngine.Vector3 position = transform.position;
    position.x = (float) (target.position.x - distX);
    position.y = (float) (target.position.y - distY);
    position.z = (float) (target.position.z - distZ);
    transform.position = position;
    transform.LookAt(target);
  }
}
