/*
 * Creates the six passenger models, shares their objects, states and sexes through
 * GameTemporaryData, and seats them in pairs in the cars. As the last link of the passenger chain,
 * it only forwards the call.
 */
using UnityEngine;

//加载乘客类
public class LoadPassengers : Passenger{
	/// <summary>
	/// Six passengers, which matches three cars with a left and a right seat each.
	/// </summary>
	private const int PASSENGERSNUMBER = 6;//乘客数量常量
	private GameObject[] Passengers;//乘客GameObject
	private int[] PassengersState;//乘客状态
	private int[] PassengersSex;//乘客性别
	//构造参数
	public LoadPassengers(Passenger NextState){
		Data = GameTemporaryData.GetGameDataObject();
		this.NextState = NextState;
		// Other passenger links size their arrays from this value, so this constructor must run
		// before theirs.
		Data.ThePassengersNumber = PASSENGERSNUMBER;
		PassengersState = new int[PASSENGERSNUMBER];
		PassengersSex = new int[PASSENGERSNUMBER];
		Passengers = new  GameObject[PASSENGERSNUMBER];
		for(int i = 0;i<PASSENGERSNUMBER;i++){
			PassengersState[i] = 0;
			PassengersSex[i] = 0;
		}
		// The arrays are shared by reference, so when other links write ThePassengersState, the
		// change is seen here and by every other link.
		Data.ThePassengersState = PassengersState;
		Data.ThePassengersSex = PassengersSex;
		Data.ThePassengers = Passengers;
		LoadPassengersFromResources();//加载乘客模型
		SetPassengersPosition();//设置乘客位置
	}
	//游戏行为
	public override void PassengersBehavior ()
	{

		if(NextState!=null)NextState.PassengersBehavior();
	}
	//加载乘客方法
	private void LoadPassengersFromResources(){
		// Three men and three women are always chosen. While both counts are above zero,
		// Random.Range(1,3) picks 1 or 2; once one count reaches zero, the other sex is forced.
		int ManNumber = 3;//男性数量
		int WomanNumber = 3;//女性数量
		int Sex = 0;//性别
		for(int i = 0;i<PASSENGERSNUMBER;i++){
			GameObject ResObject = null;
			if(ManNumber>0&&WomanNumber>0){
				Sex = Random.Range(1,3);
			}else if(ManNumber == 0){
				Sex = 2;
			}else if(WomanNumber == 0){
				Sex = 1;
			}
			if(Sex == 1){
				ManNumber--;
				PassengersSex[i] = 1;
				// A man gets prefab 1 or 2 at random, and the sex array stores 1 for him.
				ResObject = (GameObject)Resources.Load("ManPassenger"+Random.Range(1,3));
			}else{
				PassengersSex[i] = 0;
				// A woman stores 0, and her prefab index is the remaining woman count taken before
				// the decrement, so women load prefabs 3, 2 and 1 in that order.
				ResObject = (GameObject)Resources.Load("WomanPerssenger"+WomanNumber);
				WomanNumber--;
				
			}
			Passengers[i] = (GameObject)Object.Instantiate(ResObject);
		}
		
	}
	//设置乘客位置
	public void SetPassengersPosition(){
		string Position = string.Empty;
		for(int i = 0;i<PASSENGERSNUMBER;i++){
			// A sit clip at speed 100 with Once and no cross-fade snaps each model into the seated
			// pose almost at once.
			Passengers[i].animation["sit"].speed = 100;
			Passengers[i].animation.wrapMode = WrapMode.Once;
			Passengers[i].animation.CrossFade("sit",0f);
			if((i%2)==0){
				Position = "LeftPassenger";
			}else{
				Position = "RightPassenger";
			}
			// Passenger i sits in car i/2+1, so passengers 0 and 1 go to car 1 and passengers 4
			// and 5 go to car 3. Even indexes take the left seat and odd indexes the right.
			Passengers[i].transform.parent = Data.TheCars[i/2+1].transform.GetChild(0).GetChild(0).FindChild(Position);
			Passengers[i].transform.localPosition = Vector3.zero;
			Passengers[i].transform.localEulerAngles = Vector3.zero;
			// State 0 means seated, which makes the passenger available again for cheering.
			PassengersState[i] = 0;
		}
		
	}
}
