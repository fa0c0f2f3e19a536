using UnityEngine;

public class ResolutionManager
{
	public enum eLayoutSize
	{
		eIPhone = 0,
		eIPad
	};
	public static readonly ResolutionManager Instance = new ResolutionManager();

	// an iPad's screen is 4:3, an iPhone's 3:2 or wider
	public eLayoutSize LayoutSize => Screen.width < Screen.height * 1.4f ? eLayoutSize.eIPad : eLayoutSize.eIPhone;
}
