/*
 * Sums the numCollisions of every TriggerTest under this object, as collected at Start; returns
 * zero while the array is null.
 */
using UnityEngine;

public class CombinedTrigger : MonoBehaviour {

    public TriggerTest[] children;
	void Start () {
        children = GetComponentsInChildren<TriggerTest>();
	}
    public int getCollisions()
    {
        int retVal = 0;
        if (children != null)
        {
            foreach (TriggerTest test in children)
            {
                retVal += test.numCollisions;
            }
        }
        return retVal;
    }
}
