/*
 * Counts the pickups the player touches and shows 120 points each, so three pickups read SCORE:
 * 360. Each pickup is handed to the PickupController on the PickupSpawnPoints object, and
 * PickupEffect is spawned at the player's position.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerController : MonoBehaviour
{
    private PickupController pickupController;
    public GameObject PickupEffect;
    public int Counter;
    public GUIText ScoreText;

    public virtual void Awake()
    {
        pickupController = (PickupController) GameObject.Find("PickupSpawnPoints").GetComponent("PickupController");
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Pickup")
        {
            Counter++;
            ScoreText.text = "SCORE: " + (Counter * 120);
            pickupController.Collected(other.gameObject);
            UnityEngine.Object.Instantiate(PickupEffect, transform.position, transform.rotation);
        }
    }

    public virtual void Main()
    {
    }
}
