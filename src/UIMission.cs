/*
 * Shows three mission slots. Each slot is filled from a persistent queue of mission types and has
 * text, a reward, a progress bar and a claim button. RefleshMission turns a slot index into a
 * mission type through missionQueue, then into a constant-data index through that type's state. A
 * click claims a slot through ChangeMissionSuccess only when progress has reached the target.
 * After a claim the data is saved and the button slides left off screen, is redrawn with its new
 * mission and slides back, one step per UpdataInterface frame. While the slide runs,
 * IsChangingMission blocks further claims and both back actions.
 */
using UnityEngine;

public class UIMission : UIPanelBase
{
	/// <summary>
	/// Created lazily by GetSignalObject. The constructor is private, so this is the only instance.
	/// </summary>
	static UIMission StaticObject;

	private string MissionString;	//获取任务. Missionn.
	/// <summary>
	/// These display tables and MissionName are indexed by mission type 0 to 4, taken from
	/// missionQueue, not by slot. The text is start + target + end, so type 1 with a target of 30
	/// reads "Touch  30  bottles of fuel.".
	/// </summary>
	private string[] MissionOutLine = { "Careless Driving", "Run farther", "Challenge", "Ultimate Challenge", "Thrilling Rush"};		//要显示的任务外层标题
	private string[] MissionTextStart = {"Finish the game and throw off  ", "Touch  ","Finish the game  ", "Finish the game with 50% remaining fuel  ","Use the Shield  "};		//要显示的任务类型
	private string[] MissionTextEnd = {"  people.","  bottles of fuel.","  times.","  times.","  times."};		//要显示的任务内容

	/// <summary>
	/// Per-slot arrays, index 0 to 2, filled in InitInterface from the children Mission1 to
	/// Mission3.
	/// </summary>
	private UILabel[] Text = new UILabel[3];			//任务具体内容
	private UILabel[] OutLine = new UILabel[3];			//任务外层标题
	private UILabel[] Reward = new UILabel[3];			//任务奖励
	private Transform[] ProgressBar = new Transform[3];			//任务进度条背景
	private UILabel[] ProgressLabel = new UILabel[3];			//任务进度条上的文字
	private UISprite[] MissionButtonSprite = new UISprite[3];	//任务完成按钮背景
	private UIButtonScale[] MissionButtonScale = new UIButtonScale[3];	//任务完成按钮背景

	/// <summary>
	/// Set by AnimationDataInit and cleared by MissionAnimation once the button is back at x 0.
	/// </summary>
	private bool IsChangingMission = false;		//主界面任务动画是否执行

	private Transform AnimationTransform;	//动画正在执行的任务按钮
	/// <summary>
	/// XPosition is the next x the button is placed at. YPosition keeps the button's original
	/// height during the slide.
	/// </summary>
	private float XPosition;				//任务按钮的位置.
	private float YPosition;
	private float AnimationDirection;		//动画移动方向
	private int MissionQueueIndex;			//任务栏中任务序号[0,2]

	private string[] MissionName = { "CarelessDriving", "Runfarther", "Challenge", "UltimateChallenge", "ThrillingRush" };		//要显示的任务名称

	private UIMission(){
		SetDefaultAnimation();
	}

	public override void InitInterface(Transform Panel){
		// Setup runs once; later calls return as soon as ThisPanel has been set.
		if(ThisPanel != null){
			return;
		}
		//初始化UI的基础数据
		CommonInit(Panel);

		for(int i = 0; i < 3; i++){
			MissionString = "Mission" + (i + 1);
			Text[i] = ChildIndex[MissionString].Find("Text").GetComponent<UILabel>();
			OutLine[i] = ChildIndex[MissionString].Find("OutLine").GetComponent<UILabel>();
			ProgressBar[i] = ChildIndex[MissionString].Find("ProgressBar");
			ProgressLabel[i] = ChildIndex[MissionString].Find("ProgressLabel").GetComponent<UILabel>();
			MissionButtonSprite[i] = ChildIndex[MissionString].Find("ButtonSprite").GetComponent<UISprite>();
			MissionButtonScale[i] = ChildIndex[MissionString].GetComponent<UIButtonScale>();
			Reward[i] = MissionButtonSprite[i].transform.Find("Reward").GetComponent<UILabel>();
		}

		UIEventListener.Get(ChildIndex["PreviousUI"].gameObject).onClick = OnClickBack;
		UIEventListener.Get(ChildIndex["Mission1"].gameObject).onClick = OnClickMissionOne;
		UIEventListener.Get(ChildIndex["Mission2"].gameObject).onClick = OnClickMissionTwo;
		UIEventListener.Get(ChildIndex["Mission3"].gameObject).onClick = OnClickMissionThree;
	}

	//界面每次显示时，对界面显示的内容进行刷新
	public override void RefleshInterface(){
		//刷新主界面任务显示
		for(int i = 0; i < 3; i++){
			RefleshMission(i);
		}
	}

	/// <summary>
	/// Called every frame; its only work is stepping a running slide.
	/// </summary>
	public override void UpdataInterface(){
		if(IsChangingMission){
			MissionAnimation();
			return;
		}
	}

