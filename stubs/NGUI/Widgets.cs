// NGUI stand-in: the widgets the scripts set, with no drawing.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName = string.Empty;
	public float alpha = 1f;
}

public class UILabel : MonoBehaviour {
	public string text = string.Empty;
}

public class UIAtlas : MonoBehaviour {
	public Texture2D texture;
	public TextAsset spriteData;
}

// Sends the object's tap to its action, as NGUI's UIButtonMessage sends it to a function.
public class UIButtonMessage : MonoBehaviour {
	/// <summary>
	/// NGUI's Trigger also offers press, hover and double-click; this stub has OnClick alone.
	/// </summary>
	public enum Trigger { OnClick }

	public Trigger trigger = Trigger.OnClick;
	public System.Action action;

	void OnClick() {
		if (trigger == Trigger.OnClick && action != null) action();
	}
}
