using System;
using UnityEngine;

/// <summary>
/// Sits on "PickupSpawnPoints". Each collected pickup is moved to one of the spawn points, picked at
/// random, so that it can be picked up again.
/// </summary>
[Serializable]
public class PickupController : MonoBehaviour
{
    public Transform[] SpawnPoints;

    public virtual void Collected(GameObject pickup)
    {
        pickup.transform.position = SpawnPoints[UnityEngine.Random.Range(0, SpawnPoints.Length)].position;
    }
}