	public override void ClickResponse(){
		// On Android, Escape acts like the back button, but not while a slide is running.
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape) && !IsChangingMission){
			OnClickBack(null);
		}
	}

	//点击任务完成按钮时的回调函数
	void OnClickMissionOne(GameObject Obj){
		ChangeMission(Obj.transform,0);
	}
	void OnClickMissionTwo(GameObject Obj){
		ChangeMission(Obj.transform,1);
	}
	void OnClickMissionThree(GameObject Obj){
		ChangeMission(Obj.transform,2);
	}

	//对完成的点击任务进行切换，显示下一等级的点击任务
	void ChangeMission(Transform MissionButton, int Index){	//	任务按钮,当前完成的任务索引[0,2]
		//点击任务按钮的音效
		UIData.uiSoundPlayIndex = 1;
		// The sound index is set to 1 before the guards, so even an ignored click requests that
		// sound. A paid claim overwrites it with 10 below.
		if(IsChangingMission){	//动画执行过程中，不执行
			return;
		}
		// Returns false, with all data unchanged, when the slot's progress is below its target.
		if(!ChangeMissionSuccess(Index)){  //将任务参数传到数据结构中，并之后的处理
			return;
		}
		//任务完成的音效
		UIData.uiSoundPlayIndex = 10;
		
		//任务完成后，保存数据
		GamePermanentData.StorePermanentData ();

		AnimationDataInit(MissionButton,Index);	//初始化任务改变动画很
	}

	//初始化动画参数
	void AnimationDataInit(Transform ATransform, int MqIndex){
		IsChangingMission = true;	//任务按钮动画状态打开
		AnimationTransform = ATransform;	//动画按钮
		// Starting 50 left of the current x means the first frame already places the button one
		// step out.
		XPosition = AnimationTransform.localPosition.x - 50f;	//移动步长
		YPosition = AnimationTransform.localPosition.y;		//高度不变
		AnimationDirection = -1f;		//先向左移动
		MissionQueueIndex = MqIndex;	//动画过程中会改变任务名称
	}

	//任务动画，先向左移动50步，动画按钮改变文字信息，再向右移动50步
	void MissionAnimation(){
		// From a start at x 0, the button is placed at -100, -150 … -650 on successive frames. The
		// next frame sees -650 < -600, redraws the slot and turns right. The button then steps
		// -600 … 0. On the frame after it reaches 0 it is set to exactly 0 and the slide ends, so
		// it always stops at local x 0.
		if(XPosition < -600f){		//若左边达到最大距离
			//保存文件
			GamePermanentData.StorePermanentData ();
			// The redraw reads the mission data that ChangeMissionSuccess has already changed.
			RefleshMission(MissionQueueIndex);	//则刷新动画按钮文字
			XPosition = -650f;						//并移动到最左端外面
			AnimationDirection = 1f;			//然后开始向右移
		}
		else if(XPosition >= 0f){	//若移动回初始位置x=0
			XPosition = 0f;
			IsChangingMission = false;	//则结束移动
			AnimationDirection = 0f;
		}
		// Direction 0 from the end branch keeps the final placement at x 0.
		XPosition += AnimationDirection * 50f;
		AnimationTransform.localPosition = new Vector3(XPosition,YPosition,0f);
	}

	//请求任务状态的变化
	//完成任务后发放奖励；若任务状态为1，则任务状态值+1，进度条恢复初始值0，
	//若任务状态为2，则生成新任务，并将新任务的状态值改为1，进度条恢复初始值0
	bool ChangeMissionSuccess(int MissionQueueIndex){	//	当前完成的任务索引[0,2]
		int MissionIndex = GetMissionIndex(MissionQueueIndex);		//获取目标任务编号.[0,4]
		int MissionConstDataIndex = GetMissionConstDataIndex(MissionQueueIndex);//获取当前任务的常量数据索引.
		int MissionProgress = UIPermanentData.missionProgress[MissionIndex];    //获取任务进度
		int CurrentMissionState = UIPermanentData.missionState[MissionIndex];  //获取任务状态

		// Target and reward come from the level before the state is advanced below, so the paid
		// reward matches the mission shown.
		int MissionTarget = GameConstData.GetMissionTarget(MissionConstDataIndex);
		int RewardCoins = GameConstData.GetMissionReward(MissionConstDataIndex);
		if(MissionProgress < MissionTarget){//如果任务未完成
			return false;
		}
		//如果任务已完成（减少错误点击任务按钮带来的问题）
		UIPermanentData.playerGoldCoins += RewardCoins;//则发放完成奖励
		// missionCompleteTimes counts claims per type. An extra event is logged only on a type's
		// first claim.
		if(UIPermanentData.missionCompleteTimes[MissionIndex] == 0){//若任务是第一次完成
			Platform.FlurryLogEventMap("mission","first-complete", MissionName[MissionIndex]);
		}
		UIPermanentData.missionCompleteTimes[MissionIndex]++;//并将该任务索引处的完成次数+
		Platform.FlurryLogEventMap("mission","complete",MissionName[MissionIndex]);
		// State 1 moves to 2 and the slot keeps the same type, now with its second-level target
		// and reward.
		if(CurrentMissionState == 1){//若任务状态为1，表示该任务未进阶
			UIPermanentData.missionState[MissionIndex]++;		//则将改任务状态值++（更新难度等级）
			UIPermanentData.missionProgress[MissionIndex] = 0;	//并将该任务索引处的进度调为0
		}
		else if(CurrentMissionState == 2){ //若任务状态为2，表示该任务已经进阶
			// In state 2 the slot takes the first type, scanning 0 to 4, whose state is 0. The
			// finished type is reset to 0 so it can be picked again later. If no type has state 0,
			// the loop changes nothing and true is still returned.
			for(int i = 0; i < 5; i++){	//则生成五种任务的状态值，如果状态值为0，表示可以生成新任务
				if(UIPermanentData.missionState[i] == 0){
					UIPermanentData.missionState[MissionIndex] = 0;			//将改任务状态值改为0（表示可以重新生成）
					UIPermanentData.missionProgress[MissionIndex] = 0;		//并将该任务索引处的进度调为0
					UIPermanentData.missionQueue[MissionQueueIndex] = i;	//将找到的新任务放进任务队列中
					UIPermanentData.missionState[i] = 1;			//并将该任务状态值改为1（即从头开始）
					UIPermanentData.missionProgress[i] = 0;					//任务进度调为0
					break;
				}
			}
		}
		return true;
	}

	//获取任务的常量数据索引，每项任务有2级难度
	int GetMissionConstDataIndex(int MissionQueueIndex){	//参数是 MissionQueueIndex 范围是任务序列号[0,2]
		int MissionIndex = GetMissionIndex(MissionQueueIndex);			//获取存储的任务.
		int MissionLevel = UIPermanentData.missionState[MissionIndex];	//获取目前的任务等级.
		MissionLevel -= 1;
		// Each type has two levels stored side by side: state 1 gives 2*type and state 2 gives
		// 2*type+1. For example, type 3 at state 2 gives 7.
		int MissionConstDataIndex = 2 * MissionIndex + MissionLevel;
		return MissionConstDataIndex;	//返回获取的索引
	}

	//获取在第MissionQueueIndex个任务按钮上的任务编号
	int GetMissionIndex(int MissionQueueIndex){	//	MissionQueueIndex 任务序列，从0-2
		return UIPermanentData.missionQueue[MissionQueueIndex];
	}

	//刷新显示在MissionQueueIndex位置处的任务
	void RefleshMission(int MissionQueueIndex){
		int MissionIndex = GetMissionIndex(MissionQueueIndex);  //获取当前显示的任务编号
		int MissionConstDataIndex = GetMissionConstDataIndex(MissionQueueIndex);

		int MissionTarget = GameConstData.GetMissionTarget(MissionConstDataIndex);	//获取任务目标
		Reward[MissionQueueIndex].text = GameConstData.GetMissionReward(MissionConstDataIndex).ToString();//设置显示奖励
		Text[MissionQueueIndex].text = MissionTextStart[MissionIndex] + MissionTarget + MissionTextEnd[MissionIndex];//设置任务文字具体内容
		OutLine[MissionQueueIndex].text = MissionOutLine[MissionIndex];			//设置任务文字种类（外层）
		// Progress 3 of target 10 gives 0.3, a bar scaled to 0.3 and the label "3 / 10". Progress
		// 12 of 10 gives 1.2, which is clamped to 1.
		float Percent = UIPermanentData.missionProgress[MissionIndex] * 1f / (MissionTarget * 1f);	//获取还完成了多少的总的目标量
		// At or past the target, the button gets the anniu sprite and its scale effect is enabled.
		// Below the target it gets anniu_hui and the effect is disabled.
		if(Percent >= 1f){
			MissionButtonSprite[MissionQueueIndex].spriteName = "anniu";	//帮点点的按钮可见.
			Percent = 1f;
			MissionButtonScale[MissionQueueIndex].enabled = true;
		}
		else{
			MissionButtonSprite[MissionQueueIndex].spriteName = "anniu_hui";	//按钮背景变灰.
			MissionButtonScale[MissionQueueIndex].enabled = false;
		}
		ProgressBar[MissionQueueIndex].localScale = new Vector3(Percent,1f,1f);	//设置进度条进度
		if(Percent >= 1f){		//>=1f
			ProgressLabel[MissionQueueIndex].text = "Finish";
		}
		else{
			ProgressLabel[MissionQueueIndex].text = UIPermanentData.missionProgress[MissionIndex] + " / " + MissionTarget;	//进度条文字
		}
	}

	void OnClickBack(GameObject Obj){
		if(IsChangingMission){
			return;
		}
		//点击按钮的回退音效
		UIData.uiSoundPlayIndex = 4;

		// The panel switch happens through SkipType; the code here only requests a return to the
		// parent panel.
		SkipType = PanelSkip.ParentPanel;
	}

	//	界面的单例函数
	public static UIPanelBase GetSignalObject(){
		// Lazy singleton; the same panel object is reused on every call.
		if(StaticObject == null){
			StaticObject = new UIMission();
		}
		return StaticObject;
	}
}
