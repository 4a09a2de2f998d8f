/*
 * Holds inspector-assigned arrays of buttons, stars, labels, rewards and progress bars. It has no
 * behavior of its own.
 */
using UnityEngine;

public class GetListArray : MonoBehaviour {
 
	public Transform[] Button;
	public Transform[] Stars;
	public UILabel[] Text;
	public UILabel[] Reward;
	public Transform[] ProgressBar;
	public UILabel[] Progress;
        public UIButtonScale[] ButtonScale;

}
