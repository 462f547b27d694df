/*
 * Two Unity components forward button clicks to a DockMenu, passing the car or upgrade path held
 * in each component's public field.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using Common;

public class ClickCarButton : MonoBehaviour
{
	public ECarList _car;
	public DockMenu _dockMenu;     
	
	public void MyCarButton()
	{
		_dockMenu.OnClickButtonCarSelected(_car);
	}
	/// <summary>
	/// Same car as MyCarButton, but routed to the main-menu selection handler.
	/// </summary>
	public void SelectedCar()
	{
		_dockMenu.OnClickButtonCarSelectedMainMenu(_car);
	}
}

public class ClickUpgradePath : MonoBehaviour
{
	public EUpgradePathList _UpradePath;
	public DockMenu _dockMenu;     
	
	public void SelectUpgradePath()
	{
		_dockMenu.OnClickUpgradePathSelected(_UpradePath);
	}
}
