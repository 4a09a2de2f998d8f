/*
 * Chase camera for view 2: it sits behind and above the tail car at a distance that grows with
 * speed, leans around the car according to TheRailSitutation and aims 5 units above it. Until
 * Data.ThePlayerStart is set it is pinned at a fixed offset.
 */
using UnityEngine;

public class TailView : CameraView {
    private Vector3 CameraPosition;
    private Quaternion CameraRotation;
    private float UpDistance = 4.0f;
    private float ForwardDistance;
    private float CurrentCameraSpeed;
    private float RotationLerp;

    public TailView(Transform TheCamera, CameraView NextState) {
        this.NextState = NextState;
        this.TheCamera = TheCamera;
        Data = GameTemporaryData.GetGameDataObject();
        // Constructing this view makes view 2 the active one.
        Data.TheView = 2;
        TargetTransform = Data.TheCars[Data.TheCars.Length - 1].transform.GetChild(0);
    }

    public override void View() {
        CurrentCameraSpeed = Data.TheCurrentRealSpeed;
        // Negative speed is mirrored to positive, then capped at 1.0 either way.
        if(CurrentCameraSpeed < 0) { CurrentCameraSpeed = -CurrentCameraSpeed; }
        if (CurrentCameraSpeed > 1.0f) { CurrentCameraSpeed = 1.0f; }
        // Both offsets run from 4 at rest to 9 at the clamped speed of 1.
        ForwardDistance = 4.0f + 5.0f * CurrentCameraSpeed;
        UpDistance = 4.0f + 5.0f * CurrentCameraSpeed;
        CameraPosition = TargetTransform.position 
            - TargetTransform.forward * ForwardDistance 
            + TargetTransform.up * UpDistance;

        if (Data.TheView == 2 && !Data.TheGameSuccess) {
            if (!Data.ThePlayerStart) {
                SetCameraStartState();
                // Returning here also skips NextState for that frame.
                return;
            }
            // The follow factor is 0.3 at rest and 0.2 at full speed, so the camera trails further
            // behind when fast.
            TheCamera.position = Vector3.Lerp(TheCamera.position, CameraPosition, 0.3f - CurrentCameraSpeed * 0.1f);
            if(Data.TheRailSitutation == 0) {
                RotationLerp = Mathf.Lerp(RotationLerp, 0.0f, 0.1f);
            }else if(Data.TheRailSitutation == 2) {
                RotationLerp = Mathf.Lerp(RotationLerp, -10.0f * CurrentCameraSpeed, 0.1f);
            }else if(Data.TheRailSitutation == 1) {
                RotationLerp = Mathf.Lerp(RotationLerp, 10.0f * CurrentCameraSpeed, 0.1f);
            }
            // RotationLerp eases 10% per frame toward 0, +10×speed or -10×speed degrees, and that
            // angle is applied again every frame around the car's up axis.
            TheCamera.transform.RotateAround(TargetTransform.position, TargetTransform.up, RotationLerp);
            TheCamera.LookAt(TargetTransform.position + TargetTransform.up * 5.0f,
                TargetTransform.up);
        }

        if (NextState != null) {
            NextState.View();
        }
    }

    private void SetCameraStartState() {
        TheCamera.position = TargetTransform.position
            - TargetTransform.forward * 4.0f
            + TargetTransform.up * 4.0f;
        CameraPosition = TheCamera.position;
        RotationLerp = 0.0f;
        TheCamera.LookAt(TargetTransform.position + TargetTransform.up * 5.0f,
                TargetTransform.up);
    }

    public void CameraReset() {
        
    }
}
