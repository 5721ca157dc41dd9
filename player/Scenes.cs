// The Unity player's scenes by build index, as placeholder objects: a name, a position, a box collider where the
// player touches or drags, blank white art where a script reads a sprite, and the Inspector fields the scripts read.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Layer of every draggable object; the mask that ItemDrag gets, 1 &lt;&lt; 8 (256), picks out
	/// colliders on this layer only.
	/// </summary>
	const int DragLayer = 8;

	public static void Register()
	{
		// Keys are build indices: Application.LoadLevel(n) ends with Engine running Scenes[n],
		// which builds that scene's objects.
		Engine.Scenes[0] = Splash;
		Engine.Scenes[1] = Menu;
		Engine.Scenes[2] = Help;
		Engine.Scenes[3] = LevelSelect;
		Engine.Scenes[4] = () => Level(4, "Spa", 56);
		Engine.Scenes[5] = () => Level(5, "Room", 50);
		Engine.Scenes[6] = () => Level(6, "Beach", 55);
		Engine.Scenes[7] = () => Result(7, "Win");
		Engine.Scenes[8] = () => Result(8, "Lose");
	}

	static GameObject Obj(string name, float x, float y, GameObject parent = null, bool active = true)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		// An inactive parent hides its children too, since activeInHierarchy follows the parent
		// chain; the rating dialogue and the level panels rely on this.
		o.transform.parent = parent?.transform;
		o.SetActive(active);
		return o;
	}

	static GameObject Box(string name, float x, float y, float size = 0.8f, GameObject parent = null, bool active = true)
	{
		var o = Obj(name, x, y, parent, active);
		// Size is in world units, so at this camera 0.8 is 80 screen pixels square.
		o.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
		return o;
	}

	static GameObject Drag(GameObject o)
	{
		o.layer = DragLayer;
		o.AddComponent<ItemDrag>().layerToDetect = 1 << DragLayer;
		return o;
	}

	static Texture2D Texture(int size, Color color)
	{
		var texture = new Texture2D(size, size);
		texture.SetPixels(Enumerable.Repeat(color, size * size).ToArray());
		return texture;
	}

	static SpriteRenderer Art(GameObject o, int size)
	{
		var art = o.AddComponent<SpriteRenderer>();
		// The art is solid white, so its count of clear pixels starts at zero and grows only as a
		// script clears them.
		art.sprite = Sprite.Create(Texture(size, Color.white), new Rect(0, 0, size, size), new Vector2(0.5f, 0.5f), 100f);
		return art;
	}

	// A camera of orthographic size 3.6 (one world unit is 100 pixels of the 1280x720 screen) and the scene's root.
	static GameObject Scene(string name, int level)
	{
		Obj("Main Camera", 0, 0).AddComponent<Camera>().orthographicSize = 3.6f;
		var root = Obj(name, 0, 0);
		// The splash passes 0 and gets no EscapeButton; every other scene gives the button its own
		// build index.
		if (level > 0)
			root.AddComponent<EscapeButton>().CurrentLevel = level;
		return root;
	}

	static void ScreenView(GameObject o, string name) => o.AddComponent<GAScreenLog>().screenName = name;

	static void Splash()
	{
		var o = Scene("Splash", 0);
		o.AddComponent<SoundPoolInit>();
		o.AddComponent<GoogleAnalytics>();
		o.AddComponent<ChartBoostInit>();
		o.AddComponent<MultiRes>();
		o.AddComponent<NextLevel>();
		ScreenView(o, "Splash");
	}

	static void Menu()
	{
		var o = Scene("Menu", 1);
		o.AddComponent<MultiRes>();
		o.AddComponent<Audio>();
		ScreenView(o, "MainMenu");
		o.AddComponent<ChartBoostHelper>();
		TouchButtons(1, "Play", "MoreGames", "RateUs", "Help", "Sound");
		// Built inactive, so its Quit and Rate buttons, which are its children, stay hidden until
		// it is shown.
		var dialogue = Obj("RateUsDialogue", 0, 0, active: false);
		o.GetComponent<EscapeButton>().RateUsDialogue = dialogue;
		string[] buttons = { "Quit", "Rate" };
		for (int i = 0; i < 2; i++)
		{
			var button = Box(buttons[i], -1 + 2 * i, 0.5f, parent: dialogue).AddComponent<RateUsDialogueBox>();
			// Quit at x -1 gets 1 and Rate at x 1 gets 2.
			button.ButtonNo = i + 1;
			button.DialogPanel = dialogue;
		}
	}

	static void Help()
	{
		Scene("Help", 2);
		TouchButtons(6, "Back");
	}

	// Touch buttons numbered from first, each with the sound icons that its Start resyncs.
	static void TouchButtons(int first, params string[] names)
	{
		// One pair of icons serves the whole scene and every button shares it; SoundOff starts
		// hidden.
		var on = Obj("SoundOn", 4, -3);
		var off = Obj("SoundOff", 4, -3, active: false);
		for (int i = 0; i < names.Length; i++)
		{
			var button = Box(names[i], -4 + 2 * i, -2).AddComponent<Touch>();
			// Buttons sit 2 units apart from x -4; the menu's five are numbered 1 to 5 and Help's
			// Back is 6.
			button.ButtonNo = first + i;
			button.SoundOn = on;
			button.SoundOff = off;
		}
	}

	static void LevelSelect()
	{
		Scene("LevelSelect", 3);
		// Only the first page's panel starts visible.
		var panels = new[] { Obj("Panel1", 0, 0), Obj("Panel2", 0, 0, active: false), Obj("Panel3", 0, 0, active: false) };
		string[] levels = { "Spa", "Room", "Beach" };
		for (int i = 0; i < 3; i++)
		{
			// Each pass makes two buttons: page button Page(i+1), numbered 1 to 3 along the
			// bottom, and level button i on panel i, numbered 4 to 6 like the level build indices.
			// All six get the three panels.
			foreach (var (button, no) in new[] { (Box("Page" + (i + 1), -2 + 2 * i, -2.5f), i + 1), (Box(levels[i], -2 + 2 * i, 0.5f, parent: panels[i]), i + 4) })
			{
				var select = button.AddComponent<SceneSelectionScript>();
				select.ButtonNo = no;
				select.One = panels[0];
				select.Two = panels[1];
				select.Three = panels[2];
			}
		}
	}

	// A level: its tools and their stains, the basket, item pairs enough for its total, two dust spots and the dirt.
	static void Level(int index, string name, int total)
	{
		var o = Scene("Level", index);
		o.AddComponent<ResetValues>();
		o.AddComponent<MultiRes>();
		ScreenView(o, name);
		Obj("GamePlayM", 0, 0).AddComponent<SoundInit>().SoundClip = new AudioClip { name = "GamePlayMusic" };
		var helper = Obj("ChartBoostHelper", 0, 0);
		helper.AddComponent<ChartBoostHelper>();
		// Starts hidden; the timer holds it, and it also becomes the sixth ToolSelection button
		// below.
		var next = Box("Next", 5, 3.2f, active: false);
		var timer = Obj("Timer", 0, 3.2f).AddComponent<myGui>();
		timer.bubbleStyle = new GUIStyle();
		timer.fontSize = 40;
		timer.fontColor = Color.white;
		timer.chartBoostHelper = helper;
		timer.NextBtn = next;
		var hint = Obj("ImageHint", 0, 0, active: false);
		// The three tools, hidden and draggable, at x -4, -3 and -2.
		var tools = new[] { "Brush", "Cleaner", "Sponge" }.Select((tool, i) => Drag(Box(tool, -4 + i, 2, 0.6f, active: false))).ToArray();
		string[] buttons = { "Hint", "BrushBtn", "CleanerBtn", "SpongeBtn", "Home" };
		for (int i = 0; i < 6; i++)
		{
			// i from 0 to 4 builds the five top buttons, numbered 1 to 5; i = 5 reuses the Next
			// box as button 6.
			var button = (i < 5 ? Box(buttons[i], -5 + i, 3.2f) : next).AddComponent<ToolSelection>();
			button.ButtonNo = i + 1;
			button.ImageHint = hint;
			button.Brush = tools[0];
			button.Cleaner = tools[1];
			button.Sponge = tools[2];
			button.chartBoostHelper = helper;
		}
		for (int i = 0; i < 3; i++)
		{
			var stain = Box(tools[i].name + "Stain", 1 + i, 0.8f, 0.6f);
			// Each stain is tagged with its tool's object name, for example tag Sponge on
			// SpongeStain.
			stain.tag = tools[i].name;
			stain.AddComponent<OnTrigger>();
			stain.AddComponent<Animator>();
		}
		// Litter carries the Basket tag, as the basket itself does.
		Drag(Box("Litter", -4.5f, 0, 0.3f)).tag = "Basket";
		var basket = Box("Basket", -3, 0, 0.6f);
		basket.tag = "Basket";
		basket.AddComponent<OnTrigger>();
		// The pairs make up the total with the basket and the three stains.
		for (int i = 0; i < total - 4; i++)
		{
			// Rows of 26, 0.4 units apart, start from the bottom left: i = 27 gives x -4.4, y
			// -2.8. Spa's total of 56 makes 52 pairs, which is two full rows.
			float x = -4.8f + i % 26 * 0.4f, y = -3.2f + i / 26 * 0.4f;
			Drag(Box("Item" + (i + 1), x, y, 0.3f));
			// The outline shares the item's name and sits 1.2 units above it, half transparent;
			// only the item has ItemDrag, which tells the two apart.
			var outline = Box("Item" + (i + 1), x, y + 1.2f, 0.3f);
			outline.AddComponent<OnTrigger>();
			Art(outline, 30).color = new Color(1, 1, 1, 0.5f);
		}
		var found = new[] { Obj("Found1", 4, 1.2f, active: false), Obj("Found2", 5, 1.2f, active: false) };
		for (int i = 0; i < 2; i++)
		{
			var dust = Box("Dust" + (i + 1), 4 + i, 2, 0.6f).AddComponent<TchDetection>();
			// Dust1 gets 0 and Dust2 gets 1, the positions of Found1 and Found2 in
			// ArrangedObjects.
			dust.ButtonNo = i;
			dust.ArrangedObjects = found;
		}
		var dirt = Box("Dirt", 0, 1, 1);
		Art(dirt, 100);
		// The eraser's stamp is a 16x16 clear texture; in the tests, one tap on Dirt clears 256
		// pixels.
		dirt.AddComponent<SpriteEraser>().dummyTexture = Texture(16, new Color(0, 0, 0, 0));
	}

	static void Result(int index, string name)
	{
		var o = Scene("Result", index);
		ScreenView(o, name);
		var score = Obj("Score", 0, 1).AddComponent<myGuiDialogueScreen>();
		score.bubbleStyle = new GUIStyle();
		score.fontSize = 40;
		score.rectPosition = new Vector2(590, 300);
		string[] buttons = { "Next", "Replay", "Home" };
		for (int i = 0; i < 3; i++)
			Box(buttons[i], -2 + 2 * i, -2).AddComponent<Tch>().ButtonNo = i;
	}
}
