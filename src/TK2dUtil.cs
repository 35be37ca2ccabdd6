/*
 * Walks a GameObject and all of its descendants depth-first to set or read the colour of
 * tk2dBaseSprite components. ChangeAlphaColor and ChangeColor update every sprite in the hierarchy
 * and keep the channels they do not set. GetAlpha returns the first alpha it finds, or -1 when the
 * hierarchy has no sprite.
 */
using UnityEngine;

public static class TK2dUtil {

    public static void ChangeAlphaColor(this GameObject g,float value) {

        tk2dBaseSprite sprite = g.GetComponent(typeof(tk2dBaseSprite)) as tk2dBaseSprite;
        if(sprite) {
            float r = sprite.color.r;
            float grn = sprite.color.g;
            float b = sprite.color.b;
            Color color = new Color(r, grn, b, value);
            sprite.color = color;
        }
        foreach(Transform child in g.transform) {
            GameObject cg = child.gameObject;
            ChangeAlphaColor(cg, value);
        }
    }

    public static void ChangeColor(GameObject go, float r,float g,float b) {
        tk2dBaseSprite sprite = go.GetComponent(typeof(tk2dBaseSprite)) as tk2dBaseSprite;
        if(sprite) {
            sprite.color = new Color(r, g, b, sprite.color.a);
        }
        foreach(Transform child in go.transform) {
            GameObject cg = child.gameObject;
            ChangeColor(cg, r, g, b);
        }
    }

    /// <summary>
    /// The object itself is checked before its children: a parent with no sprite whose first
    /// child's sprite has alpha 0.5 returns 0.5.
    /// </summary>
    public static float GetAlpha(this GameObject g) { 
        tk2dBaseSprite sprite = g.GetComponent(typeof(tk2dBaseSprite)) as tk2dBaseSprite;
        if(sprite) {
            return sprite.color.a;
        }
        foreach(Transform child in g.transform) {
            GameObject cg = child.gameObject;
            float alpha = GetAlpha(cg);
            // A negative result means that subtree has no sprite, so the search moves on to the
            // next child.
            if(alpha >= 0) {
                return alpha;
            }
        }
        return -1;
    }

}
