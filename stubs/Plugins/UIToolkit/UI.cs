// Stands in for the UIToolkit UI library's runtime: the UI object that feeds touches to buttons and plays sounds,
// tweens run over frames with their easing, and the layouts.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI : MonoBehaviour
{
	public static UI instance;

	UIButton pressed;

	void Awake()
	{
		instance = this;
	}

	/// <summary>Nothing is heard: the clip's name is printed.</summary>
	public void playSound(AudioClip clip)
	{
		Console.WriteLine("sound " + clip.name);
	}

	/// <summary>A touch that begins on the front-most visible, enabled button and ends inside it raises its
	/// onTouchUpInside.</summary>
	void Update()
	{
		foreach (Touch touch in Input.touches) {
			Vector2 point = new Vector2(touch.position.x, touch.position.y - Screen.height);
			if (touch.phase == TouchPhase.Began) {
				pressed = ButtonAt(point);
			} else if (touch.phase == TouchPhase.Ended) {
				UIButton button = pressed;
				pressed = null;
				if (button != null && ButtonAt(point) == button) button.TouchUpInside();
			}
			break;
		}
	}

	static UIButton ButtonAt(Vector2 point)
	{
		UIButton front = null;
		foreach (UIToolkit toolkit in UIToolkit.all) {
			foreach (UIObject element in toolkit.elements) {
				UIButton button = element as UIButton;
				if (button != null && !button.hidden && !button.disabled && button.Contains(point) && (front == null || button.depth <= front.depth)) {
					front = button;
				}
			}
		}
		return front;
	}
}

/// <summary>A tween: each frame applies its eased progress, from 0 to 1 over its duration.</summary>
public class UIAnimation
{
	bool running = true;

	public Action onComplete;

	public UIAnimation(float duration, Func<float, float> ease, Action<float> apply)
	{
		UI.instance.StartCoroutine(Run(duration, ease, apply));
	}

	IEnumerator Run(float duration, Func<float, float> ease, Action<float> apply)
	{
		float elapsed = 0f;
		apply(ease(0f));
		while (elapsed < duration) {
			yield return null;
			elapsed += Time.deltaTime;
			apply(ease(Math.Min(1f, elapsed / duration)));
		}
		running = false;
		if (onComplete != null) onComplete();
	}

	/// <summary>Ends when the animation ends.</summary>
	public IEnumerator chain()
	{
		while (running) yield return null;
	}
}

public static class Easing
{
	public static class Quartic
	{
		public static float easeOut(float t)
		{
			return 1f - (1f - t) * (1f - t) * (1f - t) * (1f - t);
		}

		public static float easeInOut(float t)
		{
			return t < 0.5f ? 8f * t * t * t * t : 1f - 8f * (1f - t) * (1f - t) * (1f - t) * (1f - t);
		}
	}
}

public struct UIEdgeInsets
{
	public int top, left, bottom, right;

	public UIEdgeInsets(int all) { top = left = bottom = right = all; }
}

/// <summary>Holds child elements; hiding it hides them.</summary>
public abstract class UIAbstractContainer : UIObject
{
	public enum UIContainerVerticalAlignMode { Top, Middle, Bottom }

	protected readonly List<UIObject> children = new List<UIObject>();

	protected UIAbstractContainer(UIToolkit manager) : base(manager, 0) {}

	public override bool hidden {
		set {
			base.hidden = value;
			foreach (UIObject child in children) child.hidden = value;
		}
	}

	public void addChild(UIObject child)
	{
		child.parent = this;
		children.Add(child);
	}

	public void Clear()
	{
		children.Clear();
	}
}

public class UIAbsoluteLayout : UIAbstractContainer
{
	public UIAbsoluteLayout() : base(null) {}

	public void setContainerSize(float width, float height)
	{
		setSize(width, height);
	}
}

/// <summary>Keeps its children, content size and scroll offset; nothing scrolls on screen.</summary>
public class UIScrollableVerticalLayout : UIAbstractContainer
{
	Vector2 contentSize;

	public UIContainerVerticalAlignMode verticalAlignMode;
	public int zIndex;
	public bool pagingEnabled;
	public UIEdgeInsets edgeInsets;
	public bool disableScroll;

	public UIScrollableVerticalLayout(UIToolkit manager) : base(manager) {}

	public int scrollOffset { get; private set; }

	public void scrollTo(int newTop, bool animated)
	{
		scrollOffset = newTop;
	}

	public void beginUpdates() {}

	public void endUpdates() {}

	public void setContentSize(float width, float height)
	{
		contentSize = new Vector2(width, height);
	}

	public Vector2 getContentSize()
	{
		return contentSize;
	}
}
