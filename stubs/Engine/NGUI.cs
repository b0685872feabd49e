// Stand-in for NGUI, the game's UI library: widgets, panel, root, anchor, scroll view, the event
// listener and the tweens, which really move their value from `from` to `to` over their duration.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public void MakePixelPerfect() { }
}

public class UISprite : UIWidget { public string spriteName = string.Empty; }
public class UILabel : UIWidget { public string text = string.Empty; }
public class UITexture : UIWidget { public Texture mainTexture; }
public class UIPanel : MonoBehaviour { public Vector2 clipOffset; }
public class UIAnchor : MonoBehaviour { public Camera uiCamera; }

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720, minimumHeight = 320, maximumHeight = 1536;
}

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition() { transform.localPosition = Vector3.zero; }
}

/// <summary>Hears OnClick on its object.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	void OnClick() { if (onClick != null) onClick(gameObject); }

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

/// <summary>Idle until played; plays after its delay and disables itself at the end. A tween whose
/// `from` equals its `to` was never set up, so it leaves its value alone.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f, delay;
	float factor, startTime;
	int direction = 1;
	bool playing;

	protected UITweener() { enabled = false; }

	public void PlayForward() { Play(1); }
	public void PlayReverse() { Play(-1); }
	void Play(int dir) { direction = dir; enabled = true; }

	public void ResetToBeginning()
	{
		playing = false;
		factor = direction < 0 ? 1f : 0f;
		Sample(factor);
	}

	void Update()
	{
		if (!playing) { playing = true; startTime = Time.time + delay; }
		if (Time.time < startTime) return;
		factor += (duration > 0f ? Time.deltaTime / duration : 1f) * direction;
		bool end = direction > 0 ? factor >= 1f : factor <= 0f;
		factor = Mathf.Clamp01(factor);
		Sample(factor);
		if (end) { enabled = false; playing = false; }
	}

	protected abstract void Sample(float f);
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void Sample(float f) { UIWidget w = GetComponent<UIWidget>(); if (w != null && from != to) w.alpha = Mathf.Lerp(from, to, f); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	protected override void Sample(float f) { UIWidget w = GetComponent<UIWidget>(); if (w != null && !from.Equals(to)) w.color = Color.Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { if (!from.Equals(to)) transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float f) { if (!from.Equals(to)) transform.localScale = Vector3.Lerp(from, to, f); }
}

/// <summary>Euler angles in degrees; value is the current rotation.</summary>
public class TweenRotation : UITweener
{
	public Vector3 from, to, value;
	protected override void Sample(float f) { if (!from.Equals(to)) value = Vector3.Lerp(from, to, f); }
}
