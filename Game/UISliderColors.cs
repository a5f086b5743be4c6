using UnityEngine;

/// <summary>
/// Script that turns the color of the target widget depending on the value of the slider.
/// </summary>

[AddComponentMenu("NGUI/Examples/Slider Colors")]
[RequireComponent(typeof(UIProgressBar))]
public class UISliderColors : MonoBehaviour
{
	/// <summary>
	/// Widget that will have its color modified.
	/// </summary>

	public UISprite sprite;

	/// <summary>
	/// Colors to interpolate between.
	/// </summary>

	public Color[] colors = new Color[] { Color.red, Color.yellow, Color.green };

	UIProgressBar mBar;

	void Start ()
	{
		mBar = GetComponent<UIProgressBar>();
		// Runs once here so the sprite is coloured before the first frame is drawn.
		Update();
	}
	void  Update ()
	{
		if (sprite == null || colors.Length == 0) 
			return;

		float val = mBar.value;

		// Make it cycle more than once over the color range
		val *= (colors.Length - 1);

		// Figure out the index
		int index =  Mathf.FloorToInt(val);

		// Calculate the color
		Color c = colors[0];

		if (index >= 0)
		{
			// With three colours and value 0.75, val is 1.5 and index 1, so the colour is halfway
			// between colors[1] and colors[2].
			if (index + 1 < colors.Length)
			{
				float f = val - index;
				c = Color.Lerp(colors[index], colors[index + 1], f);
			}
			else if (index < colors.Length)
			{
				// Only a value of exactly 1 reaches here, giving the last colour.
				c = colors[index];
			}
			else
			{
				c = colors[colors.Length - 1];
			}
		}

		// Keeps the sprite's own alpha, so only its hue follows the bar.
		c.a = sprite.color.a;
		sprite.color = c;
	}
}
