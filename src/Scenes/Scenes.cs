using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Creates each scene's objects, adds their components and fills their inspector fields, as the
/// scene files would. Sprites and clips are blank placeholders named after their field.
/// </summary>
public static partial class Scenes {

	static GameObject Add(string name, Transform parent = null, bool active = true)
	{
		GameObject gameObject = new GameObject (name);
		gameObject.transform.SetParent (parent);
		gameObject.SetActive (active);
		return gameObject;
	}

	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
	{
		return Add (name, parent, active).AddComponent<T> ();
	}

	static Sprite Sprite(string name)
	{
		return new Sprite { name = name };
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static Image Image(string name, Transform parent, string sprite, bool active = true)
	{
		Image image = Add<Image> (name, parent, active);
		image.sprite = Sprite (sprite);
		return image;
	}

	static Text Text(string name, Transform parent)
	{
		return Add<Text> (name, parent);
	}

	// A button shows an Image; disabled is the sprite it shows when not chosen
	static Button Button(string name, Transform parent, string sprite, string disabled = null)
	{
		Button button = Image (name, parent, sprite).gameObject.AddComponent<Button> ();
		button.spriteState = new SpriteState { disabledSprite = disabled == null ? null : Sprite (disabled) };
		return button;
	}

	// Panels that show themselves by name
	static GameObject[] Panels(Transform parent, params string[] names)
	{
		GameObject[] panels = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) {
			panels [i] = Image (names [i], parent, names [i]).gameObject;
		}
		return panels;
	}

	// The steering choices 0 wheel, 1 buttons, 2 tilt: each shows its disabled sprite until chosen
	static GameObject[] SteeringButtons(Transform parent, string[] names, out Sprite[] pressed)
	{
		GameObject[] buttons = new GameObject[names.Length];
		pressed = new Sprite[names.Length];
		for (int i = 0; i < names.Length; i++) {
			buttons [i] = Button (names [i] + "Button", parent, names [i] + "_disabled", names [i] + "_disabled").gameObject;
			pressed [i] = Sprite (names [i] + "_pressed");
		}
		return buttons;
	}

	// Every scene's camera, tagged MainCamera, with its music source
	static GameObject MainCamera(string music, bool playOnAwake = true)
	{
		GameObject camera = Add ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		AudioSource source = camera.AddComponent<AudioSource> ();
		source.clip = Clip (music);
		source.loop = true;
		source.playOnAwake = playOnAwake;
		return camera;
	}

	static AudioSource ClickSource(GameObject holder)
	{
		AudioSource source = holder.AddComponent<AudioSource> ();
		source.playOnAwake = false;
		return source;
	}

}
