/*
 * Shows nine achievements, each advanced one star at a time, and lets the player claim a coin
 * reward once a star's target is reached. InitInterface runs once: it takes the UI arrays from a
 * GetListArray component and binds the click handlers. RefleshInterface then redraws every entry
 * through RefleshSingleAchievement. Every redraw or claim first calls GetAchievementData, which
 * loads one entry into the shared fields below and sets that entry's button look, so callers read
 * those fields right after it. A successful claim raises the stored star count, adds coins and
 * saves.
 */
using UnityEngine;

public class UIAchievement : UIPanelBase 
{

	
#region 单例类操作

	/// <summary>
	/// Created lazily by GetSignalObject; the constructor is private, so this is the only instance.
	/// </summary>
	private static UIAchievement StaticObject;

	private UIAchievement () : base()
	{
		//设置自己的动画
		SetDefaultAnimation();
	}
	
	public static UIAchievement GetSignalObject()
	{
		if (StaticObject == null)
		{
			StaticObject = new UIAchievement();
		}
		return StaticObject;	
	}
	
#endregion


#region 自己脚本内的变量
		
	private GetListArray	Script;
	//放置成就的按钮数组
	private Transform[]		Button;
	//放置成就的星星数组
	private Transform[]		Stars;
	//显示成就的文字
	private UILabel[]		Text;
	//放置成就奖励的文字
	private UILabel[]		Reward;
	//控制成就进度条
	private Transform[]		ProgressBar;
	//显示成就的进度
	private UILabel[]		Progress;
	
	//特意添加的两个组件就是为了切换按钮的外观
	private UISprite[]		ButtonSprite;
	private UIButtonScale[]	ButtonScale;
	
	//成就全局数据
	private int			PlayerReward;
	/// <summary>
	/// These fields hold whichever entry GetAchievementData loaded last and are only meaningful
	/// right after that call.
	/// </summary>
	private int			AchievementReward;
	private int			AchievementProgress;
	private int			AchievementState;
	private int			AchievementTarget;
	private float		ProgressRate;
	
	//Flurry统计查看成就所需的数据集
	private string[] AchievementName = 
	{
		"CarzyDriver",		//疯狂的驾驶员
		"Conquistador",		//征服者
		"SuperConquistador",//超级征服者
		"Traveller",		//旅游者
		"Collector",		//收藏家
		"SuperCollector",	//超级收藏家
		"WindRunner",		//风之大陆的跑者
		"NeverGiveUp",		//不抛弃不放弃
		"Billionaire"		//土豪
	};

#endregion


#region OK...所有的方法都是从这里开始吧
		
		//初始化界面,主要就是加载界面,绑定事件
		public override void InitInterface(Transform Panel)
		{
			//避免重复加载
			if (ThisPanel != null)
				return;
			CommonInit(Panel);
			//取得获取物体的脚本
			Script = ChildIndex["Achievement"].GetComponent<GetListArray>();
			Button = Script.Button;
			Stars = Script.Stars;
			Text = Script.Text;
			Reward = Script.Reward;
			Progress = Script.Progress;
			ProgressBar = Script.ProgressBar;
			ButtonScale = Script.ButtonScale;
			
			//绑定返回上一界面的事件
			UIEventListener.Get(ChildIndex["PreviousUI"].gameObject).onClick = OnClickPreviousUI;
			
			//绑定发放成就奖励的事件
			ButtonSprite = new UISprite[Button.Length];
			// ButtonSprite is filled in step with Button, so both arrays share the same index.
			for (int i = 0; i < Button.Length; ++i)
			{
				UIEventListener.Get(Button[i].gameObject).onClick = OnClickAchievement;
				ButtonSprite[i] = Button[i].GetComponent<UISprite>();
			}
		}
		
		//刷新界面,初始化这次成就界面的一些相关内容
		public override void RefleshInterface()
		{
			//界面显示方式
			float	scale = ThisPanel.localScale.x;
			// Rebuilds the scale from x alone so all three axes are equal.
			ThisPanel.localScale = new Vector3(scale, scale, scale);
			RefleshAchievements();
		}
		
		//用于更新界面内容
		public override void UpdataInterface()
		{
			
		}
		
		//响应一些需要在这里进行响应的操作
		public override void ClickResponse()
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					// Android's back key does the same as the back button.
					OnClickPreviousUI(null);
				}
			}
		}

#endregion

