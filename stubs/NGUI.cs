// Stand-in for the NGUI widgets (global namespace): a widget's colour, a sprite's name and fill, a
// label's text. Setting a sprite or a text prints it, as a player would see it. NGUI sends OnClick
// to a tapped widget: the runner's `click` does that.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}

public class UISprite : UIWidget
{
	string sprite;
	float fill = 1;

	public string spriteName
	{
		get { return sprite; }
		set { sprite = value; Host.Log("sprite " + name + ": " + value); }
	}

	/// <summary>0 to 1.</summary>
	public float fillAmount
	{
		get { return fill; }
		set { fill = value < 0 ? 0 : value > 1 ? 1 : value; }
	}
}

public class UILabel : UIWidget
{
	string label;

	public string text
	{
		get { return label; }
		set { label = value; Host.Log("label " + name + ": " + value); }
	}
}

public class UIAtlas : MonoBehaviour { }
