/*
 * Waits one frame after Start, then loads the scene named in GameTemporaryData: vRSceneName when
 * IsVrScene is set, otherwise TheSceneName.
 */
using UnityEngine;
using System.Collections;

//过渡场景（MidScene、VrMidScene）：一帧后加载下一个场景
public class LoadingScene : MonoBehaviour {
	public bool IsVrScene;//VrMidScene勾选：加载vRSceneName，否则加载TheSceneName

	void Start () {
		StartCoroutine("LoadNextScene");
	}

	IEnumerator LoadNextScene()
	{
		yield return 1;
		GameTemporaryData Data = GameTemporaryData.GetGameDataObject();
		Application.LoadLevel(IsVrScene ? Data.vRSceneName : Data.TheSceneName);
	}
}
