    /*
     * Shows or hides this map object from the static IsSelectScenePanel flag, which UIManager
     * sets, and exposes the assigned map and path-line transforms through static fields.
     * FixedUpdate acts only when the flag differs from the last state it applied. On entering, it
     * restores scale and moves each child to x -75; on leaving, it shrinks the object to zero
     * scale.
     */
    using UnityEngine;

public class UISceneMap : MonoBehaviour {

    public Transform TargetSceneMap;
    public Transform TargetPathLine;
    public static bool IsSelectScenePanel = false;
    public static Transform SceneMap;
    public static Transform PathLine;
    bool IsInSelectScenePanel;
    Transform MyTransform;

    void Awake()
    {
        IsInSelectScenePanel = false;
        // Static fields outlive a scene load, so the flag is cleared here to stop a stale value
        // from showing the map.
        IsSelectScenePanel  = false;        
        SceneMap            = TargetSceneMap;
        PathLine            = TargetPathLine;
        MyTransform         = transform;   
    
    }
	void FixedUpdate () {
        if (IsSelectScenePanel && !IsInSelectScenePanel)
        {
            MyTransform.localScale = Vector3.one;
            for (int i = 0; i < MyTransform.childCount; i++)
            {
                MyTransform.GetChild(i).localScale = Vector3.one;
                MyTransform.GetChild(i).localPosition = new Vector3(-75, 0, 0);
            }
                
            IsInSelectScenePanel             = true;
        }

        if (!IsSelectScenePanel && IsInSelectScenePanel)
        {
            MyTransform.localScale = Vector3.zero;
            IsInSelectScenePanel             = false;
        }
            
        
	}
}
