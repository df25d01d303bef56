// Stand-in for SleekRender, a mobile post-process renderer: plain, the camera's component that the
// video setting switches on and off; nothing is drawn.
namespace SleekRender
{
	public class SleekRenderPostProcess : UnityEngine.MonoBehaviour { }
}
