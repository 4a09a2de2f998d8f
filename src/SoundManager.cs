/*
 * Drives the ride's audio from shared game data through one AudioSource it adds to its own object.
 * Update does nothing when PhoneEnvironment.IsPhoneBad is set. Before the player starts, it holds
 * the looping ride clip at volume 0; when sound is off it returns early; it pauses and resumes
 * with the game. After a crash it plays the crash clip and a scream, then skips all other sounds
 * until the car event value goes back to 0. Otherwise it runs the one-shot checks (flying
 * passengers, random crowd screams, first raised hands, power pickups, success) and the ride loop,
 * whose volume follows speed and which swaps to a brake clip.
 */
using UnityEngine;
//控制声音
public class SoundManager: MonoBehaviour 
{
 //音效
    public AudioClip[] CarSound;
    //语音
    public AudioClip[] ScreamSound;
    public AudioClip[] ManScream;
    public AudioClip[] LadyScream;
	private AudioSource GameSound;//声音
	private GameTemporaryData Data;
    private GamePermanentData PermanentData;
	private int CrowTime = 0;//人群尖叫播放时间计数器
        int TIME ;
	private bool IsCrashed = false;
        private float CurrentSpeed{
            get;set;
        }
 	private bool IsCarBraked;
	private bool FirstRaise;//历史第一次
        private float BrakeSpeed;
        private bool IsGetBrakeSpeed;
        private bool IsPaused = false;
        private bool RailSoundIsPause = false;
        private bool GameSoundClipOn;

        private bool SuccessScreamPlayed;
        private bool SuccessCheerPlayed;
	void Start ()
	{
        if (PhoneEnvironment.IsPhoneBad) {
            return;
        }

		Data = GameTemporaryData.GetGameDataObject ();
                PermanentData        = GamePermanentData.GetGameDataObject();
		GameSound = gameObject.AddComponent<AudioSource> ();
		// The crowd-scream interval in frames, from 500 to 599, because the integer Random.Range
		// excludes its upper bound.
		TIME = Random.Range (500, 600);

                RailSoundIsPause = false;
	}

        void Update()
        {
            if (PhoneEnvironment.IsPhoneBad)
            {
               return;
            }
            if (!Data.ThePlayerStart)
            {
                SoundInit();
                return;
            }
            if (PermanentData.soundOn == 1)
            {
                // When sound is turned on, the loop starts once at volume 0, and NormalSound then
                // sets its volume from speed.
                if (!GameSoundClipOn)
                {
                    SoundPlay(GameSound, CarSound[0], 0, true);
                    GameSoundClipOn = true;
                }
            }
            else
            {
                if (PermanentData.soundOn == 0)
                {
                    // Clearing GameSoundClipOn makes the loop start again when sound comes back
                    // on. The return skips every other sound while sound is off.
                    GameSound.clip = null;
                    GameSoundClipOn = false;
                    return;
                }
            }
            if (Data.TheGamePause)
            {
                // The pause flag is raised only if the source was playing, so resuming restarts
                // only a source this code paused.
                SetSoundPause();
                IsPaused = true;
                return;
            }
            if (IsPaused)
            {
                SetSoundPlay();
                IsPaused = false;
            }
            // Crash returns true only on the first frame of a crash event, so the crash audio is
            // set up once. Later frames return at IsCrashed until the event value returns to 0.
            if (Crash())
            {
                CrashSound();
                return;
            }
            if (IsCrashed)
                return;
            
            FlyScream();
            SpaceScream();
            FirstScream();
            NormalSound();
            EatBottlesSound();
            SuccessScream();
        }

    /// <summary>
    /// 初始化声音
    /// </summary>
    void SoundInit()
    {
            FirstRaise = false;
            SoundPlay(GameSound, CarSound[0], 0, true);
            GameSoundClipOn = true;
    }

        //游戏Sound的中途暂停和播放获取
        void SetSoundPause()
    {
            SetSingleSoundPause(GameSound, ref RailSoundIsPause);
    }

        void SetSingleSoundPause(AudioSource As, ref bool ControlSign)
    {
        if (As.isPlaying) {
                As.Pause();
                ControlSign = true;
        }
    }


        //游戏Sound的中途暂停和播放获取
        void SetSoundPlay()
        {
            SetSingleSoundPlay(GameSound, ref RailSoundIsPause);
        }
        void SetSingleSoundPlay(AudioSource As, ref bool ControlSign)
        {
            if (ControlSign)
            {
                As.Play();
                ControlSign = false;
            }
        }


