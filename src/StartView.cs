/*
 * Plays the opening camera move: an orbit around a point behind the tail car, then a glide onto
 * that point, after which the UI camera is restored and control passes down the chain. Until then
 * NextState is not called and Data.isStartCameraViewEnd stays false.
 */
using UnityEngine;
using DG.Tweening;

public class StartView : CameraView {
    private const int TIME = 1;
    private int ViewTime;
    private Vector3 CameraTargetPosition;
    private Transform UICameraTransform;
    private Transform CarTail;
    private float MyRotation;
    private Vector3 CameraStartPosition;

    public StartView(Transform TheCamera, Transform UICameraTransform, CameraView NextState) {
        this.NextState = NextState;
        this.TheCamera = TheCamera;
        this.UICameraTransform = UICameraTransform;
        // The UI camera is offset by 1000 units for the intro and moved back once, when ViewTime
        // reaches TIME.
        this.UICameraTransform.position += Vector3.up * 1000.0f;
        Data = GameTemporaryData.GetGameDataObject();
        CameraInit();
    }

    public override void View() {
        if(ViewTime <= TIME) {
            CameraTrail();
            if(ViewTime == TIME) {
                UICameraTransform.position -= Vector3.up * 1000.0f;
                // Raising ViewTime past TIME makes the restore run only once; the end flag turns
                // true on the next call.
                ViewTime++;
            }
            Data.isStartCameraViewEnd = false;
        }
        else if(NextState != null) {
            Data.isStartCameraViewEnd = true;
            NextState.View();
        }
    }

    private void CameraInit() {
        TargetTransform = Data.TheCars[0].transform.GetChild(0);
        CarTail = Data.TheCars[Data.TheCars.Length - 1].transform.GetChild(0);
        CameraTargetPosition = CarTail.position + Vector3.up * 4.0f - CarTail.forward * 4.0f;
        TheCamera.position = CameraTargetPosition + TargetTransform.right * 10.0f + TargetTransform.up * 10.0f;
        CameraStartPosition = TheCamera.position;
        TheCamera.LookAt(TargetTransform);
    }

    private void CameraTrail() {
        // The camera is reset to its start each frame and turned by the running total, so the
        // orbit angle is absolute: 163 steps of 0.8° end at 130.4°.
        if (MyRotation <= 130.0f) {
            TheCamera.position = CameraStartPosition;
            MyRotation += 0.8f;
            TheCamera.RotateAround(CameraTargetPosition, Vector3.up, MyRotation);
        }
        else {
            TheCamera.position = Vector3.Lerp(TheCamera.position, CameraTargetPosition, 0.05f);
            if (Vector3.Distance(TheCamera.position, CameraTargetPosition) < 0.015f) {
                ViewTime = TIME;
                TheCamera.position = CameraTargetPosition;
            }
        }
        TheCamera.LookAt(CarTail.position + CarTail.up * 5.0f);
    }
}
