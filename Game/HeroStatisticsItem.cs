// HeroStatisticsItem.cs
using UnityEngine;

public class HeroStatisticsItem : Repeater {
	
	Layout_HeroStatisticsItem _mLayout;
	
	Layout_HeroStatisticsItem _layout
	{
		get
		{
			if(_mLayout == null)
			{
				_mLayout = GetComponent<Layout_HeroStatisticsItem>();
			}
			return _mLayout;
		}
	}
	
	public UISlider barHurt	{get{return _layout.barHurt;}}
	public UILabel txtHurt	{get{return _layout.txtHurt;}}

	#region API
	/// <summary>
	/// Resets the bar to 0, then animates to the ratio, e.g. 50 of 200 gives 0.25. A zero or
	/// negative value leaves the bar empty and avoids dividing by zero.
	/// </summary>
	public void UpdateContent(int hurt, int maxHurt)
	{
		txtHurt.text = hurt.ToString();
		barHurt.value = 0;
		
		if(hurt>0 && maxHurt>0){
			Pool.GetComponent<SmoothSlider>(barHurt).Do((float)hurt/maxHurt,1f, null, true);
		}
	}
	#endregion
	
}
