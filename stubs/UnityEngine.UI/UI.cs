// Stand-in for Unity's UI package (UnityEngine.UI): the texts, images, buttons and slider that the
// game's scripts read and write. Nothing is drawn; the player prints what they show.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public struct SpriteState
	{
		public Sprite disabledSprite;
	}

	public class Button : MonoBehaviour
	{
		public SpriteState spriteState;

		/// <summary>
		/// The Image that the button shows.
		/// </summary>
		public Image image { get { return GetComponent<Image>(); } }

		/// <summary>
		/// Makes this the selected button; one is selected at a time.
		/// </summary>
		public void Select()
		{
			Engine.selected = gameObject;
		}
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}
}
