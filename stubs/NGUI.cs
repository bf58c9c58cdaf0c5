// Small working replacement for the NGUI UI kit: the widgets and the alpha tween that General uses.
// (UIViewport.cs in src is NGUI's own file.)
using System;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

/// <summary>Shown while enabled.</summary>
public class UILabel : MonoBehaviour
{
	public string text = "";
}

/// <summary>Shown while enabled.</summary>
public class UISprite : MonoBehaviour
{
}

/// <summary>
/// Fades the panel on its object: PlayForward to alpha 1, PlayReverse to 0, over duration seconds of
/// unscaled time, so it still plays while Time.timeScale is 0.
/// </summary>
public class TweenAlpha : MonoBehaviour
{
	public float duration = 0.5f;
	float to = -1f;

	public void PlayForward () { to = 1f; }

	public void PlayReverse () { to = 0f; }

	void Update ()
	{
		if (to < 0f) return;
		var panel = GetComponent<UIPanel> ();
		float step = Time.unscaledDeltaTime / duration;
		panel.alpha = panel.alpha < to ? Math.Min (to, panel.alpha + step) : Math.Max (to, panel.alpha - step);
	}
}
