// Stand-in for Standard Assets' SunShafts image effect: keeps its blur radius, draws nothing.
namespace UnityStandardAssets.ImageEffects {

	public class SunShafts : UnityEngine.MonoBehaviour {
		public float sunShaftBlurRadius = 2.5f;
	}
}
