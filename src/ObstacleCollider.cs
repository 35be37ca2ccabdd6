using UnityEngine;

/// <summary>
/// The `new` keyword hides the base Start; nothing runs here.
/// </summary>
public class ObstacleCollider : BrickCollider {
    // Use this for initialization
    new void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
    
    }
}
