// Stand-in for NGUI's widgets and tweens (no registry serves NGUI): nothing is drawn, the widgets
// keep the values the scripts set, and the tweens move their transform frame by frame.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
	public int width = 100;
	public int height = 100;

	public Vector2 localSize { get { return new Vector2(width, height); } }
}

public class UISprite : UIWidget
{
	public string spriteName;

	// There is no atlas here, so the size stays.
	public void MakePixelPerfect()
	{
	}
}

public class UILabel : UIWidget
{
	public string text;
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public bool ignoreTimeScale = true;

	float mFactor;

	public void ResetToBeginning()
	{
		mFactor = 0f;
	}

	public void PlayForward()
	{
		enabled = true;
	}

	void Update()
	{
		mFactor = Mathf.Lerp(0f, 1f, mFactor + (ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime) / duration);
		Sample(mFactor);
		if (mFactor >= 1f)
		{
			enabled = false;
		}
	}

	protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
	}
}
