/*
 * Base class for tutorials. It owns a saved completion flag named by the id, an optional start
 * objective that gates activity, feature flags that subclasses switch off in their constructors,
 * and the step list. GetSteps stores the container and wizard and runs the subclass _CreateSteps.
 * Each _Add helper adds a step component to the container and appends it, so list order is run
 * order. Complete applies effects and sets the flag, while Enable and Disable wrap _Init and
 * _Cleanup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial : DataItem {

    private bool _initialized;

    // USED BY OTHER TUTORIALS
    protected bool _powerupsEnabled = true;
    protected bool _undosEnabled = true;
    /// <summary>
    /// Checkpoints and friend scores default to off, while the other flags default to on.
    /// </summary>
    protected bool _checkpointsEnabled = false;
    protected bool _healthEnabled = true;
    protected bool _brickSpawnEnabled = true;
    protected bool _friendScoresEnabled = false;
    protected bool _manaEnabled = true;

    private Objective _startObjective;

    /// <summary>
    /// Filled only during GetSteps and cleared by Disable.
    /// </summary>
    private ArrayList _tutorialSteps;

    private GameObject _tutorialsContainer;
    private GameObject _tutorialWizard;

    private List<VarTarget> _effects;


    /// <summary>
    /// The id names a bool var registered with defaultValue in VarManager and registered with
    /// SaveDataManager as a save var and save event.
    /// </summary>
    public Tutorial(string idIn, List<ObjectiveTarget> startObjectivesIn = null, List<VarTarget> effectsIn = null, bool defaultValue = false) : base(idIn) {
        // register save var
        VarManager.Instance.RegisterVar(new VarData<bool>(id, defaultValue));
        SaveDataManager.Instance.RegisterVar(id);
        SaveDataManager.Instance.RegisterSaveEvent(id);

        // With no start objectives, _startObjective stays null and the tutorial counts as active
        // at once. Otherwise every given target is added to one objective under the same id.
        if (startObjectivesIn != null) {
            _startObjective = new Objective(id, true);
            foreach (ObjectiveTarget startTarget in startObjectivesIn) {
                _startObjective.AddTarget(startTarget);
            }
        }

        _effects = effectsIn;
    }

    public bool completed { 
        get { 
            return VarManager.Instance.GetVar<bool>(id);
        }
    }

    public bool active { 
        get { 
            return _startObjective == null || _startObjective.isCompleted;
        }
    }

    public bool initialized {
        get {
            return _initialized;
        }
    }

    public bool powerupsEnabled {
        get {
            return _powerupsEnabled;
        }
    }

    public bool undosEnabled {
        get {
            return _undosEnabled;
        }
    }

    public bool checkpointsEnabled {
        get {
            return _checkpointsEnabled;
        }
    }

    public bool healthEnabled {
        get {
            return _healthEnabled;
        }
    }

    public bool brickSpawnEnabled {
        get {
            return _brickSpawnEnabled;
        }
    }

    public bool friendScoresEnabled {
        get {
            return _friendScoresEnabled;
        }
    }

    public bool manaEnabled {
        get {
            return _manaEnabled;
        }
    }

    /// <summary>
    /// Effects are applied before the flag is set, and only when an effects list was passed;
    /// calling this again reapplies them.
    /// </summary>
    public void Complete() {
        if (_effects != null) {
            foreach (VarTarget effect in _effects) {
                effect.SetToTarget();
            }
        }
        VarManager.Instance.SetVar(id, true);
    }

    /// <summary>
    /// _Init runs before initialized becomes true, so a subclass setup that throws leaves it false.
    /// </summary>
    public void Enable() {
        _Init();
        _initialized = true;
    }

    /// <summary>
    /// Clears the step references so the _Add helpers cannot be used until GetSteps runs again;
    /// _Cleanup runs last.
    /// </summary>
    public void Disable() {
        _initialized = false;
        _tutorialSteps = null;
        _tutorialsContainer = null;
        _tutorialWizard = null;

        _Cleanup();
    }



    // TUTORIAL STEPS //
    public ArrayList GetSteps(GameObject tutorialsContainer, GameObject tutorialWizard) {
        // Builds a fresh list on every call, so repeated calls add a new set of step components to
        // the container.
        _tutorialSteps = new ArrayList();
        _tutorialsContainer = tutorialsContainer;
        _tutorialWizard = tutorialWizard;
        _CreateSteps();
        return _tutorialSteps;
    }

    protected virtual void _CreateSteps() {
        // overwrite this with custom script
    }



    protected virtual void _Init() {
        // overwrite this with custom script
    }

    protected virtual void _Cleanup() {
        // overwrite this with custom script
    }

    // ADD
    protected TutorialPanelStep _AddPanelStep<T>(int tutorialNr) where T : TutorialPanelStep {
		// Text keys join the id, a suffix and the number: for id X and tutorialNr 3 they are
		// X_TEXT3 and X_INSTRUCTIONS3.
		TutorialPanelStep newStep = _tutorialsContainer.AddComponent<T>().SetText(LanguageManager.Gets(this.id + "_TEXT" + tutorialNr), LanguageManager.Gets(this.id + "_INSTRUCTIONS" + tutorialNr));
        return _AddStep(newStep) as TutorialPanelStep;
    }

    protected TutorialWizardStep _AddWizardStep<T>() where T : TutorialWizardStep {
        TutorialWizardStep newStep = _tutorialsContainer.AddComponent<T>();
        // Every wizard step gets the wizard object that was passed to GetSteps.
        newStep.wizardObject = _tutorialWizard;
        return _AddStep(newStep) as TutorialWizardStep;
    }

    /// <summary>
    /// Needs GetSteps to be running, since _tutorialsContainer and _tutorialSteps are only set
    /// there.
    /// </summary>
    protected TutorialStep _AddStep<T>() where T : TutorialStep {
        return _AddStep(_tutorialsContainer.AddComponent<T>());
    }

    protected TutorialStep _AddStep(TutorialStep tutorialStep) {
        _tutorialSteps.Add(tutorialStep);
        return tutorialStep;
    }
}
