/*
 * Loads the fixed scenery file "level13" for the start scene when the object awakes, then sets the
 * main camera's culling and the skybox according to IsPhoneBad. The parsing mirrors the level
 * loader: the first line sets the light probes and lightmap, and each later line instantiates one
 * prefab with its transform and lightmap offsets. A tab-separated tail on a line gives per-child
 * offsets. GameTemporaryData is not used, so the result does not depend on the current level.
 */
using UnityEngine;
using System.Text;
public class LoadStartScene : MonoBehaviour {
	public Material SceneSkyBox;
	StringBuilder LineForParent = new StringBuilder(string.Empty);
	StringBuilder LineForChild = new StringBuilder(string.Empty);
	StringBuilder Type = new StringBuilder(string.Empty);
	StringBuilder Name = new StringBuilder(string.Empty);
	StringBuilder Layer = new StringBuilder(string.Empty);
	StringBuilder Position = new StringBuilder(string.Empty);
	StringBuilder Rotation = new StringBuilder(string.Empty);
	StringBuilder Scale = new StringBuilder(string.Empty);
	StringBuilder ParentLightMapOffset = new StringBuilder(string.Empty);
	StringBuilder ChildLightMapOffset = new StringBuilder(string.Empty);
	StringBuilder TextInfor;
	int Line;
	GameObject Normal;
	GameObject HighLoad;
	GameObject Static;
	bool IsChild;
	float[] Vec3 = new float[3];
	float[] Vec4 = new float[4];
	StringBuilder StrTemp = new StringBuilder(string.Empty);
    void Awake()
    {	
		Normal = new GameObject();
		HighLoad = new GameObject();
		Static = new GameObject();
		Normal.name = "Normal";
		HighLoad.name = "HighLoad";
		Static.name = "Static";
		LoadSceneFromText();
		SetSkyBox();
    }

	void SetSkyBox(){
		// Holds one entry per layer, and zero entries keep the camera's far clip distance. Only
		// layers 8 and 9 are culled early: nearer when IsPhoneBad is set (50 and 100) than
		// otherwise (200 and 300).
		float[] Arr = new float[32];
		if(PhoneEnvironment.IsPhoneBad)
		{
			Arr[8] = 50;
			Arr[9] = 100;
		}else{
			Arr[8] = 200;
			Arr[9] = 300;
			// The skybox is left unchanged when IsPhoneBad is set.
			RenderSettings.skybox = SceneSkyBox;
		}
		Camera.mainCamera.layerCullDistances = Arr;
	}
	
