/* Stand-in for Unity's UI (UnityEngine.UI): a label's text and an image's fill. */

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public float fillAmount = 1;
	}
}
