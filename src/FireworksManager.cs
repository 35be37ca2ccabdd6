/*
 * While started, bursts fireworks at random points in the upper half of the screen, each with a
 * poof and a pitched brick sound, at random intervals of 0.1 to 0.76 seconds.
 */
using UnityEngine;

public class FireworksManager : Singleton<FireworksManager> {

    bool _started = false;
    GameObject _gameWorld;
    float time = 0f;
    float nextTime = 0f;

    void Start()
    {
        _gameWorld = GameObject.Find("GameWorld");
    }

    public void StartFireworks()
    {
        _started = true;
    }

    public void StopFireworks()
    {
        _started = false;
    }

    void Update()
    {
        if (!_started)
            return;

        time += Time.deltaTime;
        // Accumulates frame time and fires once it exceeds the randomly chosen interval, after
        // which both the timer and the interval are reset.
        if (time > nextTime)
        {
            time = 0f;
            nextTime = Random.Range(0.1f, 0.76f);
            
            // The x pixel comes from the int Range, which excludes Screen.width, and y from the
            // top half; the point is converted at depth 5 by the main camera and then forced to z
            // = 8.
            Vector3 scPos = Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0, Screen.width), Random.Range(Screen.height / 2, Screen.height), 5));
            scPos.z = 8;
            GameObject poof = Singleton<ResourceManager>.Instance.InstantiateByName("POOF", scPos, _gameWorld);
            poof.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            GameObject obj = Singleton<ResourceManager>.Instance.InstantiateByName("FIREWORKS", scPos, _gameWorld);
            ParticleSystem particle = obj.GetComponent<ParticleSystem>();
            // Emits 20 particles at once from the fireworks system.
            particle.Emit(20);

            Singleton<AudioManager>.Instance.PlayClip("SFX_BRICK_PLACED_HEAVY", 0f, Random.Range(1.5f, 2.5f), 0.5f);
        }
    }
}
