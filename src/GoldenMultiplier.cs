/*
 * Shows a short-lived multiplier popup. Setting multiplier writes the label text. Setting position
 * places the popup and starts an animation chain that ends by destroying the object. The label
 * floats up while tilting; iTween then calls _HandleTweenComplete, which shrinks the label to zero
 * and calls removeDone.
 */
using UnityEngine;
using System;
using System.Collections;

public class GoldenMultiplier : MonoBehaviour {
    private Camera _topGuiCamera;


    public int multiplier {
        set {
            UILabel label = GetComponentInChildren<UILabel>();
            // For example, a multiplier of 3 shows 3X.
            label.text = value.ToString() + 'X';
        }
    }


    public Vector3 position {
        set {
            _topGuiCamera = GameObject.Find("GUI/GuiCamera").GetComponent<Camera>();
            // The value is a screen point, converted into world space through the GUI camera.
            transform.position = _topGuiCamera.ScreenToWorldPoint(value);

            // Increase the y coordinates of the label by tweening it upwards
            GameObject label = WBTools.FindChildByName(gameObject, "Label");
            Vector3 position = label.transform.localPosition;
            position.y += 52.15764f;

            Hashtable param = iTween.Hash("position", position, "islocal", true, "easetype", "easeOutQuad", 
                "time", 0.28647235f);
            iTween.MoveTo(label, param);
            
            // Rotate it
            transform.localRotation = Quaternion.Euler(new Vector3());

            Vector3 rotation = new Vector3(0f, 0f, 16f);
            // Range(0, 2) on ints returns 0 or 1, so the tilt is +16 or -16 degrees with equal
            // chance.
            if (UnityEngine.Random.Range(0, 2) == 0) {
                rotation = new Vector3(0f, 0f, -16f);
            }

            // iTween invokes oncomplete methods by name on oncompletetarget, so renaming
            // _HandleTweenComplete or removeDone breaks the chain.
            param = iTween.Hash("rotation", rotation, "islocal", true, "easetype", "easeOutQuad", 
                "time", 0.28647235f, "oncomplete", "_HandleTweenComplete", "oncompletetarget", gameObject);
            iTween.RotateTo(label, param);
        }
    }


    private void _HandleTweenComplete() {
        GameObject label = WBTools.FindChildByName(gameObject, "Label");
        Hashtable param = iTween.Hash("scale", Vector3.zero, "time", 0.25f, "delay", 0.12132346f, "islocal", true, 
            "easetype", "easeInBack", "oncomplete", "removeDone", "oncompletetarget", gameObject);
        iTween.ScaleTo(label, param);
    }


    private void removeDone() {
        Destroy(gameObject);
    }
}
