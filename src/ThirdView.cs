/*
 * In view 3 the camera eases 10% per frame toward a point 9 up and 9 behind the tail car and aims
 * 2 units above it. The target position is recomputed every frame whatever the active view.
 */
using UnityEngine;

public class ThirdView : CameraView {
    private Vector3 CameraPosition;
    private Quaternion CameraRotation;
    public ThirdView(Transform TheCamera, CameraView NextState) {
        this.NextState = NextState;
        this.TheCamera = TheCamera;
        Data = GameTemporaryData.GetGameDataObject();
        TargetTransform = Data.TheCars[Data.TheCars.Length - 1].transform.GetChild(0);
    }

    public override void View() {
        CameraPosition = TargetTransform.position +  TargetTransform.up * 9.0f - TargetTransform.forward * 9.0f;
        // Smoothed every frame but never used.
        CameraRotation = Quaternion.Slerp(CameraRotation, TargetTransform.rotation, 0.15f);
        if (Data.TheView == 3) {
            TheCamera.position = Vector3.Lerp(TheCamera.position, CameraPosition, 0.1f);
            TheCamera.LookAt(TargetTransform.position + TargetTransform.up * 2.0f);
        }

        if (NextState != null) {
            NextState.View();
        }
    }

}
