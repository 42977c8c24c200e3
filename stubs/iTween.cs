// Stand-in for the iTween plug-in: ShakePosition moves its target at once by a random offset
// within ±amount on each axis, with no animation over time.
using UnityEngine;

public class iTween
{
    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        target.transform.position += new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z));
    }
}
