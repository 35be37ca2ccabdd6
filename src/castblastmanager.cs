/*
 * Plays a one-shot blast. Two CAST_BLAST sprites are spawned as children of this object: one grows
 * from nothing to 10x and the other shrinks from 5x to 1x, both over 0.3 seconds. A value tween
 * fades both to transparent, then destroys them and this object.
 */
using UnityEngine;
using System.Collections;

public class CastBlastManager : MonoBehaviour 
{

	private ArrayList blasts;

	// Use this for initialization
	void Start () 
	{
		blasts = new ArrayList();
		GameObject blast1 = ResourceManager.Instance.InstantiateByName("CAST_BLAST", gameObject.transform.position, gameObject);
		// Zero scale makes this blast grow outward from an invisible point.
		blast1.transform.localScale = new Vector3(0, 0, 1);

		// Build animation parameters
		Hashtable ht = new Hashtable();
		ht.Add("name", "blast1tween");
		ht.Add("scale", new Vector3(10, 10, 1));
		ht.Add("time", 0.3f);
		ht.Add("islocal", true);
		ht.Add("easetype", iTween.EaseType.linear);

		// Play animation
		iTween.ScaleTo(blast1, ht);
		blasts.Add(blast1);

		GameObject blast2 = ResourceManager.Instance.InstantiateByName("CAST_BLAST", gameObject.transform.position, gameObject);
		blast2.transform.localScale = new Vector3(5, 5, 1);

		ht = new Hashtable();
		ht.Add("name", "blast2tween");
		ht.Add("scale", new Vector3(1, 1, 1));
		ht.Add("time", 0.3f);
		ht.Add("islocal", true);
		ht.Add("easetype", iTween.EaseType.linear);

		iTween.ScaleTo(blast2, ht);
		blasts.Add(blast2);

		ht = new Hashtable();
		ht.Add("from", 1);
		ht.Add("to", 0);
		ht.Add("time", 0.3f);
		ht.Add("delay", 0.01f);
		// iTween calls these handlers by name as messages on this object, so renaming the methods
		// requires updating these strings.
		ht.Add("onupdate", "_UpdateAlphaTween");
		ht.Add("onupdatetarget", gameObject);
		ht.Add("oncomplete", "_CompleteAlphaTween");
		ht.Add("oncompletetarget", gameObject);
		ht.Add("easetype", iTween.EaseType.linear);
		
		iTween.ValueTo(gameObject, ht);
	}
	
	private void _UpdateAlphaTween(float val)
	{
		foreach (GameObject blast in blasts)
		{
			// Skips blasts that are already destroyed, since Unity's null check is true for
			// destroyed objects.
			if(blast != null)
			{
				tk2dSprite blastSprite = blast.GetComponent<tk2dSprite>();

				Color blastColor = blastSprite.color;
				blastColor.a = val;
				blastSprite.color  = blastColor;
			}
		}
	}

	private void _CompleteAlphaTween()
	{
		foreach (GameObject blast in blasts)
		{
			Destroy(blast);
		}
		// The object removes itself once the fade ends, so each blast needs a fresh instance.
		Destroy(gameObject);
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
