/*
 * Runs the UI as a stack of panels: the current panel object and transform, plus three lists
 * holding earlier panels, their transforms and the skip type stored with each. Start indexes the
 * child transforms by name, builds the start panel from the static StartPanelType and initializes
 * it. FixedUpdate advances any start or end animation and updates the current panel only when none
 * is running. Update then handles the panel's clicks; if the panel asks to skip,
 * ChangeCurrentPanel records it as the previous panel and hands this manager to the skip object,
 * which can push, pop, trim and animate through the public methods.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIManager : MonoBehaviour {

	public Transform CurrentPanelTransform;
    public PANEL FirstPanel;
    /// <summary>
    /// This is static and reset to 0 after use, so a value set before loading affects one start
    /// only. 0 is the default panel, 1 is start game, 2 is car selection, and anything else is
    /// scene selection.
    /// </summary>
    public static int StartPanelType = 0;
    private Transform PreviousPanelTransform;
    private UIPanelBase CurrentPanelObject;
    private UIPanelBase PreviousPanelObject;
    private FunctionFactory UIFunction;
    private AnimationBase StartAnimation;
    private AnimationBase EndAnimation;
    /// <summary>
    /// Update handles clicks only when the latest FixedUpdate found no animation running and a
    /// current panel present.
    /// </summary>
    private bool PlayAnimationEnd;
    /// <summary>
    /// Tracks the length of the three stack lists; every push, pop or trim updates all four
    /// together.
    /// </summary>
    private int ListCount;
    private List<UIPanelBase> PanelObject = new List<UIPanelBase>();
    private List<Transform> PanelTransform = new List<Transform>();
    private List<UISkipBase> PanelSkipType = new List<UISkipBase>(); //存储转换方式
    private Dictionary<string,Transform> PanelChildTransform = new Dictionary<string,Transform>();
    private float Rate = 1;
    void Awake()
    {
        float TargetAspect = 0.6f;
        float CurrentAspect = Screen.width * 1.0f / (Screen.height * 1.0f);
        // The width scale relative to a 0.6 aspect. A 1080x1920 screen gives 0.5625 / 0.6 =
        // 0.9375, which is used as the x scale of each panel shown.
        Rate = CurrentAspect / TargetAspect;
    }
	void Start ()
	{
        for (int i = 0; i < transform.childCount; i++)
        {
            // Dictionary.Add throws on a duplicate key, so every child panel needs a distinct
            // name.
            PanelChildTransform.Add(transform.GetChild(i).name,transform.GetChild(i));
        }
        SetStartPanel();
        SetCurrentPanelActive(true);

		CurrentPanelTransform.localPosition = Vector3.zero;
        CurrentPanelTransform.localScale = new Vector3(Rate, 1f, 1f);
		CurrentPanelObject.InitInterface (CurrentPanelTransform);
		CurrentPanelObject.RefleshInterface ();
	}

	void FixedUpdate ()
	{
        PlayAnimationEnd = false;
        // IsPlayingAnimation has to run every step, since it also advances the animations and
        // clears the previous panel once both are done.
        if (IsPlayingAnimation() || CurrentPanelObject == null)    //在这里判断当前是否在播放动画
			return;
        PlayAnimationEnd = true;
		CurrentPanelObject.UpdataInterface ();
	}
    void Update()
    {
        if (!PlayAnimationEnd)
            return;
        CurrentPanelObject.ClickResponse();
        ChangeCurrentPanel(CurrentPanelObject.GetSkipType());
    }
    //判断当前是否在播放动画
    bool IsPlayingAnimation()          
    {
        bool PlayAnimation = false;
        if (StartAnimation != null || EndAnimation != null)
        {
            // AnimationPlay returning true means that animation has finished. The end animation's
            // finish also deactivates the previous panel.
            if (StartAnimation != null && StartAnimation.AnimationPlay(CurrentPanelTransform))
            {
                StartAnimation = null;
            }
            if (EndAnimation != null && EndAnimation.AnimationPlay(PreviousPanelTransform))
            {
                EndAnimation = null;
                SetPreviousPanelActiveAfterAnimation(false);
            }
            PlayAnimation = true;
        }
        // Once both animations are done, the previous references are dropped. So
        // PreviousPanelObject is usable only from SetPrevoiusData until the transition ends.
        if (StartAnimation == null && EndAnimation == null)
        {
            PreviousPanelTransform = null;
            PreviousPanelObject = null;
        }
        return PlayAnimation;
    }

	void ChangeCurrentPanel (UISkipBase SkipType)     							      
	{
		if (PanelSkip.NoneSkip == SkipType) 
		{
			return;
		} 
		// This must come before ChangePanel, because GetNextPanelObjectAndTransform,
		// StorePreviousPanelObjectAndTransform and SetEndAnimation read the previous fields it
		// sets.
		SetPrevoiusData ();                      											//设置 上一个变量的动画 和 Panel
		SkipType.ChangePanel (this);             										 // 1 保存上一个动画和Panel 并且 改变转换方式
		                                                                                 // 2 仍然使用当前Panel
        CurrentPanelTransform.localScale = new Vector3(Rate, 1f, 1f);
		CurrentPanelObject.InitInterface (CurrentPanelTransform);
		CurrentPanelObject.RefleshInterface ();
	}
	/* 返回到父Panel */
	public void BackToPreviousPanel()
	{
		// Pops the top entry into the current panel. The stack must not be empty, or index
		// ListCount - 1 is out of range.
		CurrentPanelObject 		= PanelObject [ListCount - 1];
		CurrentPanelTransform 	= PanelTransform [ListCount - 1];  //页面转换更新
		PanelObject.RemoveAt (ListCount - 1);                      
		PanelTransform.RemoveAt (ListCount - 1);
		PanelSkipType.RemoveAt (ListCount - 1);
		ListCount--;
	}
	/* 去掉对应的栈 */
	public void RemoveCircle()
	{									
		if (!PanelObject.Contains (CurrentPanelObject))                      //判断集合中是否存在目标元素
			return;
		
		// The stack is cut back to the first entry equal to the current panel, dropping that entry
		// and everything above it. With A, B, C stacked and current B, only A remains.
		int i = 0;															
		while (true) 
		{												
			if (PanelObject [i] == CurrentPanelObject)       				 //从头开始找目标元素
				break;
			i++;											              
		}

		PanelObject.RemoveRange (i, ListCount - i);							 //移除指定范围的元素
		PanelTransform.RemoveRange (i, ListCount - i);			
		PanelSkipType.RemoveRange (i, ListCount - i);					
		ListCount = i;
	}
	/* 获取下一个界面所使用的Panel */
	public void GetNextPanelObjectAndTransform ()
	{
		CurrentPanelObject = PreviousPanelObject.GetNextPanelObject ();
		string CurrentPanelString = PreviousPanelObject.GetNextPanelName ();
	    
        if(!PanelChildTransform.ContainsKey(CurrentPanelString))       
        {
            // A panel not already under this object is loaded from Resources by name,
            // instantiated, renamed to that name and cached. Later lookups then reuse the same
            // instance.
            GameObject CurrentPanelGameObject = (GameObject)Instantiate(Resources.Load(CurrentPanelString));
            CurrentPanelGameObject.name = CurrentPanelString;
            CurrentPanelGameObject.transform.parent = transform;
            PanelChildTransform.Add(CurrentPanelString, CurrentPanelGameObject.transform);
        }
        CurrentPanelTransform = PanelChildTransform[CurrentPanelString];
	}
	/* 存储上一个已经结束的界面 */
	public void StorePreviousPanelObjectAndTransform (UISkipBase SkipType)
	{                                                     
		// When the top entry was stored with TipsPanel, a NextPanel skip is not pushed, so the
		// tips entry stays on top.
		if (SkipType == PanelSkip.NextPanel &&                        //选择按钮时 执行时比较特殊
			ListCount != 0 && PanelSkipType [ListCount - 1] == PanelSkip.TipsPanel)
			return;

        PanelTransform.Add (PreviousPanelTransform);
		PanelObject.Add (PreviousPanelObject);
		PanelSkipType.Add (SkipType);
		ListCount++;
	}


	public void SetPrevoiusData ()
	{
		PreviousPanelTransform 	= CurrentPanelTransform;		         // 设置上一个界面对象和动画
		PreviousPanelObject 	= CurrentPanelObject;
	}
	public void SetStartAnimation (bool Value)
	{
		if (Value) {
			StartAnimation = CurrentPanelObject.GetStartAnimation ();    //重置动画
		} else {
			StartAnimation = null;
		}
	}
	public void SetEndAnimation (bool Value)
	{
		if (Value) {
			EndAnimation = PreviousPanelObject.GetEndAnimation ();
		} else {
			EndAnimation = null;
		}
	}
    public void SetPreviousPanelFamilyActive(bool ActiveValue)
    {
        int i = 0;
        // Walks down from the entry below the top while entries are ChildPanel, counting them,
        // then sets the top entry and that many below it. For skip types Next, Child, Child, Next,
        // j visits 2 and 1 and stops at 0, so i is 2 and entries 3, 2 and 1 change. An empty stack
        // indexes -1.
        int j = ListCount - 2;
        while (j >= 0 && PanelSkipType[j] == PanelSkip.ChildPanel)
        {
            j--;
            i++;
        }
        for (int z = 0; z <= i; z++)
        {
            NGUITools.SetActive(PanelTransform[ListCount - 1 - z].gameObject, ActiveValue);
        }

    }
	public void SetCurrentPanelActive(bool ActiveValue)
	{
        NGUITools.SetActive(CurrentPanelTransform.gameObject, ActiveValue);
	}
    void SetPreviousPanelActiveAfterAnimation(bool ActiveValue)
    {
        NGUITools.SetActive(PreviousPanelTransform.gameObject, ActiveValue);
    }
	/* 根据不同PanelType  初始化当前页面 和当前动画 */
	void SetStartPanel ()              
	{	     
        if (StartPanelType == 0)        
        {
            DefaultPanel();
        }
        else if (StartPanelType == 1)   
        { 
            StartGamePanel();
        }
        else if (StartPanelType == 2)  
        {
            CarPanel();
        }
        else                           
        {
            SelectScenePanel();
        }
        // Reset so that a later load starts from the default panel unless the value is set again.
        StartPanelType = 0;            
	}                                  //默认情况
	void DefaultPanel ()               
	{
		UIFunction = new FunctionFactory (FirstPanel);
        CurrentPanelObject = UIFunction.Create();          
	}                                  //开始游戏页面进行调用
	void StartGamePanel ()             
	{
        AppointPanel(UIStartGame.GetSignalObject(), "UIStartGame");
        Platform.ShowFeatureView();
	}                                  //购买车辆完成之后的销毁页面
    void CarPanel()
    {
        AppointPanel(UISelectCar.GetSignalObject(), "UISelectCar");
    }
    void SelectScenePanel()
    {
        AppointPanel();
    }
	/// <summary>
	/// Makes the given panel current over a built stack: the main menu (NextPanel) below the
	/// select-scene panel (ChildPanel). Going back from the panel therefore passes through both.
	/// The select-scene panel is also activated, scaled and initialized here.
	/// </summary>
	void AppointPanel(UIPanelBase Panel,string Name)
	{
		CurrentPanelObject = Panel;
		CurrentPanelTransform = PanelChildTransform [Name];
        //设置选择场景 界面
        NGUITools.SetActive(PanelChildTransform["UISelectScene"].gameObject, true);
        PanelChildTransform["UISelectScene"].localScale = new Vector3(Rate, 1f, 1f);
        UISelectScene.GetSignalObject().InitInterface(PanelChildTransform["UISelectScene"]);
        UISceneMap.IsSelectScenePanel = true;

        //构造界面转换的对象
		PanelObject.Add (UIMainMenu.GetSignalObject());
		PanelObject.Add (UISelectScene.GetSignalObject());
        //构造界面转换的transform
        PanelTransform.Add(PanelChildTransform["UIMainMenu"]);
        PanelTransform.Add(PanelChildTransform["UISelectScene"]);
        //构造界面转换的方式
		PanelSkipType.Add (PanelSkip.NextPanel);
		PanelSkipType.Add (PanelSkip.ChildPanel);
        Camera.main.farClipPlane = 0;
		ListCount = 2;
	}
    void AppointPanel()
    {
        // Like the overload above, but the select-scene panel is current and only the main menu is
        // stored below it.
        CurrentPanelObject = UISelectScene.GetSignalObject();
        CurrentPanelTransform = PanelChildTransform["UISelectScene"];
        //设置地图场景滚动条为 选择界面
        UISceneMap.IsSelectScenePanel = true;
        //构造界面转换的对象
        PanelObject.Add(UIMainMenu.GetSignalObject());
        //构造界面转换的transform
        PanelTransform.Add(PanelChildTransform["UIMainMenu"]);
        //构造界面转换的方式
        PanelSkipType.Add(PanelSkip.NextPanel);

        Camera.main.farClipPlane = 0;
        ListCount = 1;
    }
}
