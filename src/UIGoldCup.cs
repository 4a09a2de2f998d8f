/*
 * Shows ten cup slots, lights each cup marked in carsGoldCup and counts them into playerGoldCups.
 * When newGoldCup holds a slot number counted from 1, the refresh scrolls the list to that slot
 * and puts a flying cup at scale 4. UpdataInterface then moves the cup toward its slot each frame
 * until it shrinks to about 1. It then lights the slot, sets newGoldCup back to -1 and saves. The
 * back key is ignored while the cup is flying.
 */
using UnityEngine;

public class UIGoldCup : UIPanelBase 
{
	
#region 单例类操作

	private static UIGoldCup StaticObject;

	private UIGoldCup () : base()
	{
		//设置自己的动画
		SetDefaultAnimation();
	}
	
	public static UIGoldCup GetSignalObject()
	{
		if (StaticObject == null)
		{
			StaticObject = new UIGoldCup();
		}
		return StaticObject;	
	}
#endregion

	//存储物体
	UISprite[]	Items;
	//存储物体
	Transform		GoldCup;
	//存储金杯状态
	int[]			GoldCupState;
	//金杯上升物体
	Transform		MyAnimation;
#region OK...所有的方法都是从这里开始吧
		//初始化界面,主要就是加载界面,绑定事件
		public override void InitInterface(Transform Panel)
		{
			//避免重复加载
			if (ThisPanel != null)
				return;
			CommonInit(Panel);
			//加载列表
			GoldCup = ChildIndex["GoldCup"];
			// Records which slots are already lit so later refreshes skip them; its size of 10
			// matches the loop in ShowGoldCup, not the child count.
			GoldCupState = new int[10];
			Items = new UISprite[GoldCup.childCount];
			for(int i = 0; i < GoldCup.childCount; ++i)
			{
				// Child 1 of each slot holds the cup sprite; its own first child is shown by
				// scaling it to one.
				Items[i] = GoldCup.GetChild(i).GetChild(1).GetComponent<UISprite>();
			}
			//获取金杯动画组件
			MyAnimation = ChildIndex["Animation"];
			
			//绑定返回上一界面的事件
			UIEventListener.Get(ChildIndex["PreviousUI"].gameObject).onClick = OnClickPreviousUI;
		}
		
		//刷新界面,初始化这次成就界面的一些相关内容
		public override void RefleshInterface()
		{
			//界面显示方式
			float	scale = ThisPanel.localScale.x;
			ThisPanel.localScale = new Vector3(scale, scale, scale);
			
			//刷新金杯
			ShowGoldCup();
			
			//纠正这个UIPanel的位置
			ChildIndex["GoldCup"].localPosition = new Vector3(0f, -167f, 0f);
			ChildIndex["GoldCup"].GetComponent<UIPanel>().clipOffset = new Vector2(0f, 200f);
			//如果有新获得的物体则开始执行动画
			if (UIPermanentData.newGoldCup != -1)
			{
				// Slots 6 and up lie in the lower part, so the list moves up by 400 (from -167 to
				// 233) and the clip offset flips to keep the new cup in view.
				if (UIPermanentData.newGoldCup > 5)
				{
					ChildIndex["GoldCup"].localPosition = new Vector3(0f, 233f, 0f);
					ChildIndex["GoldCup"].GetComponent<UIPanel>().clipOffset = new Vector2(0f, -200f);
				}
				MyAnimation.localPosition = Vector3.zero;
				MyAnimation.localScale = Vector3.one * 4f;
				UIData.uiSoundPlayIndex = 5;
			}
		}
		
		//用于更新界面内容
		public override void UpdataInterface()
		{
			if (UIPermanentData.newGoldCup != -1)
			{
				GoldCupAnimation();
			}
		}
		
		//响应一些需要在这里进行响应的操作
		public override void ClickResponse()
		{
			// Blocks the back key until the cup animation has cleared newGoldCup.
			if (UIPermanentData.newGoldCup == -1 && Application.platform == RuntimePlatform.Android)
			{
				if (Input.GetKeyDown(KeyCode.Escape))
				{
					OnClickPreviousUI(null);
				}
			}
		}

#endregion

#region 自己实现的函数,如果能重用则更好

		//刷新图片
		private void ShowGoldCup()
		{
			// Reset first so that repeated refreshes recount instead of adding up.
			UIPermanentData.playerGoldCups = 0;
			for (int i = 0; i < 10; ++i)
			{
				if (UIPermanentData.carsGoldCup[i] == 1)
				{
					// The newly won cup is left dark here so the end of the animation can light
					// it.
					if ( GoldCupState[i] == 0 && i != UIPermanentData.newGoldCup - 1 )
					{
						Items[i].spriteName = "jiabgnei";
						Items[i].transform.GetChild(0).localScale = Vector3.one;
						GoldCupState[i] = 1;
					}
					UIPermanentData.playerGoldCups ++;
				}
			}
		}
		
		//获得金杯后的动画
		private void GoldCupAnimation()
		{
			// Scale moves 5% of the way to 1 each frame, so from 4 it passes 1.01 after about 111
			// frames.
			if (MyAnimation.localScale.x <= 1.01f)
			{
				MyAnimation.localScale = Vector3.zero;
				Items[UIPermanentData.newGoldCup - 1].spriteName = "jiabgnei";
				Items[UIPermanentData.newGoldCup - 1].transform.GetChild(0).localScale = Vector3.one;
				UIPermanentData.newGoldCup = -1;
				UIData.uiSoundPlayIndex = 6;
				GamePermanentData.StorePermanentData();
			}
			else
			{
				// Each frame the cup covers a tenth of the remaining way to its slot.
				MyAnimation.position = Vector3.Slerp(MyAnimation.position, Items[UIPermanentData.newGoldCup - 1].transform.position, 0.1f);
				MyAnimation.localScale = Vector3.Lerp(MyAnimation.localScale, Vector3.one, 0.05f);
			}
		}
		
		//点击按钮操作
		void OnClickPreviousUI(GameObject Obj)
		{
			UIData.uiSoundPlayIndex = 4;
			// The base panel reads SkipType to return to the parent panel.
			SkipType = PanelSkip.ParentPanel;
		}
#endregion
}
