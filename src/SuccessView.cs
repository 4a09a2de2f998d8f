/*
 * In view 5 the camera holds 10 units above and 10 to the side of the third-to-last rail point,
 * facing the lead car. The path needs at least three points.
 */
using UnityEngine;

public class SuccessView : CameraView {
    private Vector3 EndPosition;
    private Vector3 ViewDirection;
    private Vector3 Direction;
    public SuccessView(Transform TheCamera, CameraView NextState) {
        this.NextState = NextState;
        this.TheCamera = TheCamera;
        Data = GameTemporaryData.GetGameDataObject();
        TargetTransform = Data.TheCars[0].transform.GetChild(0);
        int RailPointsCount = Data.TheRailPointsForNoramlPath.Length;
        EndPosition = Data.TheRailPointsForNoramlPath[RailPointsCount - 3]
            + Vector3.up * 10.0f;
        Direction = (Data.TheRailPointsForNoramlPath[RailPointsCount - 3]
            - Data.TheRailPointsForNoramlPath[RailPointsCount - 2]);
        // (z, 0, -x) turns the last segment's ground direction 90° about the vertical. If the two
        // points share x and z, the sideways offset is zero.
        Direction = new Vector3(Direction.z,0,-Direction.x).normalized;

    }

    public override void View() {
        if (Data.TheView == 5) {
            TheCamera.position = EndPosition + Direction * 10.0f;
            TheCamera.forward = TargetTransform.position - TheCamera.position;
        }

        if (NextState != null) {
            NextState.View();
        }
    }

}
