// Stand-in for Unity's post-processing stack v1 (UnityEngine.PostProcessing), of which
// src/UnityEngine/PostProcessing/MaterialFactory.cs is one file. Plain: the profile's bloom and user
// LUT switches and the camera component that holds the profile; nothing is drawn.
namespace UnityEngine.PostProcessing
{
	[System.Serializable]
	public class PostProcessingModel
	{
		public bool enabled;
	}

	[System.Serializable]
	public class BloomModel : PostProcessingModel { }

	[System.Serializable]
	public class UserLutModel : PostProcessingModel { }

	public class PostProcessingProfile : ScriptableObject
	{
		public BloomModel bloom = new BloomModel();
		public UserLutModel userLut = new UserLutModel();
	}

	public class PostProcessingBehaviour : MonoBehaviour
	{
		public PostProcessingProfile profile;
	}

	public static class GraphicsUtils
	{
		public static void Destroy(Object obj) { Object.Destroy(obj); }
	}
}
