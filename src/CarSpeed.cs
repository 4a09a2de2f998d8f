/*
 * Each CarBehaviour call sets the shared Data.TheCurrentRealSpeed as a throttle part stepped
 * toward Data.TheSliderValue plus a slope part eased toward a value from the track pitch. It then
 * passes control to NextState, so CarAttribute objects chained at construction update in a fixed
 * order.
 */
using UnityEngine;

public abstract class CarAttribute {
    protected GameTemporaryData Data;
    protected GamePermanentData PermanentData;
    protected CarAttribute NextState;
    public abstract void CarBehaviour();

}
public class CarSpeed : CarAttribute {
    private float SliderTargetSpeed;
    private float SlopeTargetSpeed;
    private float CarIncrease;
    private float CarDecrease;
    private float SlopeValue;
    public CarSpeed(CarAttribute NextState) {
        Data = GameTemporaryData.GetGameDataObject();
        PermanentData = GamePermanentData.GetGameDataObject();
        this.NextState = NextState;
        CarIncrease = GameConstData.GetCarsAcc(Data.TheCarIndex - 1);
        CarDecrease = GameConstData.GetDec(Data.TheCarIndex - 1, GetCarUpgradeValue(Data.TheCarIndex, 1));
        SlopeValue = GameConstData.GetSlopeValue(Data.TheLevel - 1);
    }

    public override void CarBehaviour() {
        // A slider value just above zero keeps GetCurrentRealSpeed off its coasting branch, so the
        // throttle part steps down at CarDecrease instead.
        if (Data.CarCurrentPowerValue == 0) {
            OutOfPower();
        }
        CalculateCurrentRealSpeed();
        if (NextState != null) {
            NextState.CarBehaviour();
        }
    }

    private void CalculateCurrentRealSpeed() {
        // The speed written here uses the slope part from the previous call, and the slope step
        // after it may then rewrite SliderTargetSpeed for the next call.
        SliderTargetSpeedLerp();
        GetCurrentRealSpeed();
        SlopeTargetSpeedLerp();
    }

    private float CalculateAccelerateSpeed() {
        if (Data.TheMidPoint == null) {
            return 0;
        }
        float result = 0;
        Vector3 StandardVector = Vector3.zero;
        bool IsUp = true;
        if (Data.TheNextMidPoint.position.y < Data.TheMidPoint.position.y) {
            IsUp = false;
        }
        StandardVector = Data.TheNextMidPoint.position - Data.TheMidPoint.position;
        if (!IsUp) {
            StandardVector = -StandardVector;
        }
        // This is the elevation in degrees divided by SlopeValue, made negative uphill: a 30°
        // climb with SlopeValue 300 gives -(90-60)/300 = -0.1. TheNextMidPoint must be set
        // whenever TheMidPoint is.
        result = (90.0f - Vector3.Angle(Vector3.up, StandardVector)) / SlopeValue;
        if (IsUp) {
            result = -result;
        }
        return result;
    }

    private void OutOfPower() {
        Data.TheSliderValue = 0.00001f;
    }

    private void SliderTargetSpeedLerp() {
        // The target moves by at most CarDecrease down or CarIncrease up per call and snaps once
        // it is within one step. Example: target 0, slider 0.5 and CarIncrease 0.01 give -0.5, so
        // the target rises to 0.01.
        float TempDistance = SliderTargetSpeed - Data.TheSliderValue;
        if (TempDistance == 0) {
            return;
        }
        if (TempDistance > CarDecrease) {
            SliderTargetSpeed -= CarDecrease;
        }
        else if (TempDistance > 0 && TempDistance <= CarDecrease 
            || TempDistance >= -CarIncrease && TempDistance < 0) {
            SliderTargetSpeed = Data.TheSliderValue;
        }
        else if (TempDistance < -CarIncrease) {
            SliderTargetSpeed += CarIncrease;
        }
    }
    

    private void SlopeTargetSpeedLerp() {
        float SlopeSpeed = CalculateAccelerateSpeed();
        // On near-flat track the slope part is folded into the throttle part, so the total speed
        // does not jump when the slope part is cleared.
        if (Data.TheCurrentRealSpeed >= 0 && SlopeSpeed < 0.0001f && SlopeSpeed > -0.0001f) {
            SlopeTargetSpeed = 0;
            SliderTargetSpeed = Data.TheCurrentRealSpeed;
            return;
        }
        SlopeTargetSpeed = Mathf.Lerp(SlopeTargetSpeed, SlopeSpeed, 0.012f);
    }

    private void GetCurrentRealSpeed() {
        if(Data.TheSliderValue == 0 && Data.CarCurrentPowerValue > 0) {
            // Coasting loses 2% of the speed per call and snaps to 0 below 0.001. The throttle
            // part is rewritten so that slider plus slope still matches the speed.
            Data.TheCurrentRealSpeed -= Data.TheCurrentRealSpeed / 50.0f;
            if(Data.TheCurrentRealSpeed <= 0.001f) {
                Data.TheCurrentRealSpeed = 0;
            }
            SliderTargetSpeed = Data.TheCurrentRealSpeed - SlopeTargetSpeed;
        }
        else {
            Data.TheCurrentRealSpeed = SliderTargetSpeed + SlopeTargetSpeed;
        }
    }

    private int GetCarUpgradeValue(int CarIndex, int Index) {
        int TheCarUpgradeArrayIndex = (CarIndex - 1) * 4 + Index;
        return PermanentData.carUpgradeData[TheCarUpgradeArrayIndex];
    }

    public void SpeedReset() {
        SliderTargetSpeed = 0;
        SlopeTargetSpeed = 0;
    }
}
