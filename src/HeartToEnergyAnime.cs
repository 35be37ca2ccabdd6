using UnityEngine;

public class HeartToEnergyAnime : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}

    /// <summary>
    /// Presumably called from an animation event; destroys this object once the animation ends.
    /// </summary>
    void OnAnimeFinished()
    {
        Destroy(this.gameObject);
    }
}
