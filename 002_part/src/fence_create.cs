/*
 * Recycles a road trigger. Each time the player car enters, the trigger jumps 160 units ahead on z
 * and spawns there a random scene piece, tagged enemy, and a random hurdle. A trigger with
 * is_fence_change set instead updates the shared fencenoset and hurdlenoset, which shifts the
 * prefabs every instance picks from.
 */
using System;
using UnityEngine;

[Serializable]
public class fence_create : MonoBehaviour
{
    public GameObject[] feb_scene;
    public GameObject[] feb_hurdle;
    private GameObject temp;
    public int randn;
    public int fence_no;
    public int hurdle_no;
    [NonSerialized()]
    public static int fencenoset;
    [NonSerialized()]
    public static int hurdlenoset;
    public bool is_fence_change;

    static fence_create()
    {
    }

    public virtual void Start()
    {
        // Each instance's Start resets the shared offsets back to the first prefabs.
        fencenoset = 0;
        hurdlenoset = 0;
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.collider.tag == "PlayerCar")
        {
            if (!is_fence_change)
            {
                // Integer Random.Range excludes its maximum, so there are four choices: with
                // fencenoset 4 the index is 4 to 7, and feb_scene needs at least fencenoset + 4
                // entries.
                randn = UnityEngine.Random.Range(0 + fencenoset, 4 + fencenoset);
                Vector3 position = transform.position;
                position.z += 160;
                transform.position = position;
                temp = (GameObject) UnityEngine.Object.Instantiate(feb_scene[randn], transform.position, transform.rotation);
                temp.gameObject.tag = "enemy";
                randn = UnityEngine.Random.Range(0 + hurdlenoset, 8 + hurdlenoset);
                UnityEngine.Object.Instantiate(feb_hurdle[randn], transform.position, transform.rotation);
            }
            else
            {
                fencenoset = fence_no;
                hurdlenoset = hurdle_no;
            }
        }
    }

    public virtual void Main()
    {
    }
}
