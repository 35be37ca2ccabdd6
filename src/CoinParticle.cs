using UnityEngine;

public class CoinParticle : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Each particle destroys itself after 3 seconds.
        Invoke("_Destroy", 3);
	}
	
	// Update is called once per frame
	void Update () {
	}

    private void _Destroy()
    {
        Destroy(gameObject);
    }
}
