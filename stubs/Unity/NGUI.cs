// Stand-in for the NGUI interface library: widgets, buttons, inputs, grids, wrap content and tweens
// as plain state holders. Nothing is drawn; the host's "show" prints labels' text and sprites' names.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

	public Color color { get; set; } = Color.white;
	public float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }
	public int depth { get; set; }
	public int width { get; set; } = 100;
	public int height { get; set; } = 100;
	public AspectRatioSource keepAspectRatio { get; set; }

	public virtual void MakePixelPerfect() { }
	public void SetDimensions(int w, int h)
	{
		if (w > 0) width = w;
		if (h > 0) height = h;
	}
}

public class UILabel : UIWidget
{
	public string text { get; set; } = "";
}

public class UISprite : UIWidget
{
	public string spriteName { get; set; } = "";
}

public class UI2DSprite : UIWidget
{
}

public class UIButton : MonoBehaviour
{
	public string normalSprite { get; set; }
	public string pressedSprite { get; set; }
	public string hoverSprite { get; set; }
	public string disabledSprite { get; set; }
	public bool isEnabled { get; set; } = true;
}

public class UIInput : MonoBehaviour
{
	public string value { get; set; } = "";
}

public class UIGrid : MonoBehaviour
{
	/// <summary>Lays the active children out; here they keep their order.</summary>
	public void Reposition() { }
}

/// <summary>
/// A pooled list: each child stands for one row. When enabled, it hands each child to
/// onInitializeItem with the real index -i for child i (rows run downwards), within minIndex.
/// </summary>
public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public OnInitializeItem onInitializeItem { get; set; }
	public int minIndex { get; set; }
	public int maxIndex { get; set; }

	OnInitializeItem done;

	void Update()
	{
		if (onInitializeItem == null || onInitializeItem == done) return;
		done = onInitializeItem;
		for (int i = 0; i < transform.childCount; i++)
			if (minIndex >= maxIndex || -i >= minIndex) onInitializeItem(transform.GetChild(i).gameObject, i, -i);
	}
}

public class UITweener : MonoBehaviour
{
	public void ResetToBeginning() { }
	public virtual void PlayForward() { enabled = true; }
	public void PlayReverse() { enabled = true; }
}

public class TweenWidth : UITweener
{
	public int from { get; set; }
	public int to { get; set; }

	public override void PlayForward()
	{
		base.PlayForward();
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.width = to;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from { get; set; } = Vector3.one;
	public Vector3 to { get; set; } = Vector3.one;
}

public class TweenColor : UITweener
{
	public Color from { get; set; } = Color.white;
	public Color to { get; set; } = Color.white;
}
