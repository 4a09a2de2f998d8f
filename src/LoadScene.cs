/*
 * Builds the current level's scenery from the text resource "level"+TheLevel, then sets the skybox
 * and marks the scene finished in GameTemporaryData. The first line names the light probes and the
 * lightmap. Each later line describes one prefab instance with its transform and lightmap offset,
 * optionally followed by a tab and one offset per child. Instances are grouped under the Normal,
 * HighLoad or Static root by their type field.
 */
using UnityEngine;
using System.Text;
public class LoadScene : MonoBehaviour {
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
	GameTemporaryData Data;
	bool IsChild;
	float[] Vec3 = new float[3];
	float[] Vec4 = new float[4];
	StringBuilder StrTemp = new StringBuilder(string.Empty);
    void Start()
    {	
		Data = GameTemporaryData.GetGameDataObject();
		Normal = new GameObject();
		HighLoad = new GameObject();
		Static = new GameObject();
		Normal.name = "Normal";
		HighLoad.name = "HighLoad";
		Static.name = "Static";
		LoadSceneFromText();
		SetSkyBox();
		Data.TheSceneFinished = true;
    }
	void SetSkyBox(){
		if(PhoneEnvironment.IsPhoneBad)
			return;
		RenderSettings.skybox = ConstResources.GetSkyBox(1);
		// Levels 16 and up replace the first skybox with the second. When IsPhoneBad is set,
		// whatever skybox is already in place is kept.
		if(Data.TheLevel >= 16)
			RenderSettings.skybox = ConstResources.GetSkyBox(2);
	}
	void LoadSceneFromText(){
		TextInfor = new StringBuilder(Resources.Load("level"+Data.TheLevel).ToString());
		// A line is processed only when its newline arrives, so a final line without one is never
		// loaded. Characters before the first tab go to LineForParent, and all later ones, tabs
		// excluded, go to LineForChild.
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
	/// <summary>
	/// The header must contain a space, because the first loop has no length check. The first token
	/// loads as LightProbes and the second as the far texture of the only lightmap, index 0, which
	/// every object below refers to.
	/// </summary>
	void GetLightMap(StringBuilder Str){
		StringBuilder TempStr = new StringBuilder(string.Empty);
		int i = 0;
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
		lightmapDatas[0].lightmapFar = (Texture2D)Resources.Load(TempStr.ToString());
		LightmapSettings.lightmaps = lightmapDatas;
	}
	/// <summary>
	/// Reads seven space-separated fields in a fixed order; a missing field leaves its buffer
	/// empty.
	/// </summary>
	void AnalyzeInformation(){
		int Start = 0;
		Start = GetCurrentString(LineForParent,Type,Start,' ');
		Start = GetCurrentString(LineForParent,Name,Start,' ');
		Start = GetCurrentString(LineForParent,Layer,Start,' ');
		Start = GetCurrentString(LineForParent,Position,Start,' ');
		Start = GetCurrentString(LineForParent,Rotation,Start,' ');
		Start = GetCurrentString(LineForParent,Scale,Start,' ');
		Start = GetCurrentString(LineForParent,ParentLightMapOffset,Start,' ');
		// HighLoad objects are skipped when IsPhoneBad is set, before their prefab is loaded.
		if(Type.ToString().Equals("HighLoad") && PhoneEnvironment.IsPhoneBad)
			return;
		Object PrefabObject= Resources.Load(Name.ToString(),typeof(GameObject));
		
		GameObject SceneObject = null;
		// A name that doesn't resolve to a GameObject prefab produces nothing.
		if(PrefabObject != null){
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
				int Count = SceneObject.transform.GetChildCount();
				for(int i=0;i<Count;++i){
					// One offset is consumed per child even when that child has no renderer, so
					// the nth offset always belongs to the nth child.
					Start = GetCurrentString(LineForChild,ChildLightMapOffset,Start,' ');
					if(SceneObject.transform.GetChild(i).renderer != null){
						SceneObject.transform.GetChild(i).renderer.lightmapIndex = 0;
						SceneObject.transform.GetChild(i).renderer.lightmapTilingOffset = StringToVector4(ChildLightMapOffset);
					}
					// GetCurrentString appends, so the buffer must be emptied before the next
					// child.
					ChildLightMapOffset.Remove(0,ChildLightMapOffset.Length);
				}				
			}
			
			if(Type.ToString().Equals("Normal")){
				SceneObject.transform.parent = Normal.transform;
			}
			else if(Type.ToString().Equals("HighLoad")){
				SceneObject.transform.parent = HighLoad.transform;
			}
			else{
				SceneObject.transform.parent = Static.transform;
			}
		}
	}
		
	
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
	/// Copies from Start up to EndChar or the end of the text and returns the index past the
	/// delimiter. In "Normal Rock ..." a call from 0 yields "Normal" and returns 7.
	/// </summary>
	int GetCurrentString(StringBuilder SourceStr,StringBuilder ResultStr,int Start,char EndChar){
		for(int Size = SourceStr.Length;Start<Size && SourceStr[Start]!=EndChar;++Start){
			ResultStr.Append(SourceStr[Start]);
		}
		Start = Start + 1;
		return Start;
	}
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
	/// Splits the same way as StringToVector3 but into four parts, so "0.5_0.5_0_0" gives (0.5,
	/// 0.5, 0, 0). The result becomes the renderer's lightmap tiling and offset.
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
	/// Handles digits, one '.', and a '-' anywhere. Any 'E' yields 0, so "1E-05" reads as 0.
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