        //撞车事件音效
        void CrashSound()
	{
		SoundPlay (GameSound, CarSound [2],1,false);
		GameSound.PlayOneShot (ScreamSound [1]); 
	}
	//碰撞检测
	bool Crash()
	{
		if (Data.TheCarEventValue == 0) {
			IsCrashed = false;
			return false;
		}	
		if (IsCrashed)
			return false;
		// Only event values 1, 2, 7 and 8 count as crashes. Other nonzero values leave IsCrashed
		// false.
		if(Data.TheCarEventValue == 1 ||  //撞死北斗七星的人
		   Data.TheCarEventValue == 2 ||  //撞击道路坡度建筑物
		   Data.TheCarEventValue == 7 ||  //撞死黄色方块人
		   Data.TheCarEventValue == 8 )   //撞死蓝色方块人
		{
			if(!IsCrashed)
				IsCrashed = true;
		}
		return IsCrashed;
	}	
	//播放乘客飞出时的尖叫声
	void FlyScream()
	{
		if (Data.TheFlyId != -1) 
		{ 
			if (Data.ThePassengersSex [Data.TheFlyId] == 1) {
				// Random.Range(1, 6) picks indices 1 to 5, and Random.Range(1, 8) picks 1 to 7. So
				// ManScream needs at least 6 clips and LadyScream at least 8, and index 0 is never
				// chosen here.
				GameSound.PlayOneShot (ManScream [Random.Range (1, 6)]); //人类男声1 -5
			} else {
				GameSound.PlayOneShot (LadyScream [Random.Range (1, 8)]); //人类女声1 -7
			}
			// Resetting to -1 marks this passenger as handled, so its scream plays once.
			Data.TheFlyId = -1;
		}
	}
	//获得计数时间播放尖叫声
	void SpaceScream()
	{
		if (CrowTime < TIME) {
			CrowTime++;
		}
		// The counter stops at TIME and waits there. The scream fires on the first frame that
		// speed is above 0.7, the event value is 0, 5 or 6, and at least three passengers remain.
		// Then both the counter and the interval reset.
		if (CrowTime == TIME && Data.TheCurrentRealSpeed > 0.7f) {
			if (Data.TheCarEventValue == 0 ||
			    Data.TheCarEventValue == 5 ||
			    Data.TheCarEventValue == 6) {
				if (Data.TheLeftPassengers >= 3) {
					GameSound.PlayOneShot (ScreamSound [0]);
					CrowTime = 0;
					TIME = Random.Range (500, 600);
				}
			}
		}
	}
	//第一次尖叫
	bool RaisedHands()
	{
		int i = 0;
		bool State = false;
		// Only the first six entries of ThePassengersState are checked, and a value of 1 counts as
		// raised hands.
		for (i = 0; i < 6; i ++) 
		{
			if (Data.ThePassengersState[i]==1)    
			{
				State = true;
				break;
			}
		}
		return State;
	}
	void FirstScream()
	{
		// FirstRaise is cleared only in SoundInit, so this scream plays at most once per ride.
		if (!FirstRaise&&RaisedHands()) {   
			FirstRaise = true;
			GameSound.PlayOneShot (ScreamSound [0]);
		}
	}
	//游戏背景音乐
	void NormalSound()
	{
		CurrentSpeed = GetSpeed ();
		GetBrakeSpeed ();
		// A slider at 0 with power left means braking. The brake clip plays once, not looping, at
		// the speed captured when the brake began.
		if (Data.TheSliderValue == 0f && Data.CarCurrentPowerValue > 0f) {
			if (IsCarBraked == false) {
				SoundPlay (GameSound, CarSound [1], BrakeSpeed, false);
				IsCarBraked = true;
			}
		} else {
			if (IsCarBraked == true) {
				// Releasing the brake restarts the looping ride clip. From then on its volume is
				// the absolute speed each frame.
				SoundPlay (GameSound, CarSound [0],0,true);
			}
			GameSound.volume = CurrentSpeed;
			IsCarBraked = false;
		}
	}
	//播放背景音乐
	void SoundPlay (AudioSource As, AudioClip Ac,float Vol = 1,bool IsLoop = true)
	{
		As.clip = Ac;
		As.volume =Vol;
		As.loop = IsLoop;
		As.Play ();
	}
	//获取当前速度
	float GetSpeed()
	{
		if (Data.TheCurrentRealSpeed < 0f)
			return -Data.TheCurrentRealSpeed;
		return Data.TheCurrentRealSpeed;
	}
	//获取刹车的速度
	void GetBrakeSpeed()
	{
		// BrakeSpeed is sampled once at the start of each brake and held until the brake ends.
		// Below 0.05 it becomes 0, so braking when nearly stopped is silent.
		if (Data.TheSliderValue > 0f || Data.CarCurrentPowerValue == 0) {
			IsGetBrakeSpeed = false;return;		
		}
		if(!IsGetBrakeSpeed)
		{
			IsGetBrakeSpeed = true;
			BrakeSpeed = GetSpeed();
			if (BrakeSpeed < 0.05f)
				BrakeSpeed = 0f;
		}
	}
	void EatBottlesSound()
	{
		  // The pickup clip plays on every frame that CarGetPower is true.
		  if(Data.CarGetPower) 
		      GameSound.PlayOneShot (CarSound [3]);        
	}	
	void SuccessScream ()
	{
		// Both success flags reset whenever the game is not in its success state, so each success
		// sound plays once per success.
		if (!Data.TheGameSuccess) {
			SuccessCheerPlayed = false;
			SuccessScreamPlayed = false;
			return;
				}
		if (Data.TheCurrentRealSpeed == 0f && !SuccessCheerPlayed) { //速度为0时 播放欢呼
			GameSound.PlayOneShot (ScreamSound [2]);
			SuccessCheerPlayed = true;
		}
		if (Data.TheSliderValue == 0f && !SuccessScreamPlayed) { //捏刹车时播放下一个尖叫（三连下）
			GameSound.PlayOneShot (ScreamSound [0]);
			SuccessScreamPlayed = true;
		}
	}
}
