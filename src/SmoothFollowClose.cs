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
    // A destroyed or unassigned Unity object tests false, so the camera stays still while there is
    // no target.
    if (!(bool) ((UnityEngine.Object) target)) {
      return;
    }
    // The offsets are measured from mainCamera, which need not be this transform.
    diffX = target.position.x - ((UnityEngine.Component) mainCamera).transform.position.x;
    diffY = target.position.y - ((UnityEngine.Component) mainCamera).transform.position.y;
    diffZ = target.position.z - ((UnityEngine.Component) mainCamera).transform.position.z;
    // This gives the bearing to the target in radians, from diffX and diffZ, and places the camera
    // 30 units back along it. E.g. diffX 0 and diffZ 10 give angleH 0, distZ 30 and distX 0.
    angleH = UnityEngine.Mathf.Atan2((float) diffX, (float) diffZ);
    distZ = UnityEngine.Mathf.Cos((float) angleH) * 30;
    distX = UnityEngine.Mathf.Sin((float) angleH) * 30;
    // The vertical angle is taken against diffZ alone, so the height offset is 30·sin(atan2(diffY,
    // diffZ)).
    angleV = UnityEngine.Mathf.Atan2((float) diffY, (float) diffZ);
    distY = UnityEngine.Mathf.Sin((float) angleV) * 30;
    double newX = target.position.x - distX;
    UnityEngine.Vector3 position = ((UnityEngine.Component) this).transform.position;
    position.x = (float) newX;
    ((UnityEngine.Component) this).transform.position = position;
    double newY = target.position.y - distY;
    UnityEngine.Vector3 position2 = ((UnityEngine.Component) this).transform.position;
    position2.y = (float) newY;
    ((UnityEngine.Component) this).transform.position = position2;
    double newZ = target.position.z - distZ;
    UnityEngine.Vector3 position3 = ((UnityEngine.Component) this).transform.position;
    position3.z = (float) newZ;
    ((UnityEngine.Component) this).transform.position = position3;
    ((UnityEngine.Component) this).transform.LookAt(target);
  }
  
  public virtual void Main()
  {
  }
}
