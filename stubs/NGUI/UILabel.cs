// Stand-in for NGUI's UILabel (written from the game's calls).
public class UILabel : UIWidget
{
	public string text = "";
}
