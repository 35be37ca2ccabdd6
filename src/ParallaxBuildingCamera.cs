/*
 * Places a parallax layer vertically from the stored tower height, raised to at least the minimum
 * tower height, when RefreshY or SetDistance is called.
 */
using UnityEngine;

public class ParallaxBuildingCamera : ParallaxCamera
{
    private void Update()
    {
    }

    public void SetDistance(int dist)
    {
        distance = dist;
        RefreshY();
    }

    public void RefreshY()
    {
        var height = Singleton<VarManager>.Instance.GetVar<float>("Height");

        if (height < Singleton<SettingsManager>.Instance.minTowerHeight)
        {
            height = Singleton<SettingsManager>.Instance.minTowerHeight;
        }

        var pos = new Vector3();
        pos.y = height + 5;

        var localPos = gameObject.transform.localPosition;
        // Example: height 20 makes pos.y 25; with _defaultY 13 and distance 2, y = 19.
        localPos.y = ((pos.y - _defaultY) / distance) + _defaultY;
        gameObject.transform.localPosition = localPos;
    }
}