	void LoadSceneFromText(){
		// Each row is handled at its newline, so text after the last newline is ignored. A tab
		// switches the rest of the row to child offsets.
		TextInfor = new StringBuilder(Resources.Load("level13").ToString());
		for(int i=0;i<TextInfor.Length;++i){
			if(TextInfor[i] == '\n'){
				if(Line == 0){
					GetLightMap(LineForParent);
				}else{
					AnalyzeInformation();
				}
				Line++;
				Clear();
				IsChild = false;
			}else{
				if(TextInfor[i] == '\t')
					IsChild = true;
				else{
					if(!IsChild){
						LineForParent.Append(TextInfor[i]);
					}else{
						LineForChild.Append(TextInfor[i]);
					}
				}
			}
		}
	}
	void GetLightMap(StringBuilder Str){
		StringBuilder TempStr = new StringBuilder(string.Empty);
		int i = 0;
		// There is no bound check here, so the header row must contain a space before its end.
		for(; Str[i] != ' ';++i){
			TempStr.Append(Str[i]);
		}
		LightmapSettings.lightProbes = (LightProbes)Resources.Load(TempStr.ToString());
		i = i+1;
		TempStr.Remove(0,TempStr.Length);
		for(; i < Str.Length && Str[i] != ' ';++i){
			TempStr.Append(Str[i]);
		}
		LightmapData[] lightmapDatas = new LightmapData[1];
		lightmapDatas[0] = new LightmapData();
		// A single lightmap slot is installed, and the objects below point at it with
		// lightmapIndex 0.
		lightmapDatas[0].lightmapFar = (Texture2D)Resources.Load(TempStr.ToString());
		LightmapSettings.lightmaps = lightmapDatas;
	}
	void AnalyzeInformation(){
		int Start = 0;
		Start = GetCurrentString(LineForParent,Type,Start,' ');
		Start = GetCurrentString(LineForParent,Name,Start,' ');
		Start = GetCurrentString(LineForParent,Layer,Start,' ');
		Start = GetCurrentString(LineForParent,Position,Start,' ');
		Start = GetCurrentString(LineForParent,Rotation,Start,' ');
		Start = GetCurrentString(LineForParent,Scale,Start,' ');
		Start = GetCurrentString(LineForParent,ParentLightMapOffset,Start,' ');
		// Checked before Resources.Load, so skipped HighLoad objects cost no loading.
		if(Type.ToString().Equals("HighLoad") && PhoneEnvironment.IsPhoneBad)
			return;
		Object PrefabObject= Resources.Load(Name.ToString(),typeof(GameObject));
		GameObject SceneObject = null;
		// Besides being non-null, the loaded object's runtime type name must be exactly
		// UnityEngine.GameObject.
		if(PrefabObject != null && PrefabObject.GetType().ToString().Equals("UnityEngine.GameObject")){
			SceneObject = (GameObject)Instantiate(PrefabObject);
			SceneObject.transform.position = StringToVector3(Position);
			SceneObject.transform.eulerAngles = StringToVector3(Rotation);
			SceneObject.transform.localScale = StringToVector3(Scale);
			if(SceneObject.GetComponent<Renderer>()!=null)
			{
				SceneObject.renderer.lightmapIndex = 0;
				SceneObject.renderer.lightmapTilingOffset = StringToVector4(ParentLightMapOffset);
			}
			
			if(LineForChild.Length > 0 ){
				Start = 0;
				// Offsets are matched to children by position: the loop reads one token per child
				// whether or not the child has a renderer.
				int Count = SceneObject.transform.GetChildCount();
				for(int i=0;i<Count;++i){
					Start = GetCurrentString(LineForChild,ChildLightMapOffset,Start,' ');
					if(SceneObject.transform.GetChild(i).renderer != null){
						SceneObject.transform.GetChild(i).renderer.lightmapIndex = 0;
						SceneObject.transform.GetChild(i).renderer.lightmapTilingOffset = StringToVector4(ChildLightMapOffset);
					}
					ChildLightMapOffset.Remove(0,ChildLightMapOffset.Length);
				}
			}
		}
	}
		
	
	/// <summary>
	/// Empties every buffer so the next row starts from nothing, since the parse helpers only
	/// append.
	/// </summary>
	void Clear(){
		LineForParent.Remove(0,LineForParent.Length);
		LineForChild.Remove(0,LineForChild.Length);
		Type.Remove(0,Type.Length);
		Name.Remove(0,Name.Length);
		Layer.Remove(0,Layer.Length);
		Position.Remove(0,Position.Length);
		Rotation.Remove(0,Rotation.Length);
		Scale.Remove(0,Scale.Length);
		ParentLightMapOffset.Remove(0,ParentLightMapOffset.Length);
		ChildLightMapOffset.Remove(0,ChildLightMapOffset.Length);
	}
	
	/// <summary>
	/// Returns the index just past the delimiter, or Length + 1 at the end of the text, so
	/// successive calls walk a row field by field.
	/// </summary>
	int GetCurrentString(StringBuilder SourceStr,StringBuilder ResultStr,int Start,char EndChar){
		for(int Size = SourceStr.Length;Start<Size && SourceStr[Start]!=EndChar;++Start){
			ResultStr.Append(SourceStr[Start]);
		}
		Start = Start + 1;
		return Start;
	}
	/// <summary>
	/// Shares StrTemp with StringToVector4 and leaves it empty on return; "0_180_0" gives (0, 180,
	/// 0).
	/// </summary>
	Vector3 StringToVector3(StringBuilder Vec){
		int TempSign = 0, Sign = 0, MaxLen = Vec.Length;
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
	/// Expects four '_'-separated parts; a fifth would overrun Vec4.
	/// </summary>
	Vector4 StringToVector4(StringBuilder Vec){
		int TempSign = 0, Sign = 0, MaxLen = Vec.Length;
		while(TempSign <= Vec.Length){
			if(TempSign == MaxLen || Vec[TempSign] == '_'){
				Vec4[Sign] = StringToFloat(StrTemp);
				Sign++;
				StrTemp.Remove(0,StrTemp.Length);
			}else{
				StrTemp.Append(Vec[TempSign]);
			}
			TempSign++;
		}
		return new Vector4(Vec4[0],Vec4[1],Vec4[2],Vec4[3]);
	}
	/// <summary>
	/// Builds the integer part as Result * 10 + digit and adds each fraction digit divided by 10,
	/// 100 and so on, so "3.25" gives 3 + 0.2 + 0.05.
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
}
