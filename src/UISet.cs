/*
 * Settings panel with music, sound and notification toggles, plus Home and credits buttons. Each
 * toggle is stored in UIPermanentData as 0 or 1, and its indicator child is scaled by that value,
 * so 1 shows it and 0 hides it. On a phone flagged by PhoneEnvironment.IsPhoneBad, the music and
 * sound indicators stay hidden and their buttons do nothing.
 */
using UnityEngine;

public class UISet : UIPanelBase
{
	static UISet StaticObject = null;

	private Transform MusicBackSprite;		//音乐开关显示
	private Transform SoundBackSprite;		//音效开关显示
	private Transform NotificationBackSprite;	//消息推送开关显示

	//构造函数，设置默认动画
	private UISet(){
		SetDefaultAnimation();
	}

	//初始化设置界面
	public override void InitInterface(Transform Panel){
		if(ThisPanel != null){
			return;
		}
		//初始化UI的基础数据
		CommonInit(Panel);
		MusicBackSprite = ChildIndex["Music"].GetChild(0);
		SoundBackSprite = ChildIndex["Sound"].GetChild(0);
		NotificationBackSprite = ChildIndex["Notification"].GetChild(0);

		//注册音乐开关，音效开关，消息推送开关，Home按钮的回调函数
		UIEventListener.Get(ChildIndex["Music"].gameObject).onClick = OnClickMusic;
		UIEventListener.Get(ChildIndex["Sound"].gameObject).onClick = OnClickSound;
		UIEventListener.Get(ChildIndex["Home"].gameObject).onClick = OnClickHome;
		UIEventListener.Get(ChildIndex["Notification"].gameObject).onClick = OnClickNotification;
		UIEventListener.Get(ChildIndex["People"].gameObject).onClick = OnClickCredist;
	}

	//界面每次显示时，对界面显示的内容进行刷新
	public override void RefleshInterface(){
		//根据数据刷新音乐、音效和消息推送开关的显示
		MusicBackSprite.localScale = new Vector3((float)UIPermanentData.musicOn,(float)UIPermanentData.musicOn,1f);
		SoundBackSprite.localScale = new Vector3((float)UIPermanentData.soundOn,(float)UIPermanentData.soundOn,1f);
		NotificationBackSprite.localScale = new Vector3((float)UIPermanentData.notification,(float)UIPermanentData.notification,1f);
		// Runs after the scaling, so on such phones it overrides the stored flags.
		if(PhoneEnvironment.IsPhoneBad){
			SoundBackSprite.localScale = Vector3.zero;
			MusicBackSprite.localScale = Vector3.zero;
		}
	}

	//界面的更新函数，在Unity中Update函数中运行
	public override void UpdataInterface(){

	}

	//界面的单击响应函数（使用鼠标点击，或手机触屏时的响应函数）
	public override void ClickResponse(){
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){//在Android平台上，单击手机返回键
			OnClickHome(null);
		}
	}

	//点击开启音乐按钮时的响应函数
	void OnClickMusic(GameObject Obj){	
		if(PhoneEnvironment.IsPhoneBad){//如果手机环境较差，则不发送声音和震动
			return;
		}
		// Only 1 counts as on; any other stored value is switched to on.
		if(UIPermanentData.musicOn == 1){//如果音乐开关开启，则关闭它
			MusicBackSprite.localScale = Vector3.zero;
			UIPermanentData.musicOn = 0;
		}
		else{	//如果音乐开关关闭，则开启它
			MusicBackSprite.localScale = Vector3.one;
			UIPermanentData.musicOn = 1;
		}
		//点击按钮的音效
		UIData.uiSoundPlayIndex = 1;
	}

	//点击开启音效按钮时的响应函数
	void OnClickSound(GameObject Obj){
		if(PhoneEnvironment.IsPhoneBad){//如果手机环境较差，则不发送声音和震动
			return;
		}
		if(UIPermanentData.soundOn == 1){//如果音效开关开启，则关闭它
			SoundBackSprite.localScale = Vector3.zero;
			UIPermanentData.soundOn = 0;
		}
		else{	//如果音效开关关闭，则开启它
			SoundBackSprite.localScale = Vector3.one;
			UIPermanentData.soundOn = 1;
		}
		//点击按钮的音效
		UIData.uiSoundPlayIndex = 1;
	}

	//点击推送副本难度更新时通知的按钮时的响应函数
	void OnClickNotification(GameObject Obj){
	    //点击按钮的音效
		UIData.uiSoundPlayIndex = 1;
		// Only 1 and 0 are acted on here. Each change also sets or cancels the platform
		// notification, and IsPhoneBad does not block it.
		if(UIPermanentData.notification == 1){	//若副本难度更新消息推送开关开启，则关闭它
			UIPermanentData.notification = 0;
			NotificationBackSprite.localScale = Vector3.zero;
			Platform.CancelNotification();
		}
		else if(UIPermanentData.notification == 0){	//若副本难度更新消息推送开关关闭，则开启它
			NotificationBackSprite.localScale = Vector3.one;
			UIPermanentData.notification = 1;
			Platform.SetNotification();
		}
	}

//	点击返回主界面时的响应函数
	void OnClickHome(GameObject Obj){
				
		//点击按钮的回退音效
		UIData.uiSoundPlayIndex = 4;
		SkipType = PanelSkip.ParentPanel;
	}

	//点击credit
	void OnClickCredist(GameObject Obj){
				
		//点击按钮的音效
		UIData.uiSoundPlayIndex = 1;
		ChangeInterface(UICredist.GetSignalObject(), "UICredist");
		// Credits open as a tips panel, not by moving to a child panel.
		SkipType = PanelSkip.TipsPanel;
	}

	//	界面的单例函数
	public static UIPanelBase GetSignalObject(){
		if(StaticObject == null){
			StaticObject = new UISet();
		}
		return StaticObject;
	}
}
