/*
 * Builds the train for the selected car index. It loads the head and tail prefabs from Resources,
 * clones the tail to fill the middle cars, and attaches the shared car effect under the head's
 * first child. It then publishes the cars to the shared temporary data and sets the flag GameRun
 * waits on.
 */
using UnityEngine;

public class LoadCars : MonoBehaviour 
{
    private const int carNum = 6;				// 列车数量

    public GameObject[] ObjectForChangerRail;// 变道要用到的对象

    private GameObject carHead;

    private GameObject carTail;

    private static GameObject[] Cars;

    private GameTemporaryData Data;

    // Use this for initialization
    void Start () 
    {
        Data = GameTemporaryData.GetGameDataObject();

        LoadCarsFromResources();

        AddEffectTransform(Cars[0].transform.GetChild(0));

        TransferData();
    }

    void LoadCarsFromResources()
    {
        carHead = Instantiate(Resources.Load("CarHead_" + Data.TheCarIndex)) as GameObject;

        carTail = Instantiate(Resources.Load("CarTail_" + Data.TheCarIndex)) as GameObject;

        carHead.name = "CarHead";
        carTail.name = "CarTail";

        Cars = new GameObject[carNum];

        Cars[0] = carHead;
        // With carNum at 6, slots 0 and 5 hold the head and tail, and the loop fills slots 1 to 4
        // as CarIn_2 to CarIn_5.
        Cars[Cars.Length - 1] = carTail;

        for (int i = 1; i < Cars.Length - 1; i++)
        {
            Cars[i] = Instantiate(carTail) as GameObject;

            Cars[i].name = "CarIn_" + (i + 1);
        }
    }

    void AddEffectTransform(Transform CarTransform)
    {
        Transform EffectTransform = ConstResources.GetCarEffect();

        // The effect is the one object held by ConstResources, so it is reparented rather than
        // copied, and only the head carries it.
        EffectTransform.parent = CarTransform;
        EffectTransform.localPosition = new Vector3(0, -0.8f, 0);
        EffectTransform.localEulerAngles = new Vector3(0, 90, 0);
    }

    void TransferData()
    {

        Data.TheCars = Cars;

        Data.TheCarLocalEulerAngles = new Vector3[Cars.Length];

        Data.TheCarRightVector = new Vector3[Cars.Length];

        Data.TheCarFinished = true;

		Data.TheObjectForChangeRail = ObjectForChangerRail;
    }
}
