/*
 * Base for effects that move objects. It records each target's local position when the targets are
 * assigned, so subclasses can offset from those positions and restore them.
 */
using UnityEngine;
using System.Collections.Generic;

public class GraphicalEffect : Effect
{
	#region Members

	protected List<GameObject> _targetObjects;
	protected Dictionary<GameObject, Vector3> _initialPositions;

	#endregion
	
	#region Public methods
	
	public virtual void SetTargetObjects(List<GameObject> targetObjects)
	{
		_targetObjects = targetObjects;
		
		_initialPositions = new Dictionary<GameObject, Vector3>();

		for(int i = 0; i < _targetObjects.Count; ++i)
		{
			// Dictionary.Add throws when the same object appears twice, for example when it is
			// registered in two groups that are combined into one target list.
			_initialPositions.Add(_targetObjects[i], _targetObjects[i].transform.localPosition);
		}
	}
	
	#endregion
}
