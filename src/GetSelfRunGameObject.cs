/*
 * Scene objects register themselves by their inspector-set OBJECTTYPE in Awake, and other code
 * fetches them through the static getters. Balloons collect in a list that GetFireBalloons hands
 * over once, and DeleteAll clears every slot.
 */
using UnityEngine;

using System.Collections.Generic;

public class GetSelfRunGameObject : MonoBehaviour 	
{
	private static GameObject StartRod = null;															

	private static GameObject SuccessTip = null;

	private static GameObject TipsCard = null;

	private static GameObject AirShip = null;

	private static List<GameObject> FireBallons = null;

	public OBJECTTYPE ObjectType;

	private GetSelfRunGameObject()
	{
	}

	private void Awake()
	{
		RegisterByType ();
	}

	private void RegisterByType()
	{
		switch(ObjectType)
		{
			case OBJECTTYPE.StartRod:
			{
				StartRod = this.gameObject;

				break;
			}

			case OBJECTTYPE.SuccessTip:
			{
				SuccessTip = this.gameObject;

				break;
			}

			case OBJECTTYPE.TipsCard:
			{
				TipsCard = this.gameObject;

				break;
			}

			case OBJECTTYPE.FireBalloon:
			{
				// The list is created lazily by the first balloon, so it stays null if no balloon
				// registers.
				if(FireBallons == null)
				{
					FireBallons = new List<GameObject>();
				}

				FireBallons.Add(this.gameObject);

				break;
			}

		    case OBJECTTYPE.AirShip:
			{
                AirShip = this.gameObject;

		        break;
			}

			default:
			{
				// Any ObjectType without a case throws here, so a misconfigured object fails in
				// its own Awake.
				throw new System.Exception("Error Type!");
			}
		}
	}

	public static GameObject GetSuccessTip()
	{
		return SuccessTip;
	}

	public static GameObject GetStartRod()
	{
		return StartRod;
	}

	public static GameObject GetTipsCard()
	{
		return TipsCard;
	}

	public static GameObject GetAirShip()
	{
		return AirShip;
	}

	public static List<GameObject> GetFireBalloons()
	{
	    List<GameObject> balloons = FireBallons;

        // Clearing the field means a second call returns null until balloons register again.
        FireBallons = null;

	    return balloons;
	}

	public static void DeleteAll()
	{
		StartRod = null;

		SuccessTip = null;

		TipsCard = null;

		AirShip = null;

		FireBallons = null;
	}
}
