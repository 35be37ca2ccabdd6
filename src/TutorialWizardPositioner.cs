/*
 * Defines a MonoBehaviour with an empty Start and Update, so attaching it adds no behavior.
 */
using UnityEngine;

public class TutorialWizardPositioner : MonoBehaviour {
    void Start () {}
    void Update () {}
}