#region 自己实现的函数,如果能重用则更好

		//刷新全部成就
		private void RefleshAchievements()
		{
			// Nine matches the AchievementName entries and the stride used for the table index in
			// GetAchievementData.
			for (int i = 0; i < 9; ++i)
			{
				RefleshSingleAchievement(i);
			}
		}
		
		//刷新某个成就状态
		private void RefleshSingleAchievement(int Index)
		{
			GetAchievementData(Index);
			//显示获得的星星个数
			for (int i = 0; i < AchievementState; ++i)
			{
				// Stars 0 to AchievementState-1 are shown; no star is hidden here.
				Stars[Index].GetChild(i).localScale = Vector3.one;
			}
			//显示获得的奖励金币
			Reward[Index].text = AchievementReward.ToString();
			//显示成就的进度条,SpeedUp那个成就比较特殊,所以就限制他的上限为1就可以了
			ProgressBar[Index].localScale = new Vector3((ProgressRate > 1f ? 1f : ProgressRate),1f,1f);
			//显示成就的完成进度文字
			if (ProgressRate >= 1.0f)
			{
				// Once the rate reaches 1 the count is replaced by a word, even if progress is
				// past the target.
				Progress[Index].text = "Finish";
			}
			else
			{
				Progress[Index].text = AchievementProgress + " / " + AchievementTarget;
			}
			//显示各个成就的目标
			Text[Index].text = AchievementTarget.ToString();
			// For entry 3 the target is a scene number: 1 shows forest, 2 shows city, any other
			// value shows snow.
			if (Index == 3)
			{
				if(AchievementTarget == 1)
					Text[Index].text = "forest";
				else if(AchievementTarget == 2)
					Text[Index].text = "city";
				else
					Text[Index].text = "snow";
			}
			//判断按钮状态是否需要改变
			if (AchievementState != 3 && ProgressRate >= 1.0f && UIPermanentData.achievementRefleshTimes[Index] == 0)
			{
				
				//统计某个项成就完成了
				Platform.FlurryLogEventMap("achievement", "star" + (AchievementState + 1) + "-finish", AchievementName[Index]);
				// Setting the flag means later refreshes skip logging the same star; a claim
				// resets it to 0.
				UIPermanentData.achievementRefleshTimes[Index]=1;
			}
		}
		
		//成功领取成就
		private bool SuccessfullyGetAchievement(int Index)
		{
			// Reloads the fields because they may belong to another entry.
			GetAchievementData(Index);
			//达到条件才可以领取
			if (AchievementState == 3 || AchievementProgress < AchievementTarget)
			{
				// Refuses entries that are already at three stars or are still short of the
				// target.
				return false;
			}
			// Keeps the reward before the star count rises, because the refresh below reloads the
			// fields with the next star's values.
			PlayerReward = AchievementReward;
			//可以领取章则更新成就状态
			UIPermanentData.achievementState[Index]++;
			//统计某个项成就完成了
			Platform.FlurryLogEventMap("achievement", "star" + UIPermanentData.achievementState[Index] + "-claim",
				AchievementName[Index]);
			UIPermanentData.achievementRefleshTimes[Index]=0;
			//刷新这个成就的状态
			RefleshSingleAchievement(Index);
			return true;
		}
		
		//获取某个成就的相关数据
		private void GetAchievementData(int Index)
		{
			//成就编号
			AchievementState = UIPermanentData.achievementState[Index];
			AchievementProgress = UIPermanentData.achievementProgress[Index];
			// The table is laid out star by star with nine entries each, e.g. entry 4 at state 1
			// gives 4+1*9=13; at state 3 it reuses state 2 (4+18=22) so a finished entry still
			// shows its last target.
			int TableIndex = Index + (AchievementState == 3 ? 2 : AchievementState) * 9;
			AchievementReward = GameConstData.GetAchievementReward(TableIndex);
			AchievementTarget = GameConstData.GetAchievementTarget(TableIndex);
			// The cast avoids integer division, e.g. 30/50 gives 0.6 rather than 0.
			ProgressRate = (float)AchievementProgress / AchievementTarget;
			//成就完成后变色按钮
			if ( ProgressRate >= 1f && AchievementState != 3 )
			{
				ButtonSprite[Index].spriteName = "anniu";
				ButtonScale[Index].enabled = true;
			}
			else
			{
				//主要判断按钮显示
				ButtonScale[Index].enabled = false;
				ButtonSprite[Index].spriteName = "anniu_hui";
				if (AchievementState == 3)
				{
					// A finished entry loses its button for good, and so do the button's children.
					Button[Index].gameObject.SetActiveRecursively(false);
				}
			}
		}

		//点击按钮操作
		void OnClickAchievement( GameObject Obj )
		{
			UIData.uiSoundPlayIndex = 1;
			// Button names are numbered from 1, e.g. "Button3" gives 3 and so index 2.
			int index = StringToInt(Obj.name) - 1;
			if (SuccessfullyGetAchievement(index))
			{
				// PlayerReward was set by the claim that just succeeded.
				UIPermanentData.playerGoldCoins += PlayerReward;
				UIData.uiSoundPlayIndex = 10;
				//保存游戏那种奖励数据
				GamePermanentData.StorePermanentData();
			}
		}
		
		//从上级面板切换到主面板
		private void OnClickPreviousUI( GameObject Obj )
		{
			UIData.uiSoundPlayIndex = 4;
			// The base panel reads SkipType to return to the parent panel.
			SkipType = PanelSkip.ParentPanel;
		}
		
		//按钮名转成数字
		private int StringToInt(string ButtonName)
		{
			int Number = 0;
			for (int i = 0; i < ButtonName.Length; ++i)
			{
				// Non-digits are skipped and all digits are joined, so "a1b2" gives 12 and a name
				// with no digits gives 0.
				if (ButtonName[i] >= '0' && ButtonName[i] <= '9')
					Number = Number * 10 + (ButtonName[i] - '0');
			}
			return Number;
		}
#endregion
	
}
