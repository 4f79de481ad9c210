// Stand-in for Unity's UI (uGUI), not Unity's code: plain holders of what the scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour { public bool interactable = true; }
}
