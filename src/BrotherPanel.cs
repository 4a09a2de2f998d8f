/*
 * Moves to the next panel, makes it active, and turns on both its start and end animations.
 */
using UnityEngine;

public class BrotherPanel : UISkipBase 
{
	#region implemented abstract members of UISkipBase
	
	public override void ChangePanel(UIManager Manager)
	{
		Manager.GetNextPanelObjectAndTransform();

		Manager.SetCurrentPanelActive(true);
		
		Manager.SetStartAnimation(true);

		Manager.SetEndAnimation(true);
	}
	
	#endregion
}
