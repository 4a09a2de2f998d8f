/*
 * Builds the per-frame game loop from chains of handlers for the car, the camera and the
 * passengers. Each chain is built from its last link backwards, so the object stored in the field
 * is the first handler called. Links that need resetting are kept in fields so their reset methods
 * can be registered with the shared ResetObserver. Play then runs, in a fixed order, the event
 * monitor, the power bottle, the car chain, the passenger chain and the camera chain.
 */
using UnityEngine;

//游戏逻辑类
public class GameLogic  {
	private CarAttribute CarLogic;//车的逻辑属性
	private CameraView CameraLogic;//摄像机逻辑

	private GameTemporaryData Data;
	private CarEvent TheCarEvent;
	private Passenger PassengerLogic;
	private PowerBottle ThePower;
	private CarPath TheCarPath;
	private CarCrash TheCarCrash;
	private CarParticleEffect TheCarParticleEffect;
	private LoadPassengers TheLoadPassengers;
	private CarSpeed TheCarSpeed;
	private CarRoll TheCarRoll;
	private CarsAdjustAngle TheCarAdjustAngle;
	private StartView TheStartView;
	private TailView TheTailView;
	private PassengerCrash ThePassengeCrash;

	private ResetObserver TheResetObserver;
	//构造函数
	public GameLogic(Transform MainCameraTransform,Transform UICameraTransform,GameObject GameBottle ){
		Data = GameTemporaryData.GetGameDataObject();
		
		// Car chain in call order: particle effect, speed, crash, path, adjust angle, roll, which
		// ends the chain with null.
		TheCarRoll = new CarRoll(null);
		TheCarAdjustAngle = new CarsAdjustAngle(TheCarRoll);
		TheCarPath = new CarPath(TheCarAdjustAngle);
		TheCarCrash = new CarCrash(TheCarPath);
		TheCarSpeed = new CarSpeed(TheCarCrash);
		TheCarParticleEffect = new CarParticleEffect(TheCarSpeed);
		CarLogic = TheCarParticleEffect;
		
		
		// Camera chain in call order: StartView, SuccessView, ThirdView, TailView, FirstView,
		// CrashView, TestView. StartView is the only link that also gets the UI camera.
		CameraLogic = new TestView(MainCameraTransform,null);
		CameraLogic = new CrashView(MainCameraTransform,CameraLogic);
		CameraLogic = new FirstView(MainCameraTransform,CameraLogic);
		TheTailView = new TailView(MainCameraTransform,CameraLogic);
		CameraLogic = new ThirdView(MainCameraTransform,TheTailView);
		CameraLogic = new SuccessView(MainCameraTransform,CameraLogic);
		TheStartView = new StartView(MainCameraTransform,UICameraTransform,CameraLogic);
		CameraLogic = TheStartView;

		TheCarEvent = new CarEvent();
		
		// LoadPassengers has to be built first because its constructor sets
		// Data.ThePassengersNumber and Data.ThePassengers, which the other links read to size
		// their arrays. Call order: PassengerFly, PassengerCrash, PassengersSit, then the Two,
		// Four and Six raise links, then LoadPassengers.
		TheLoadPassengers = new LoadPassengers(null);
		PassengerLogic = new SixPassengersRaise(TheLoadPassengers);
		PassengerLogic = new FourPassengersRaise(PassengerLogic);
		PassengerLogic = new TwoPassengersRaise(PassengerLogic);
		PassengerLogic = new PassengersSit(PassengerLogic);
		ThePassengeCrash = new PassengerCrash(PassengerLogic);
		PassengerLogic = new PassengerFly(ThePassengeCrash);
		
		ThePower = new PowerBottle(GameBottle);

		

		
		// Reset handlers for the car, passengers, bottle, event monitor and shared data are
		// registered in groups. Inner chain links are referenced directly because only their own
		// fields hold them.
		TheResetObserver = ResetObserver.GetObject();
		TheResetObserver.AddObserver(new MessageDelegate(TheCarRoll.RollGradeReset),
		                             new MessageDelegate(TheCarCrash.CrashReset ),
		                             new MessageDelegate(TheCarSpeed.SpeedReset),
		                             new MessageDelegate(TheCarPath.CarPositionReset),
		                             new MessageDelegate(TheCarAdjustAngle.Reset));
		TheResetObserver.AddObserver(new MessageDelegate(ThePassengeCrash.CrashReset),
		                             new MessageDelegate(TheLoadPassengers.SetPassengersPosition));
		TheResetObserver.AddObserver(new MessageDelegate(ThePower.SetBottleActive));
		TheResetObserver.AddObserver(new MessageDelegate(TheCarEvent.ReSet));
		TheResetObserver.AddObserver(new MessageDelegate(Data.ResetData));
	}

	//游戏逻辑
	public void Play(){
		// Nothing runs while the game is paused or before both the scene and the car report they
		// are finished.
		if(Data.TheGamePause||!Data.TheSceneFinished||!Data.TheCarFinished)return;
		// The first positive slider value marks the player as started; nothing here clears the
		// flag again.
		if(Data.TheSliderValue>0&&!Data.ThePlayerStart){
			Data.ThePlayerStart = true;
		}
		// The event value is computed first, so the car, passenger and camera logic all read the
		// same value within one call.
		Data.TheCarEventValue = TheCarEvent.EventValue();
		ThePower.CalculatePowerValue();
		CarLogic.CarBehaviour();
		PassengerLogic.PassengersBehavior();
		CameraLogic.View();
	}
}
