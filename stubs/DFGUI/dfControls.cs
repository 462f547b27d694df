// Stand-in for the Daikon Forge GUI controls (dfControl and the control types the game uses).
using UnityEngine;

public class dfControl : MonoBehaviour
{
	internal static dfControl s_focused;
	public bool IsVisible = true;
	public bool IsEnabled = true;
	public Color32 Color = new Color32(255, 255, 255, 255);

	public void Show() { IsVisible = true; }
	public void Hide() { IsVisible = false; }
	public void Enable() { IsEnabled = true; }
	public void Disable() { IsEnabled = false; }
	public void Focus() { s_focused = this; }
	internal virtual string ScreenText { get { return null; } }
}

public class dfPanel : dfControl
{
}

public class dfLabel : dfControl
{
	public string Text = "";
	public Color32 BottomColor = new Color32(255, 255, 255, 255);
	internal override string ScreenText { get { return Color.Equals(new Color32(255, 255, 255, 255)) ? Text : Text + " [color " + Color.r + "," + Color.g + "," + Color.b + "]"; } }
}

public class dfButton : dfControl
{
	public enum ButtonState { Default, Focus, Disabled }

	public string Text = "";
	public string LocalizationKey; // the key whose text the language manager puts on the button
	public string BackgroundSprite, HoverSprite, FocusSprite;
	public Color32 NormalBackgroundColor, FocusBackgroundColor;
	public ButtonState State { get { return !IsEnabled ? ButtonState.Disabled : s_focused == this ? ButtonState.Focus : ButtonState.Default; } }
	internal override string ScreenText { get { return Text; } }
}

public class dfSprite : dfControl
{
	public string SpriteName = "";
	internal override string ScreenText { get { return SpriteName; } }
}

public class dfTextureSprite : dfControl
{
}

public class dfWebSprite : dfTextureSprite
{
	public string URL = "";
	internal override string ScreenText { get { return URL; } }
}

public class dfProgressBar : dfControl
{
	public float Value, MaxValue = 1;
	internal override string ScreenText { get { return Value + "/" + MaxValue; } }
}

public class dfSlider : dfControl
{
	public float Value, MaxValue = 100;
	public dfControl Thumb;
	internal override string ScreenText { get { return Value + "/" + MaxValue; } }
}

public class dfScrollPanel : dfControl
{
	public dfControl AddPrefab(GameObject prefab)
	{
		GameObject go = (GameObject)Instantiate(prefab);
		go.transform.parent = transform;
		return go.GetComponent<dfControl>();
	}
}
