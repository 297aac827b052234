// Stand-in for the NGUI widget kit: the widgets, atlas and camera members that the game's scripts
// call, holding their values. Nothing is drawn; the player sends the clicks, drags and selections
// that NGUI's UICamera would.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
}

public class UISlicedSprite : UISprite
{
}

public class UILabel : UIWidget
{
	public string text = "";
}

/// A named sprite atlas; its art is not here.
public class UIAtlas : Object
{
}

public class UICamera : MonoBehaviour
{
	public enum ClickNotification { None, Always }

	public class MouseOrTouch
	{
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	/// The touch that the current event came from.
	public static MouseOrTouch currentTouch = new MouseOrTouch();
}

public class IgnoreTimeScale : MonoBehaviour
{
	double last = Time.real;

	/// The unscaled seconds since the previous call, or since the script was made.
	protected float UpdateRealTimeDelta()
	{
		float delta = (float)(Time.real - last);
		last = Time.real;
		return delta;
	}
}
