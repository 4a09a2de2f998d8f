/*
 * Shows a "Tutorial" label, with its first child as a backdrop, when clicked or dragged, then
 * hides both 50 physics steps later.
 */
using UnityEngine;

public class SliderTips : MonoBehaviour {

    UILabel MyLabel;
    Transform BackSprite;
    int SpaceTime = 0;
	// Use this for initialization
	void Start () {
        MyLabel = transform.GetComponent<UILabel>();
        BackSprite = transform.GetChild(0);
	}
	
	void FixedUpdate () {
        // SpaceTime 0 means idle. OnClick and OnDrag set it to 100, and each step adds one, so a
        // fresh click or drag restarts the 50-step count.
        if (SpaceTime == 0)
        {
            return;
        }
        else if (SpaceTime >=  100)
        {
            SpaceTime++;
        }

        if (SpaceTime == 150)
        {
            MyLabel.text = string.Empty;
            BackSprite.localScale = Vector3.zero;
            SpaceTime = 0;
        }
	}

    void OnClick()
    {
        MyLabel.text = "Tutorial";
        BackSprite.localScale = Vector3.one;
        SpaceTime = 100;
    }
    void OnDrag()
    {
        MyLabel.text = "Tutorial";
        BackSprite.localScale = Vector3.one;
        SpaceTime = 100;
    }
}
