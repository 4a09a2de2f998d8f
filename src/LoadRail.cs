/*
 * Builds the level's rail network. A text resource is parsed into parallel per-rail lists, each
 * row becomes a positioned clone of a template rail, and the lists and the waypoint paths built
 * from them are handed to the shared GameTemporaryData. Index i in every list, row i of the text
 * and Rail_(i+1) are the same rail. Child fields hold list indices, with -1 meaning none. Awake's
 * order matters: cloning needs the parsed lists, and path building reads the published data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
public class LoadRail : MonoBehaviour {
	public Transform RailsParent;

	private GameObject Rails;
	GameTemporaryData Data;
	/// <summary>
	/// These lists are static and GetData gives Data references to them, so ClearList must empty
	/// them before each parse or the earlier rails would stay.
	/// </summary>
	static List<GameObject> RailObject = new List<GameObject>();
	List<Vector3> Position = new List<Vector3>();
	List<Vector3> Rotation = new List<Vector3>();
	List<Vector3> Scale = new List<Vector3>();
	static List<int> Parent = new List<int>();
	static List<int> LeftChild = new List<int>();
	static List<int> RightChild = new List<int>();
	static List<string> Direction = new List<string>();
	static List<string> RailName = new List<string>();
	static List<int> RailSign = new List<int>();
	float[] Vec3 = new float[3];
	static float[] WrapSlider = new float[]{0.5f,0.625f,0.75f,0.875f,
									 0.5f,0.625f,0.75f,0.875f,
									 0.5f,0.625f,0.75f,0.875f,
									 2,2,2,2,2,
									 0.5f,0.625f,0.75f,0.875f,
									 0.5f,0.625f,0.75f,0.875f,2,2};
	StringBuilder StrTemp = new StringBuilder(string.Empty);
    void Awake()
    {
		Data = GameTemporaryData.GetGameDataObject();
		Rails = new GameObject();
		Rails.name = "Rails";
		ClearList();
		ParseRailText(new StringBuilder(Resources.Load("raillevel"+Data.TheLevel).ToString()));
		RebuildRail();
		GetData();
    }
	void RebuildRail(){
		for(int i=0;i<RailName.Count;++i){
			// The clone is appended to RailObject so that its index matches its parsed row.
			GameObject SingleRail = (GameObject)Instantiate(RailsParent.Find(RailName[i]).gameObject);
			SingleRail.name = "Rail_"+(i+1);
			SingleRail.transform.parent = Rails.transform;
			SingleRail.transform.eulerAngles = Rotation[i];
			SingleRail.transform.position = Position[i];
			SingleRail.transform.localScale = Scale[i];
			RailObject.Add(SingleRail);
		}
		// This runs only after every transform is final, because static batching fixes the meshes
		// in place.
		if(!PhoneEnvironment.IsPhoneBad)
			StaticBatchingUtility.Combine(Rails);
	}

	/// <summary>
	/// A field ends at a space, and its position on the line picks its list. A newline drops any
	/// text not followed by a space, so each line's last field also needs a trailing space. A tenth
	/// field on one line throws in AddElement.
	/// </summary>
	void ParseRailText(StringBuilder FileText){
		if(FileText == null)
			return;
		int PosSign = 0;
		StringBuilder Text = new StringBuilder(string.Empty);
		for(int i=0;i<FileText.Length;++i){
			if(FileText[i] == '\n'){
				Text.Remove(0,Text.Length);
				PosSign = 0;
			}else if(FileText[i] == ' '){
				AddElement(PosSign,Text);
				PosSign++;
				Text.Remove(0,Text.Length);
			}
			else{
				Text.Append(FileText[i]);
			}
		}
	}

	void ClearList(){
		RailObject.Clear();
		Position.Clear();
		Rotation.Clear();
		Scale.Clear();
		Parent.Clear();
		LeftChild.Clear();
		RightChild.Clear();
		Direction.Clear();
		RailName.Clear();
		RailSign.Clear();
	}

	void AddElement(int PosSign,StringBuilder Text){
		switch(PosSign){
			case 0:
				RailName.Add(Text.ToString());
				break;
			case 1:
				RailSign.Add((int)StringToFloat(Text));
				break;
			case 2:
				Direction.Add(Text.ToString());
				break;
			case 3:
				Parent.Add((int)StringToFloat(Text));
				break;
			case 4:
				LeftChild.Add((int)StringToFloat(Text));
				break;
			case 5:
				RightChild.Add((int)StringToFloat(Text));
				break;
			case 6:
				Position.Add(StringToVector3(Text));
				break;
			case 7:
				Rotation.Add(StringToVector3(Text));
				break;
			case 8:
				Scale.Add(StringToVector3(Text));
				break;
			default:throw new System.Exception(string.Empty);
		}
	}
	/// <summary>
	/// Splits on '_' and treats the end of the text as the last separator, so "1.5_-2_3" gives
	/// (1.5, -2, 3).
	/// </summary>
	Vector3 StringToVector3(StringBuilder Vec){
		int TempSign = 0,Sign = 0,MaxLen = Vec.Length;
		while(TempSign <= Vec.Length){
			if(TempSign == MaxLen || Vec[TempSign] == '_'){
				Vec3[Sign] = StringToFloat(StrTemp);
				Sign++;
				StrTemp.Remove(0,StrTemp.Length);
			}else{
				StrTemp.Append(Vec[TempSign]);
			}
			TempSign++;
		}
		return new Vector3(Vec3[0],Vec3[1],Vec3[2]);
	}
	/// <summary>
	/// A '-' anywhere negates the result, and any 'E' returns 0. "-12.5" builds 1, then 12, then 12
	/// + 5/10, and is negated to -12.5.
	/// </summary>
	float StringToFloat(StringBuilder Str){
		float Result = 0;
		float Sign = 1;
		bool IsGetFloat = false;
		float Base = 10;
		for(int i=0;i<Str.Length;++i){
			if(Str[i] == '-'){
				Sign = -1;				
			}else{
				if(Str[i] == 'E'){
					return 0;
				}
				if(Str[i] == '.'){
					IsGetFloat = true;
				}else{
					if(!IsGetFloat){
						Result = Result * 10 + (Str[i] - 48);
					}else{
						Result = Result + (Str[i] - 48) / Base;
						Base = Base * 10;
					}
				}
			}
		}
		Result = Result * Sign;
		return Result;
	}
	void GetData(){
		// These must be set before the path calls below, which read them through Data.
		Data.TheRailObject = RailObject;
		Data.TheParent = Parent;
		Data.TheLeftChild = LeftChild;
		Data.TheRightChild = RightChild;
		Data.TheDirection = Direction;
		Data.TheRailName = RailName;
		Data.TheRailSign = RailSign;	
		Data.TheWrapSlider = WrapSlider;
		if(IsNeedChangeRail())
			Data.TheRailPointsForChangeRailPath = GetRailPointsIsNormalPath(false);
		else 
			Data.TheRailPointsForChangeRailPath = null;
		Data.TheRailPointsForNoramlPath = GetRailPointsIsNormalPath(true);
	}
	/// <summary>
	/// Starts at rail 0 and sets RayNum = (childCount - 1) / 5, then adds RayNum - 1 child
	/// positions starting at child 2 * RayNum. It then follows one child, stopping when the id is
	/// -1. With 21 children, RayNum is 4 and children 8, 9 and 10 are added.
	/// </summary>
	Vector3[] GetRailPointsIsNormalPath(bool IsNormalPath){
		List<Vector3> Points = new List<Vector3>();
		int i = 0;
		while(i != -1){
			Transform RailTransform = Data.TheRailObject[i].transform;
			int Num = RailTransform.GetChildCount() - 1;
			int RayNum = Num / 5;
			int ChildId = RayNum * 2;
			for(int j = 0;j < RayNum - 1;++j){
				Points.Add(RailTransform.GetChild(ChildId+j).position);
			}
			if(IsNormalPath){
				i = GetRightChildIdFirst(i);
			}else{
				i = GetLeftChildIdFirst(i);
			}
		}
		return Points.ToArray();
	}
	/// <summary>
	/// Falls back to the left child, and a -1 result ends the walk.
	/// </summary>
	int GetRightChildIdFirst(int ParentId){
		if(Data.TheRightChild[ParentId] != -1){
			return Data.TheRightChild[ParentId];
		}else{
			return Data.TheLeftChild[ParentId];
		}
	}
	int GetLeftChildIdFirst(int ParentId){
		if(Data.TheLeftChild[ParentId] != -1){
			return Data.TheLeftChild[ParentId];
		}else{
			return Data.TheRightChild[ParentId];
		}
	}
	/// <summary>
	/// A fork, meaning a rail with both children set, is what makes the alternate path needed.
	/// </summary>
	bool IsNeedChangeRail(){
		for(int i=0;i<Parent.Count;++i){
			if(LeftChild[i] != -1 && RightChild[i] != -1){
				return true;
			}
		}
		return false;
	}
}
