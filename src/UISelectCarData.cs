/*
 * Holds inspector-assigned arrays of upgrade buttons, cost sprites, upgrade and information
 * sprites, and cost labels. It has no logic.
 */
using UnityEngine;

public class UISelectCarData : MonoBehaviour {

    public Transform[] UpgradeButton;
    public Transform[] CostSprite;
    public UISprite[] UpgradeSprite;
    public UISprite[] InformationSprite;
    public UILabel[] CostLabel;
    

}
