/*
 * Shows a label or sprite that glides in from the left to a point above a given position, then
 * drifts off to the right and destroys itself. Callers set the content, call SetMoveInPosition to
 * place it, and then call MoveIn. The end of each tween calls the next step by method name.
 */
using UnityEngine;
using System.Collections;

public class DriftingBuildingMessage : MonoBehaviour {
    UILabel _label;
    UISprite _sprite;

    public UILabel label
    {
        get {
            // Looks up the child on first use and caches it; the assignment inside the return both
            // stores and returns it.
            if (_label == null) {
               return  _label = WBTools.FindChildByName(gameObject, "Content/MessageLabel").GetComponent<UILabel>();
            }
            return _label;
        }
    }

    public UISprite sprite
    {
        get
        {
            if (_sprite == null)
            {
                return  _sprite = WBTools.FindChildByName(gameObject, "Content/MessageSprite").GetComponent<UISprite>();
            }
            return _sprite;
        }
    }

	void Start ()
	{
        // Moves use local coordinates, so after this reparenting they are relative to the
        // GameWorld object.
        gameObject.transform.parent = GameObject.Find("GameWorld").transform;
        gameObject.transform.localScale = new Vector3(1, 1, 1);
	}

    public void UseLabel(string message)
    {
        label.gameObject.SetActive(true);
        label.text = message;
    }

    public void UseSprite(string spriteName, int width, int height)
    {
        sprite.width = width;
        sprite.height = height;
        sprite.spriteName = spriteName;
    }

    private Vector3 moveInPosition;
    public void SetMoveInPosition(Vector3 position)
    {
        // The target keeps x, lifts y by the Height variable and fixes z at 8. For example,
        // position (3, 5) with Height 2 gives (3, 7, 8), and the message starts at (-20, 7, 8).
        moveInPosition = new Vector3(position.x, position.y + Singleton<VarManager>.Instance.GetVar<float>("Height"), 8f);
        gameObject.transform.localPosition = new Vector3(-20, moveInPosition.y, 8f);
    }

    public void MoveIn()
    {
        Vector3 pos = moveInPosition;
        Hashtable hash = new Hashtable();
        hash.Add("time", 3f);
        hash.Add("islocal", true);
        hash.Add("position", pos);
        // iTween calls oncomplete by name on oncompletetarget, so renaming _MoveInAnimationEnd or
        // _Destroy silently breaks the chain.
        hash.Add("oncomplete", "_MoveInAnimationEnd");
        hash.Add("oncompletetarget", gameObject);
        iTween.MoveTo(gameObject, hash);
    }

    void _MoveInAnimationEnd()
    {
        this.MoveOut();
    }

    public void MoveOut()
    {
        Vector3 pos = new Vector3(20f, moveInPosition.y);
        Hashtable hash = new Hashtable();
        hash.Add("time", 10f);
        hash.Add("islocal", true);
        hash.Add("position", pos);
        hash.Add("oncomplete", "_Destroy");
        hash.Add("oncompletetarget", gameObject);
        iTween.MoveTo(gameObject, hash);
    }

    void _Destroy()
    {
        Destroy(gameObject);
    }
}
