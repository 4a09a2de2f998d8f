/*
 * Shared, stateless panel-transition objects: a panel picks one of these static UISkipBase
 * instances, and its ChangePanel drives a UIManager through a fixed order of calls. NextPanel
 * moves forward and records itself with the previous panel. PreviousPanel and ParentPanel both go
 * back, differing in whether the previous panel family is reactivated first and in which animation
 * flags are set.
 */
using UnityEngine;

public class PanelSkip
{
	private PanelSkip() { }

	/// <summary>
	/// Being null, NoneSkip has no ChangePanel to call.
	/// </summary>
	public static UISkipBase NoneSkip = null;
	
	public static UISkipBase NextPanel = new NextPanel();
	public static UISkipBase PreviousPanel = new PreviousPanel();
	public static UISkipBase ParentPanel = new ParentPanel();
	public static UISkipBase ChildPanel = new ChildPanel();
	public static UISkipBase BrotherPanel = new BrotherPanel();
	public static UISkipBase TipsPanel = new TipsPanel();
}

public abstract class UISkipBase
{
	public abstract void ChangePanel(UIManager Manager);
}

public class NextPanel : UISkipBase
{
	public NextPanel() { }


	public override void ChangePanel(UIManager Manager)
	{
		Manager.GetNextPanelObjectAndTransform();
		Manager.StorePreviousPanelObjectAndTransform(this);
		Manager.SetStartAnimation(true);
		Manager.SetEndAnimation(true);
		Manager.SetPreviousPanelFamilyActive(false);
		Manager.SetCurrentPanelActive(true);
		Manager.RemoveCircle();
	}
}

public class PreviousPanel : UISkipBase
{
	public PreviousPanel() { }

	public override void ChangePanel(UIManager Manager)
	{
		Manager.SetPreviousPanelFamilyActive(true);
		Manager.BackToPreviousPanel();
		Manager.SetEndAnimation(true);
		Manager.SetStartAnimation(true);
	}
}

public class ParentPanel : UISkipBase
{

	public ParentPanel() { }

	public override void ChangePanel(UIManager Manager)
	{
		Manager.BackToPreviousPanel();
		Manager.SetEndAnimation(true);
	}
}
