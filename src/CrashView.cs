/*
 * A camera step for view 4 eases toward the lead car's grandchild transform while keeping it in
 * sight, then calls NextState.
 */
using UnityEngine;

public class CrashView : CameraView {
    private const int TIME = 50;
    private Vector3 CameraPosition;
    private Quaternion CameraRotation;
    private int CameraFollowTime;
    public CrashView(Transform TheCamera, CameraView NextState) {
        this.NextState = NextState;
        this.TheCamera = TheCamera;
        Data = GameTemporaryData.GetGameDataObject();
        TargetTransform = Data.TheCars[0].transform.GetChild(0).GetChild(0);

    }

    public override void View() {
        if (Data.TheView == 4) {
            // The 50-frame budget refills whenever another view is active. It is spent only while
            // the camera is above height 2, moving 0.5% of the gap each frame.
            if (CameraFollowTime > 0) {
                if (TheCamera.position.y > 2.0f) {
                    TheCamera.position = Vector3.Lerp(TheCamera.position, TargetTransform.position, 0.005f);
                    CameraFollowTime--;
                }
            }
            
            TheCamera.LookAt(TargetTransform);
        }
        else {
            CameraFollowTime = TIME;
        }

        if (NextState != null) {
            NextState.View();
        }
    }

}
