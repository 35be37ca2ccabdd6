/*
 * Chooses which registered tutorial is current and runs its steps one after another with the
 * tutorial wizard. The current tutorial is the first registered one that is active and not
 * completed. Selecting a world disables the old tutorial, and the completed world change enables
 * the new one. StartTutorials spawns the wizard, builds the step list and starts step 0. Each
 * step's done event advances the index, and the last one completes the tutorial and tears
 * everything down. While a text bubble is open, taps continue the current step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialsManager : Singleton<TutorialsManager> {
    
    public delegate void TutorialsManagerHandler(TutorialsManager tutorialsManager);
    public event TutorialsManagerHandler OnTutorialComplete;

    private TutorialStep _currentStep;
    private ArrayList _tutorialSteps;
    private int _currentStepIndex;
    private GameObject _tutorialWizard;
    private GameObject _tutorialWizardContainer;
    private GameObject _tutorialsContainer;

    private List<Tutorial> _tutorials = new List<Tutorial>();
    private Tutorial _currentTutorial;
    public Tutorial currentTutorial { get { return _currentTutorial; } }

    public bool hasActiveTutorial
    {
        get {
            // Outside the INFINITE game type no tutorial counts as active, even if one is current.
            if (Singleton<GameManager>.Instance.gameType != GameType.INFINITE)
            {
                return false;
            }
            return (currentTutorial != null);
        }
    }

    public void Init() {
        // The HasEventListener checks let Init run more than once without registering the handlers
        // twice.
        if (!Singleton<EventManager>.Instance.HasEventListener("SelectedWorld", _HandleWorldChangeStart))
        {
            Singleton<EventManager>.Instance.AddEventListener("SelectedWorld", _HandleWorldChangeStart);
        }
        if (!Singleton<EventManager>.Instance.HasEventListener(GameEvent.WORLD_CHANGE_COMPLETE, _HandleWorldChangeComplete))
        {
            Singleton<EventManager>.Instance.AddEventListener(GameEvent.WORLD_CHANGE_COMPLETE, _HandleWorldChangeComplete);
        }
    }

    void OnDestroy() {
        _CleanUpCurrentStep();
        _RemoveTextBubbleEventListeners();
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener("SelectedWorld", _HandleWorldChangeStart);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.WORLD_CHANGE_COMPLETE, _HandleWorldChangeComplete);
        }
    }

    private void _RemoveTextBubbleEventListeners ()
    {
        if(Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(TextBubbleEvent.OPEN_COMPLETED, _HandleTextBubbleOpened);
            Singleton<EventManager>.Instance.RemoveEventListener(TextBubbleEvent.CLOSE_COMPLETED, _HandleTextBubbleClosed);
        }
        FingerGestures.OnGestureEvent -= _HandleTap;
    }

    private void _CleanUpCurrentStep() {
        if (_currentStep != null)
        {
            _currentStep.OnTutorialStepDone -= _HandleTutorialStepDone;
            _currentStep.CleanUp();
            _currentStep = null;
        }
    }

    /// <summary>
    /// On world selection only the old tutorial is switched off; the new one is enabled by
    /// _HandleWorldChangeComplete once the change has finished.
    /// </summary>
    private void _HandleWorldChangeStart(BaseEvent evt)
    {
        Singleton<BrickManager>.Instance.Reset();

        Tutorial newTutorial = _GetCurrentActiveTutorial();
        _DisableOldTutorial(newTutorial);
    }

    private void _HandleWorldChangeComplete(BaseEvent evt)
    {
        Singleton<BrickManager>.Instance.Reset();

        Tutorial newTutorial = _GetCurrentActiveTutorial();
        _EnableNewTutorial(newTutorial);
    }

    private void _UpdateCurrentTutorial(bool setNewTutorial = true)
    {
        Tutorial newTutorial = _GetCurrentActiveTutorial();
        _DisableOldTutorial(newTutorial);

        if (setNewTutorial)
        {
            _EnableNewTutorial(newTutorial);
        }
    }

    private void _DisableOldTutorial(Tutorial newCurrentTutorial)
    {
        // Nothing happens when the lookup returns the tutorial that is already current, so a
        // tutorial that stays valid keeps running across updates.
        if (newCurrentTutorial != _currentTutorial && _currentTutorial != null)
        {
            _currentTutorial.Disable();
            _currentTutorial = null;
        }
    }

    private void _EnableNewTutorial(Tutorial newCurrentTutorial)
    {
        // Enable runs even when the tutorial was already current, because _DisableOldTutorial
        // leaves it in place in that case.
        _currentTutorial = newCurrentTutorial;
        if (_currentTutorial != null)
        {
            _currentTutorial.Enable();
        }
    }

    private Tutorial _GetCurrentActiveTutorial()
    {
        if (Singleton<SettingsManager>.Instance.debugDisableTutorials)
        {
            return null;
        }
        // Registration order sets priority: with A completed and B and C both active, B is
        // returned.
        for (int i = 0; i < _tutorials.Count; i++)
            {
                if (!_tutorials[i].completed && _tutorials[i].active)
                {
                    return _tutorials[i];
                }
            }
        return null;
    }

    public void UpdateCurrentTutorial (bool resetBricks = false)
    {
        if (resetBricks)
        {
            Singleton<BrickManager>.Instance.Reset();
        }
        _UpdateCurrentTutorial();
    }

    public void StartTutorials () {
        // Requires a current tutorial, since currentTutorial is dereferenced here without a null
        // check.
        currentTutorial.Enable();
        GameObject stepsContainer = new GameObject();
        // Spawning stays paused until TutorialWizardMoveOutStep calls ResumeSpawn.
        Singleton<BrickManager>.Instance.PauseSpawn();

        _tutorialWizardContainer = new GameObject();
        _tutorialWizardContainer.transform.parent = GameObject.Find("Main Camera").transform;
        _tutorialWizardContainer.name = "TutorialWizardContainer";
        _tutorialWizard = Singleton<ResourceManager>.Instance.InstantiateByName("TUTORIAL_WIZARD", Vector3.zero, _tutorialWizardContainer);
        // Placed at x = -13, the same x the move-out tween returns to, so the move-in starts from
        // the exit position.
        _tutorialWizardContainer.transform.position=new Vector3(-13f,16f,4f);

        _currentStepIndex = 0;

        _tutorialSteps = currentTutorial.GetSteps(stepsContainer, _tutorialWizard);

        Singleton<EventManager>.Instance.AddEventListener(TextBubbleEvent.OPEN_COMPLETED, _HandleTextBubbleOpened);
        Singleton<EventManager>.Instance.AddEventListener(TextBubbleEvent.CLOSE_COMPLETED, _HandleTextBubbleClosed);

        Singleton<ResourceManager>.Instance.InstantiateByName("POOF", _tutorialWizard.transform.position, null);

        _DoTutorialStep();
    }

    void Update () {
        if (_currentStep != null)
        {
            _currentStep.UpdateStep();
        }
    }

    public void RegisterTutorial (Tutorial tutorial) {
        _tutorials.Add(tutorial);
    }

    private void _DoTutorialStep () {
        // The previous step is detached and cleaned up first, so its done event cannot advance the
        // sequence a second time.
        _CleanUpCurrentStep();

        // The ArrayList holds objects, so the cast is needed. An empty list makes this index
        // throw, and a null entry leaves no step running, so nothing advances the index.
        _currentStep = (TutorialStep)_tutorialSteps[_currentStepIndex];
        if (_currentStep != null)
        {
            _currentStep.OnTutorialStepDone += _HandleTutorialStepDone;
            _currentStep.StartStep();
        }
    }

    private void _HandleTutorialStepDone (TutorialStep tutorialStep) {
        // With three steps, the done events of steps 0 and 1 advance the index, and the done event
        // of step 2 takes the completion branch.
        if (_currentStepIndex < _tutorialSteps.Count - 1)
        {
            _currentStepIndex++;
            _DoTutorialStep();
        }
        else
        {
            _currentTutorial.Complete();
            _RemoveTextBubbleEventListeners();
            _CleanupTutorials();

            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.TUTORIAL_COMPLETE, null));

            if (OnTutorialComplete != null)
            {
                OnTutorialComplete(this);
            }

            // With false this only clears the finished tutorial when the lookup now returns
            // another one. The next tutorial is not enabled here; that waits for a later
            // UpdateCurrentTutorial or world change.
            _UpdateCurrentTutorial(false);
        }
    }

    public void StopTutorials() {
        _RemoveTextBubbleEventListeners();
        // Stops without completing, so the tutorial stays current and unfinished.
        _CleanupTutorials();
    }

    private void _CleanupTutorials() {
        _CleanUpCurrentStep();

        if (_tutorialWizard != null)
        {
            Destroy(_tutorialWizard);
        }

        if (_tutorialWizardContainer != null)
        {
            Destroy(_tutorialWizardContainer);
        }
    }

    private void _Continue() {
        if (_currentStep != null)
        {
            _currentStep.Continue();
        }
    }

    private void _HandleTextBubbleOpened (BaseEvent evt) {
        // Taps advance steps only while a bubble is open; the close handler removes this
        // subscription again.
        FingerGestures.OnGestureEvent += _HandleTap;
    }

    private void _HandleTextBubbleClosed (BaseEvent evt) {
        FingerGestures.OnGestureEvent -= _HandleTap;
    }

    void _HandleTap(Gesture gesture)
    {
        if (gesture.Selection != null && gesture.Selection.name.Contains("Button"))
        {
            // Sounds that they were intending to tap the close button, so ignore this tap
            return;
        }

        // Other gesture kinds reach this handler too but do not continue the step.
        if (gesture is TapGesture) {
            _Continue();
        }
    }

}
