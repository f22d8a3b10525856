// Stand-in for NGUI's widgets: a sprite's name, depth and alpha, a label's text. Nothing is drawn: the
// host's look prints them.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public int depth;

	float mAlpha = 1f;

	// From 0 (clear) to 1 (opaque).
	public float alpha { get { return mAlpha; } set { mAlpha = System.Math.Clamp(value, 0f, 1f); } }
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange (int min, int max) { return Random.Range(min, max + 1); }
}
