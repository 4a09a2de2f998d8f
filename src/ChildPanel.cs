/*
 * Moves to the next panel, stores this panel as the previous one, then activates the new panel and
 * starts its opening animation.
 */
using UnityEngine;

public class ChildPanel : UISkipBase 
{

	#region implemented abstract members of UISkipBase

	public override void ChangePanel(UIManager Manager)
	{
		Manager.GetNextPanelObjectAndTransform();

		Manager.StorePreviousPanelObjectAndTransform(this);

		Manager.SetCurrentPanelActive(true);

		Manager.SetStartAnimation(true);
	}

	#endregion
}
