/*
 * Keeps a visible wheel in step with its WheelCollider each frame. The wheel is placed on the
 * ground or at full suspension drop, then turned by steering and by accumulated spin, and
 * SlipPrefab is spawned where sideways slip exceeds 0.15.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelAlignment_Script : MonoBehaviour
{
    public WheelCollider CorrespondingCollider;
    public GameObject SlipPrefab;
    public float RotationValue;

    public virtual void Update()
    {
        RaycastHit hit;
        Vector3 wheelCenter = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
        // The cast reaches suspension travel plus radius; on a hit, the wheel centre sits one
        // radius above the ground.
        if (Physics.Raycast(wheelCenter, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
            transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
        else
            transform.position = wheelCenter - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
        transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0);
        // rpm * 6 converts revolutions per minute into degrees per second: 100 rpm adds 600
        // degrees each second.
        RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
        WheelHit groundHit;
        CorrespondingCollider.GetGroundHit(out groundHit);
        if (Mathf.Abs(groundHit.sidewaysSlip) > 0.15f && SlipPrefab)
            UnityEngine.Object.Instantiate(SlipPrefab, groundHit.point, Quaternion.identity);
    }

    public virtual void Main()
    {
    }
}
