/*
 * Casts a ray each frame from the parent of the PointTips sprite along that parent's forward axis
 * and turns hits into button clicks. With VrStype 0 it enables gyro steering and clicks by gaze:
 * the sprite's fill grows while a collider is hit, and a full fill clicks it. Any other VrStype
 * enables the gyro and the DayDream controller and clicks when Platform reports a button press. In
 * gaze mode the pointer hides during the ride, and EndPanel is shown once after CarRun.End becomes
 * true.
 */
using UnityEngine;
//摄像机发射射线 并且接收相应信息
public class CameraRay : MonoBehaviour {
    

    public UISprite PointTips;
    /// <summary>
    /// This is static, so the mode set before Awake applies to every instance. 0 is gaze mode and
    /// any other value is controller mode.
    /// </summary>
    public static int VrStype = 1;
    bool EndHandled;
    bool PointsDisappear;
    RaycastHit Hit;

    Transform MyTransform;
	// Use this for initialization
	void Awake () {
        // The ray's origin and direction come from the pointer's parent, which is the object
        // carrying the controller components.
        MyTransform = PointTips.transform.parent;
        if (VrStype == 0)
        {
            MyTransform.GetComponent<GyroController>().enabled = true;
        }
        else
        {
            Platform.SetVolumeClose();
            if (!Platform.GetPlatform())
                Platform.VrCheck();
            Input.gyro.enabled = true;
            MyTransform.GetComponent<DayDreamController>().enabled = true;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        Vector3 Direction = MyTransform.forward;
        float Distance = 1000f;
        if (Physics.Raycast(MyTransform.position, Direction, out Hit, Distance))
        {
            if (VrStype == 1)
            {
                if (Platform.IsClickButton())
                {
                    Hit.collider.GetComponent<OnClick>().OnClickButton();
                }
                // In controller mode this returns on every hit, so the pointer and end-panel
                // handling below run only on frames where the ray misses.
                return;
            }
            if (Hit.collider != null)
            {
                // At 0.01 per frame, a click needs 100 frames of hits. The fill resets only on a
                // miss, so moving straight from one collider to another keeps the fill already
                // built up.
                PointTips.fillAmount += 0.01f;
            }
            if (PointTips.fillAmount >= 1)
            {
                Hit.collider.GetComponent<OnClick>().OnClickButton();
                PointTips.fillAmount = 0;
            }
        }
        else
        {
            PointTips.fillAmount = 0;
        }
        // In gaze mode the pointer hides once the ride starts. EndHandled makes the end
        // handling run only once.
        if (!PointsDisappear && CarRun.IsStarted && !CarRun.End && VrStype == 0)
        {
            PointTips.transform.localScale = Vector3.zero;
            PointsDisappear = true;
        }
        if (CarRun.End && !EndHandled)
        {
            EndHandled = true;
            PointTips.transform.localScale = Vector3.one;
            NGUITools.SetActive(EndPanel.gameObject, true);
        }
    }
    /// <summary>
    /// This panel is activated when the ride ends.
    /// </summary>
    public Transform EndPanel;

}
