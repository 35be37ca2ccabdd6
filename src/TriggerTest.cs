/*
 * Counts trigger overlaps on this object. Enter increments numCollisions and records the collider;
 * exit decrements it and drops one recorded entry.
 */
using System.Collections;
using UnityEngine;

public class TriggerTest : MonoBehaviour {

    public int numCollisions;
    public ArrayList colliders = new ArrayList();

    void OnTriggerEnter(Collider collider) {
        numCollisions++;
        colliders.Add(collider);
    }

    void OnTriggerExit(Collider collider) {
        numCollisions--;
        if (colliders.Contains(collider))
            colliders.Remove(collider);
    }

}
