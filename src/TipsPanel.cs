/*
 * Works the same way as ChildPanel: it moves to the next panel, records this one as previous, then
 * activates the new panel and starts its opening animation.
 */
using UnityEngine;

public class TipsPanel : UISkipBase 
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
