// Stand-in for NGUI's UISprite (written from the game's calls).
public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}
