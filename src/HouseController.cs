/*
 * Base for house behaviours with overridable hooks: OnDestroy routes to _Cleanup, and StartGame
 * and StopGame set the _started flag that subclasses check.
 */
using UnityEngine;

public class HouseController : MonoBehaviour
{
    virtual public void Init()
    {}

    void OnDestroy()
    {
        this._Cleanup();
    }

    virtual protected void _Cleanup()
    {}

    protected bool _started = false;
    virtual public void StartGame()
    {
        this._started = true;
    }

    virtual public void StopGame()
    {
        this._started = false;
    }

    virtual public void Reset()
    {
    }
}
