/*
 * In view 1 the camera sits 5 units up and 3 forward of the lead car's child transform, with its
 * rotation slerped 30% per frame toward the car's.
 */
using UnityEngine;

public class FirstView : CameraView {
    private Vector3 CameraPosition;
    private Quaternion CameraRotation;
    public FirstView(Transform TheCamera, CameraView NextState) {
        this.NextState = NextState;
        this.TheCamera = TheCamera;
        Data = GameTemporaryData.GetGameDataObject();
        TargetTransform = Data.TheCars[0].transform.GetChild(0);

    }

    public override void View() {
        // These values are computed even when another view is active, so the smoothed rotation is
        // already current on switching to view 1.
        CameraPosition = TargetTransform.position +  TargetTransform.up * 5.0f + TargetTransform.forward * 3.0f;
        CameraRotation = Quaternion.Slerp(CameraRotation, TargetTransform.rotation, 0.3f);

        if (Data.TheView == 1) {
            TheCamera.position = CameraPosition;
            TheCamera.rotation = CameraRotation;
        }

        if (NextState != null) {
            NextState.View();
        }
    }

}
