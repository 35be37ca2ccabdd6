/*
 * Single level indicator that shows either its "LevelOn" or its "LevelOff" child, and starts
 * switched off.
 */
using UnityEngine;

public class UpgradeLevel : MonoBehaviour
{
    private GameObject _on;
    private GameObject _off;

    private void Awake()
    {
        _on = WBTools.FindChildByName(gameObject, "LevelOn");
        _off = WBTools.FindChildByName(gameObject, "LevelOff");
        on = false;
    }

    public bool on
    {
        set
        {
            // Write-only; exactly one of the two children is active at a time.
            _on.SetActive(value);
            _off.SetActive(!value);
        }
    }
}
