/*
 * Spawns SlipPrefab at the contact point in every frame where the collider's sideways slip exceeds
 * 0.15 in either direction, so a long skid leaves a trail of copies.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelDust : MonoBehaviour
{
    public WheelCollider CorrespondingCollider;
    public GameObject SlipPrefab;
    public float RotationValue;

    public virtual void Update()
    {
        WheelHit groundHit;
        CorrespondingCollider.GetGroundHit(out groundHit);
        if (Mathf.Abs(groundHit.sidewaysSlip) > 0.15f && SlipPrefab)
            UnityEngine.Object.Instantiate(SlipPrefab, groundHit.point, Quaternion.identity);
    }

    public virtual void Main()
    {
    }
}
