/*
 * Maps a PANEL value to the shared UIMainMenu or UIPlay panel object and returns null for any
 * other value.
 */
using UnityEngine;

public class FunctionFactory
{
	private PANEL Value;

	public FunctionFactory (PANEL Value)
	{
		this.Value = Value;
	}

	public UIPanelBase Create ()
	{
		//工厂方法 创建默认页面UIMainMenu
		switch (Value) {

		case PANEL.UIMainMenu:
				return UIMainMenu.GetSignalObject ();

			case PANEL.UIPlay:
				return UIPlay.GetSignalObject();

		}

		return null;
	}
}
