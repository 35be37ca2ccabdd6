/*
 * Base notification badge: a background sprite and a label showing a number, hidden when the
 * number is zero or less. Start calls the virtual _Init and OnDestroy calls the virtual Cleanup,
 * so subclasses override those to count things and to drop their listeners.
 */
using UnityEngine;

public class UINotificationIcon : MonoBehaviour, ICleanup
{
    #region MonoBehaviour

    private void Start()
    {
        _Init();
    }

    private void OnDestroy()
    {
        Cleanup();
    }

    #endregion

    #region Protected

    protected virtual void _Init()
    {
        // Takes the first UISprite and the first UILabel found in this object's hierarchy as the
        // badge parts.
        _background = GetComponentInChildren<UISprite>().gameObject;
        _label = GetComponentInChildren<UILabel>();
        // Setting 0 here hides the badge until a subclass sets a positive count.
        count = 0;
    }

    public virtual void Cleanup()
    {
    }

    #endregion

    #region Private

    /// <summary>
    /// Called from the count setter, so _background and _label must already be assigned.
    /// </summary>
    private void _UpdateCounter()
    {
        _label.text = count.ToString();
        _background.SetActive(count > 0);
        // The label text is written even when hidden. For example, 3 shows "3", while 0 or a
        // negative count hides both parts.
        _label.gameObject.SetActive(count > 0);
    }

    #endregion

    #region Public

    public int count
    {
        set
        {
            _count = value;
            _UpdateCounter();
        }
        get { return _count; }
    }

    #endregion

    private int _count = 0;
    private GameObject _background;
    private UILabel _label;
}
