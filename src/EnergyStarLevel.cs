/*
 * Shows a stage level as three star sprites. UpdateLevel first sets all three to their inactive
 * sprite, then switches stars 1 through the level's integer value to active. For example, level 2
 * lights StarLv1 and StarLv2 and leaves StarLv3 inactive.
 */
using UnityEngine;
using System.Collections;

public class EnergyStarLevel : MonoBehaviour 
{
	private const string _starSpriteName = "EnergyLv";
	private const string _inactiveSuffix = "InactiveIcon";
	private const string _activeSuffix = "ActiveIcon";
	
	private System.Collections.ArrayList _starArr;
	
	void Start () 
	{
		_starArr = new System.Collections.ArrayList();
		
		for (int loop = 0; loop <= 2; loop++)
		{
			_starArr.Add(WBTools.FindChildByName(gameObject, "StarLv" + (loop+1)).GetComponent<UISprite>());
		}
	}
	
	private void _MakeAllStarsInactive()
	{
		for (int loop = 0; loop < _starArr.Count; loop++)
		{
			(_starArr[loop] as UISprite).spriteName = _starSpriteName + (loop+1) + _inactiveSuffix;
		}
	}
	
	private void _MakeStarActiveByLevel( int currentLv )
	{
		// The level's integer value must be at most 3, the number of stars collected in Start.
		while( currentLv > 0 )
		{
			(_starArr[currentLv-1] as UISprite).spriteName = _starSpriteName + (currentLv) + _activeSuffix;
			currentLv--;
		}
	}

	public void UpdateLevel( STAGE_LEVEL currentLv ) 
	{
		_MakeAllStarsInactive();
		_MakeStarActiveByLevel((int)currentLv );
	}

}
