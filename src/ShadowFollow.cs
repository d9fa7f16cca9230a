using System;

[Serializable]
public class ShadowFollow : UnityEngine.MonoBehaviour
{
  public UnityEngine.GameObject shadowCaster;
  
  public virtual void Update()
  {
    // Only x and z come from the caster, so the shadow keeps its own height. shadowCaster must be
    // assigned, or this throws every frame.
    // Vector3 is a struct, so the changed copy has to be written back to the transform.
    UnityEngine.Vector3 position = transform.position;
    position.x = shadowCaster.transform.position.x;
    position.z = shadowCaster.transform.position.z;
    transform.position = position;
  }
}
