// Stand-in for the UIToolkit plugin (sprite GUI): sprites and buttons placed in screen pixels,
// touches hit-tested each frame against the visible buttons, alpha and position tweens. No atlas and no
// mesh: a sprite is its file name, position, size, colour and hidden flag; its size comes from
// UIToolkit.frameSizes (file name -> pixels) or UIToolkit.defaultFrameSize. Positions are UIToolkit's:
// x the pixels from the screen's left, y minus the pixels from its top, z the depth (smaller is nearer).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIToolkit : MonoBehaviour {
	public static UIToolkit instance;	// the toolkit awoken last: the manager of buttons created without one
	public static Dictionary<string, Vector2> frameSizes = new Dictionary<string, Vector2>();
	public static Vector2 defaultFrameSize = new Vector2(100, 100);

	public List<UISprite> sprites = new List<UISprite>();
	public List<UIAnimation> animations = new List<UIAnimation>();
	UIButton pressed;

	void Awake() {
		instance = this;
	}

	public UISprite addSprite(string filename, int xPos, int yPos, int depth = 1) {
		return new UISprite(this, filename, xPos, yPos, depth);
	}

	// Runs the tweens one frame, then hands the mouse (Unity's screen pixels from the bottom left) to the
	// nearest visible button under it: onTouchDown on the press, onTouchUpInside on a release inside it.
	void Update() {
		foreach (UIAnimation a in animations.ToArray()) a.advance(Time.deltaTime);
		animations.RemoveAll(a => a.done);
		Vector3 m = Input.mousePosition;
		float fromTop = Screen.height - m.y;
		if (Input.GetMouseButtonDown(0)) {
			pressed = null;
			foreach (UISprite s in sprites) {
				UIButton b = s as UIButton;
				if (b != null && !b.hidden && b.contains(m.x, fromTop) && (pressed == null || b.position.z <= pressed.position.z)) pressed = b;
			}
			if (pressed != null) pressed.touchDown();
		}
		if (pressed != null && !Input.GetMouseButton(0)) {
			UIButton b = pressed;
			pressed = null;
			if (sprites.Contains(b) && !b.hidden && b.contains(m.x, fromTop)) b.touchUpInside();
		}
	}
}

public interface IPositionable {
	float width { get; }
	float height { get; }
	Vector3 position { get; set; }
}

public class UIObject : IPositionable {
	public UIToolkit manager;
	protected float _width;
	protected float _height;

	public Vector3 position { get; set; }
	public Color color { get; set; }
	public float width { get { return _width; } }
	public float height { get { return _height; } }

	public UIObject() {
		color = Color.white;
	}
}

public class UISprite : UIObject {
	public string filename;
	public bool hidden;
	public int value;

	public UISprite(UIToolkit manager, string filename, int xPos, int yPos, int depth) {
		this.manager = manager;
		this.filename = filename;
		Vector2 size;
		if (!UIToolkit.frameSizes.TryGetValue(filename, out size)) size = UIToolkit.defaultFrameSize;
		setSize(size.x, size.y);
		position = new Vector3(xPos, -yPos, depth);
		if (manager != null) manager.sprites.Add(this);
	}

	public void setSize(float width, float height) {
		_width = width;
		_height = height;
	}

	public bool contains(float pixelsFromLeft, float pixelsFromTop) {
		return pixelsFromLeft >= position.x && pixelsFromLeft <= position.x + width
			&& pixelsFromTop >= -position.y && pixelsFromTop <= -position.y + height;
	}

	public virtual void destroy() {
		if (manager == null) return;
		manager.sprites.Remove(this);
		manager.animations.RemoveAll(a => a.sprite == this);
	}
}

public class UIButton : UISprite {
	public string highlightedFilename;
	public event Action<UIButton> onTouchDown;
	public event Action<UIButton> onTouchUpInside;

	public UIButton(UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos, int depth) : base(manager, filename, xPos, yPos, depth) {
		this.highlightedFilename = highlightedFilename;
	}

	public static UIButton create(string filename, string highlightedFilename, int xPos, int yPos) {
		return create(UIToolkit.instance, filename, highlightedFilename, xPos, yPos);
	}

	public static UIButton create(UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos, int depth = 1) {
		return new UIButton(manager, filename, highlightedFilename, xPos, yPos, depth);
	}

	public void touchDown() {
		if (onTouchDown != null) onTouchDown(this);
	}

	public void touchUpInside() {
		if (onTouchUpInside != null) onTouchUpInside(this);
	}
}

// Placement on the screen, by fractions of it or pixels from its sides.
public static class IPositionableExtensions {
	public static void positionFromTopLeft(this IPositionable sprite, float percentFromTop, float percentFromLeft) {
		place(sprite, percentFromLeft * Screen.width, percentFromTop * Screen.height);
	}

	public static void pixelsFromTopLeft(this IPositionable sprite, int pixelsFromTop, int pixelsFromLeft) {
		place(sprite, pixelsFromLeft, pixelsFromTop);
	}

	public static void pixelsFromBottomLeft(this IPositionable sprite, int pixelsFromBottom, int pixelsFromLeft) {
		place(sprite, pixelsFromLeft, Screen.height - pixelsFromBottom - sprite.height);
	}

	public static void positionCenter(this IPositionable sprite) {
		place(sprite, (Screen.width - sprite.width) / 2, (Screen.height - sprite.height) / 2);
	}

	static void place(IPositionable sprite, float pixelsFromLeft, float pixelsFromTop) {
		sprite.position = new Vector3(pixelsFromLeft, -pixelsFromTop, sprite.position.z);
	}
}

// A tween of one property of a sprite, run by its toolkit's Update (by the last toolkit awoken when it
// has none; with no toolkit at all it ends at once). A new tween of the same property replaces the old.
public class UIAnimation {
	public UIObject sprite;
	public string property;
	public float duration;
	public float elapsed;
	public bool done;
	Func<float, float> ease;
	Action<float> apply;

	public UIAnimation(UIObject sprite, string property, float duration, Func<float, float> ease, Action<float> apply) {
		this.sprite = sprite;
		this.property = property;
		this.duration = duration;
		this.ease = ease;
		this.apply = apply;
		apply(ease(0));
		UIToolkit manager = sprite.manager != null ? sprite.manager : UIToolkit.instance;
		if (manager == null) {
			advance(duration);
			return;
		}
		manager.animations.RemoveAll(a => a.sprite == sprite && a.property == property);
		manager.animations.Add(this);
	}

	public void advance(float deltaTime) {
		elapsed += deltaTime;
		float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
		apply(ease(t));
		done = t >= 1;
	}
}

public static class UIObjectAnimationExtensions {
	public static UIAnimation alphaFromTo(this UIObject sprite, float duration, float start, float target, Func<float, float> ease) {
		return new UIAnimation(sprite, "alpha", duration, ease, t => {
			Color c = sprite.color;
			c.a = start + (target - start) * t;
			sprite.color = c;
		});
	}

	public static UIAnimation positionTo(this UIObject sprite, float duration, Vector3 target, Func<float, float> ease) {
		Vector3 start = sprite.position;
		return new UIAnimation(sprite, "position", duration, ease, t => sprite.position = start + (target - start) * t);
	}
}

public static class Easing {
	public static class Linear {
		public static float easeIn(float t) {
			return t;
		}
	}
}
