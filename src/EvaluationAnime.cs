/*
 * Pops up a combo rating label such as "Greatx15" whenever the COMBO event reports a combo of 2 or
 * more and the height gained since the previous combo step is positive. Start registers the
 * listener, records the label's original position and hides it with a zero scale.
 * _HandleComboChanged records the height at each combo step. The display is a chain of iTween
 * calls: a scale-in whose completion callback starts a value tween that lifts and fades the label.
 */
using UnityEngine;
using System.Collections;

public class EvaluationAnime : MonoBehaviour {

    Vector3 _originPos;
    UILabel _evaluationLabel;
    
    float _prevHeight;

    void OnDestroy()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener("COMBO", _HandleComboChanged);
        }
    }

	// Use this for initialization
	void Start () {
        Singleton<EventManager>.Instance.AddEventListener("COMBO", _HandleComboChanged);

        _originPos = gameObject.transform.position;
        _evaluationLabel = gameObject.GetComponent<UILabel>();
        gameObject.transform.localScale = new Vector3(0, 0, 0);
	}
	
    void _HandleComboChanged(BaseEvent evt)
    {
        int combo = Singleton<VarManager>.Instance.GetVar<int>("COMBO");
        if (combo == 0)
        {
            // A combo reset replaces the stored height with MaxValue, so a height from the
            // previous combo run is never compared against.
            _prevHeight = float.MaxValue;
        }
        else
        {
            float currentHeight = Singleton<VarManager>.Instance.GetVar<float>("Height");
            if (combo >= 2)
            {
                // Height is recorded on every nonzero step, but the label needs a combo of 2 or
                // more; e.g. a previous height of 120.2 and a current 125.1 give CeilToInt(4.9) =
                // 5.
                _PlayEvaluationAnime(combo, Mathf.CeilToInt(currentHeight - _prevHeight));
            }
            _prevHeight = currentHeight;
        }
    }

    void _PlayEvaluationAnime(int combo, int heightDiff)
    {
        if (heightDiff <= 0)
            return;
        
        // Stops any running tween so a new combo restarts the pop from zero scale.
        iTween.Stop(gameObject);

        string evaluation = "Good";
        // Tiers: 2–10 "Good", 11–20 "Great", 21–30 "Nice", above 30 "Perfect"; the count is
        // appended, as in "Nicex25".
        if (combo <= 10)
        {
            evaluation = "Good";
        }
        else if (combo <= 20)
        {
            evaluation = "Great";
        }
        else if (combo <= 30)
        {
            evaluation = "Nice";
        }
        else
        {
            evaluation = "Perfect";
        }
        evaluation += "x" + combo;

        _evaluationLabel.text = evaluation;
        _evaluationLabel.alpha = 1;

        gameObject.transform.position = _originPos;
        if (!gameObject.activeSelf)
            gameObject.SetActive(true);

        gameObject.transform.localScale = new Vector3(0, 0, 0);
        
        Hashtable args = new Hashtable();
        args.Add("time", 0.4f);
        args.Add("easetype", iTween.EaseType.easeOutExpo);
        args.Add("x", 1f);
        args.Add("y", 1f);
        args.Add("z", 1f);
        args.Add("oncomplete", "_OnScaleFinished");
        args.Add("oncompletetarget", gameObject);

        iTween.ScaleTo(gameObject, args);
    }

    void _OnScaleFinished()
    {
        Hashtable args = new Hashtable();
        args.Add("time", 0.4f);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("from", 0f);
        args.Add("to", 1f);
        args.Add("onupdate", "_ValueUpdate");
        args.Add("onupdatetarget", gameObject);

        iTween.ValueTo(gameObject, args);
    }

    void _ValueUpdate(float val)
    {
        // Adds 20 × val to the current y on each update, so the rise is cumulative. The alpha
        // falls from 1 to 0 as val goes from 0 to 1.
        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + 20 * val, gameObject.transform.localPosition.z);
        _evaluationLabel.alpha = 1 - val;
    }
}
