/*
 * Extends TutorialStep with a wizardObject reference, which the move steps use to reach and
 * animate the wizard.
 */
using UnityEngine;

public class TutorialWizardStep : TutorialStep {
    public GameObject wizardObject;
}
