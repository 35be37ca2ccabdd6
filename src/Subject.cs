/*
 * Base for stage rule components. Init looks up the scene's pass and limit condition widgets, and
 * protected helpers let subclasses set their text and icon. Subclasses implement Enter, Exit,
 * Failed and Successful, and destroying the component calls Exit.
 */
using UnityEngine;

public abstract class Subject: MonoBehaviour
{
    private TaskCondition _limitCondition;
    private TaskCondition _passCondition;

    public abstract void Enter();
    public abstract void Exit();
    public abstract bool Failed();
    public abstract bool Successful();

    void OnDestroy()
    {
        // Exit can therefore run more than once, for example on END_GAME and again on destroy.
        Exit();
    }

    /// <summary>
    /// The _Set helpers use the two fields assigned here, so Init has to run before Enter.
    /// </summary>
    private void _CreateUI(SubjectData subData, GameObject uiRoot, Vector3 uiPosition)
    {
        _limitCondition = Singleton<SceneManager>.Instance.GetObject("LimitCondition").GetComponent<TaskCondition>();
        _passCondition = Singleton<SceneManager>.Instance.GetObject("PassCondition").GetComponent<TaskCondition>();
    }

    protected void _SetPassText(string condition)
    {
        _passCondition.conditionLabel.text = condition;
    }

    protected void _SetLimitText(string condition)
    {
        _limitCondition.conditionLabel.text = condition;
    }

    protected void _SetLimitOrnament(CondOrnamentType type)
    {
        _limitCondition.SetSprite(type);
    }

    protected void _SetPassOrnament(CondOrnamentType type)
    {
        _passCondition.SetSprite(type);
    }

    public virtual void Init(SubjectData subData)
    {
        GameObject root = Singleton<SceneManager>.Instance.GetObject("ExamItemListContainer/Container");
        _CreateUI(subData, root, new Vector3(2000f, 0, 5f));
    }
}
