/*
 * Loops a two-line message until destroyed. The content slides in by fromX, drifts slowly for 2 s,
 * slides a further fromX, snaps back to local zero and restarts 2 s later. Each step is started by
 * an iTween completion callback or by Invoke, both by method name, and OnDestroy stops any tween
 * still running on content.
 */
using UnityEngine;
using System.Collections;

public class LoopDriftingMessage : MonoBehaviour {
    private bool _drifting = false;
    public bool drifting { 
        get { 
            return _drifting; 
        } 
        set {
            _drifting = value;
        }
    }
    public UnityEngine.GameObject content;

    public float fromX = 500f;
    public float moveInTime = 0.4f;
    public float moveOutTime = 0.3f;

    /// <summary>
    /// Drift speed in world units per second, applied in Update while drifting is true.
    /// </summary>
    public float driftingRange = 0.02f;

    void Update()
    {
        if (_drifting)
        {

            Vector3 pos = content.transform.position;
            pos.x += this.driftingRange * Time.deltaTime;
            content.transform.position = pos;
        }
    }

    void OnDestroy()
    {
        iTween.Stop(this.content);
    }

    public UILabel message1Label;
    public UILabel message2Label;
    public void SetMessages(string text1, string text2, bool useCH = true)
    {
        this.message1Label.text = text1;
        this.message2Label.text = text2;
    }

    public void StartMoveIn()
    {
        Vector3 localPos = content.transform.localPosition;
        // Targets are offsets from the current local position. Starting from zero with fromX 500,
        // the content moves to x 500, then to about 1000 on the way out before resetting to zero.
        localPos.x += this.fromX;
        
        Hashtable hash = new Hashtable();
        hash.Add("islocal", true);
        hash.Add("position", localPos);
        hash.Add("time", this.moveInTime);
        hash.Add("delay", 0f);
        hash.Add("easeType", "easeInOutQuad");
        hash.Add("onstarttarget", gameObject);
        hash.Add("oncomplete", "_OnMoveInComplete");
        hash.Add("oncompleteTarget", gameObject);
        iTween.MoveTo(this.content, hash);
    }

    void _OnMoveInComplete()
    {
        this.drifting = true;
        this.Invoke("_StartMoveOut", 2f);
    }

    void _StartMoveOut()
    {
        iTween.Stop(content);
        this.drifting = false;
        Vector3 localPos = content.transform.localPosition;
        localPos.x += this.fromX;

        Hashtable hash = new Hashtable();
        hash.Add("islocal", true);
        hash.Add("position", localPos);
        hash.Add("time", this.moveOutTime);
        hash.Add("delay", 0f);
        hash.Add("easeType", "easeInBack");
        hash.Add("oncompleteTarget", gameObject);
        hash.Add("oncomplete", "_OnMoveOutComplete");
        iTween.MoveTo(this.content, hash);
    }

    void _OnMoveOutComplete()
    {
        // Resetting to local zero makes each later cycle start from the same place, whatever the
        // drift added.
        content.transform.localPosition = Vector3.zero;
        this.Invoke("StartMoveIn", 2f);
    }
}
