// Stand-in for the engine's UI components that the scripts call, and the social namespaces that
// MenuManager names but does not use.
namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter {
	class GameCenterPlatform {
	}
}
