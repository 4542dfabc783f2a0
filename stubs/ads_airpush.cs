// Stand-in for the ad network's component on the "ads_airpush" object, which is not rebuilt here:
// asked for an ad, it only says so.
using UnityEngine;

public class ads_airpush : MonoBehaviour
{
    public virtual void Start_sTartaps()
    {
        Debug.Log("ad requested");
    }
}
