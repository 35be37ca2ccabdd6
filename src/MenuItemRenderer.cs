/*
 * Base renderer for menu items. Setup waits for both Unity's Start and an Init call, or Start
 * alone when initNeeded is false. It then runs _Init, marks the renderer initialized, calls
 * SetData with the stored item and raises OnReady. Subclasses override _Init, SetData, _Cleanup
 * and GetColliderContainers, and _Cleanup runs from OnDestroy.
 */
using UnityEngine;

public class MenuItemRenderer : MonoBehaviour
{
	/// <summary>
	/// When false, Start alone triggers setup, with _menuItem still null unless Init already ran.
	/// </summary>
	public bool initNeeded = true;
	protected DataItem _menuItem;
	private bool _started;
	private bool _initCalled;
	private bool __inititialized = false;

	public delegate void MenuItemRendererStatusHandler( MenuItemRenderer menuItemRenderer );

	protected bool _inititialized { get { return __inititialized; } }

	public event MenuItemRendererStatusHandler OnReady;
    /// <summary>
    /// Init may come before or after Start; either order ends in the same check.
    /// </summary>
    public virtual void Init(DataItem item)
	{
		_menuItem = item;
		_initCalled = true;
		_CheckInit();
	}
	
	private void Start()
	{
        // Strips the UIPanel components from this object and its children before setup runs.
        _RemoveUIPanels(gameObject);
    
		_started = true;
		_CheckInit();
    }

	private void OnDestroy()
	{
		_Cleanup();
	}

	protected virtual void _Cleanup()
	{

	}
	
	private void _CheckInit()
	{
		if (_started) {
			// Each call that passes these checks reruns _Init, so calling Init again after Start
			// repeats the whole sequence, including OnReady.
			if (_initCalled || !initNeeded) {
				_Init();
				__inititialized = true;
				SetData(_menuItem);
				if (OnReady != null) {
					OnReady( this );
				}
			}
		}
	}
	
	protected virtual void _Init()
	{
		
	}

	public virtual void SetData(DataItem item)
	{

	}

	public virtual GameObject[] GetColliderContainers()
	{
		return new GameObject[0];
	}
	
	protected void _RemoveUIPanels(GameObject go)
	{
		UIPanel[] uiPanels = go.GetComponentsInChildren<UIPanel>();
		foreach (UIPanel uiPanel in uiPanels) {
			Destroy(uiPanel);
		}
	}

}
