/*
 * Start sets the layer cull distances, builds GameLogic and starts SelfMove, and FixedUpdate then
 * advances GameLogic on every physics step. SelfMove waits for the shared scene and car flags,
 * creates SelfRun and calls it every frame.
 */
using UnityEngine;
using System.Collections;

public class GameRun : MonoBehaviour 
{
	private GameLogic Game;			// 核心游戏逻辑块

	public Transform MainCameraTransform;	// 摄像机

	public Transform UICameraTransform;

	public GameObject GameBottle;	// 游戏的试管

	private GameTemporaryData Data;

	private SelfRun Self;

    float timePassed;
    int m_FrameCount;
    float m_FPS;//获取帧率

    private int FocusTime = 0;

	// Use this for initialization
	void Start () 
    {
         SetCameraLayers();

         Data = GameTemporaryData.GetGameDataObject();

         Game = new GameLogic(MainCameraTransform, UICameraTransform, GameBottle);

         StartCoroutine("SelfMove");
	}

	private void FixedUpdate()
	{
        Game.Play();
	}

	IEnumerator SelfMove()
	{
	    // Waits one frame at a time until both flags are set; LoadCars sets TheCarFinished once
	    // the cars are built.
	    while(!Data.TheSceneFinished || !Data.TheCarFinished)
	    {
	        yield return 1;
	    }

	    if(Self == null)
	    {
	        Self = new SelfRun();

	        yield return 1;
	    }

	    while(true)
	    {
	        Self.Run();

	        yield return 1;
	    }
	}

    void SetCameraLayers()
    {
        float[] distances = new float[32];

        // Weak phones get half the distances on layers 8 and 9; every other layer stays 0, which
        // means the camera's far plane.
        if (PhoneEnvironment.IsPhoneBad)
        {
            distances[8] = 50;
            distances[9] = 100;
        }
        else
        {
            distances[8] = 100;
            distances[9] = 200;
        }
        Camera.mainCamera.layerCullDistances = distances;
    }
    
    void ShowFrame()
    {
        m_FrameCount = m_FrameCount + 1;
        timePassed = timePassed + Time.deltaTime;
        if (timePassed > 2)
        {
            // After more than two seconds, 100 frames in 2.5 s gives 40 FPS and a frameRate of
            // 1.25, the ratio of 50 to the measured rate.
            m_FPS = m_FrameCount / timePassed;
            timePassed = 0f;
            m_FrameCount = 0;

            Data.frameRate = 50f / m_FPS;
        }
    }

    private void OnApplicationFocus()
    {
        // FocusTime counts focus events; on Android, an odd count after the start camera view
        // counts as a home-button press.
        if (!Data.isClickAndroidHome && FocusTime % 2 != 0 && Data.isStartCameraViewEnd && Application.platform == RuntimePlatform.Android)
        {
            Data.isClickAndroidHome = true;
        }

        FocusTime++;
    }
}
