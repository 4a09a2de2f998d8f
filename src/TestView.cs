/*
 * View 6 plays a timed shot counted in frames: it orbits and rises around the lead car's starting
 * spot, holds on the car, then glides behind the tail car and leans with TheRailSitutation. The
 * count restarts on every frame while TheCurrentRailNumber is 1 or less.
 */
using UnityEngine;

public class TestView : CameraView {
    private Vector3 Point;
    private int Time;
    private float LerpValue;
    private Transform TailTargetTransform;
    private float RotationLerp;
    public TestView(Transform TheCamera, CameraView NextState) {
        this.NextState = NextState;
        this.TheCamera = TheCamera;
        Data = GameTemporaryData.GetGameDataObject();
        TargetTransform = Data.TheCars[0].transform.GetChild(0);
        TailTargetTransform = Data.TheCars[Data.TheCars.Length - 1].transform.GetChild(0);
        Point = Vector3.zero;
        Time = 0;
        LerpValue = 0.05f;
    }

    public override void View() {
        if(Data.TheCurrentRailNumber <= 1) {
            LerpValue = 0.05f;
            Time = 0;
        }
        if (Data.TheView == 6) {
            // Frames 1–119 orbit 1° per frame while rising 0.5 and backing off 0.2 from Point.
            // From frame 270 the camera eases behind the tail car, and from frame 300 it leans
            // like TailView.
            Time++;
            if(Time == 1) {
                Point = TargetTransform.position;
            }
            if(Time < 300) {
                TheCamera.LookAt(TargetTransform);
            }
            else {
                if (Data.TheRailSitutation == 0) {
                    RotationLerp = Mathf.Lerp(RotationLerp, 0.0f, 0.1f);
                }
                else if (Data.TheRailSitutation == 2) {
                    RotationLerp = Mathf.Lerp(RotationLerp, -10.0f * Data.TheCurrentRealSpeed, 0.1f);
                }
                else if (Data.TheRailSitutation == 1) {
                    RotationLerp = Mathf.Lerp(RotationLerp, 10.0f * Data.TheCurrentRealSpeed, 0.1f);
                }
                TheCamera.transform.RotateAround(TargetTransform.position, TargetTransform.up, RotationLerp);
                TheCamera.LookAt(TargetTransform, TargetTransform.up);
            }
            if (Time >= 270) {
                // Unlike TailView, speed is not clamped here; at speed 0 the target sits 4 units
                // above the tail car.
                Vector3 TargetPosition = TailTargetTransform.position - TailTargetTransform.forward * (9.0f * Data.TheCurrentRealSpeed) + TailTargetTransform.up * (4 + 5.0f * Data.TheCurrentRealSpeed);
                if(LerpValue < 0.2f) {
                    // The factor climbs from 0.05 to 0.2 in about 75 frames, tightening the
                    // follow.
                    LerpValue += 0.002f;
                }
                TheCamera.localPosition = Vector3.Lerp(TheCamera.position, TargetPosition, LerpValue);
            }
            // From frame 120 on, returning here skips NextState on every frame of view 6.
            if (Time >= 120) {
                return;
            }
            TheCamera.RotateAround(Point, Vector3.up, -1.0f);
            TheCamera.localPosition += new Vector3(0, 0.5f, 0);
            TheCamera.localPosition += (TheCamera.position - Point).normalized * 0.2f;

        }

        if (NextState != null) {
            NextState.View();
        }
    }

}
