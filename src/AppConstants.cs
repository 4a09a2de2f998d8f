/*
 * Two enums with explicit values: PANEL starts at 1, OBJECTTYPE at 0.
 */
using UnityEngine;


public enum PANEL
{
    UIMainMenu=1,
    UIPlay=2
}

public enum OBJECTTYPE
{
    StartRod=0,
    SuccessTip=1,
    FireBalloon=2,
    AirShip=3,
    TipsCard=4
}
