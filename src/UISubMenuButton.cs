/*
 * Marks a menu button with the sub-menu it opens. The picker's selected name is looked up through
 * MenuManager.
 */
using UnityEngine;

public class UISubMenuButton : MonoBehaviour
{
    public SubMenuPicker subMenu = new SubMenuPicker();
}
