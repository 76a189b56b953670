// The host: builds each scene by the level name that the scripts load, runs frames, feeds the mouse.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static string level;

	/// <summary>
	/// Engine.Step clears every object and then calls this once a script has loaded a level; the
	/// first Build below adds to whatever the list already holds.
	/// </summary>
	public static void Main(string[] args) {
		Engine.build = Build;
		Build(args.Length > 0 ? args[0] : "topScene");
		// Each stdin line is one command until the input ends; the scene stays live afterwards, so
		// a caller can go on stepping it with Run.
		for (string line; (line = Console.ReadLine()) != null;) Run(line);
		Console.WriteLine("level " + level);
		foreach (GameObject g in Engine.objects) {
			// The final state prints as name: text, for every TextMesh and for a GUIText only
			// while it is enabled.
			if (g.GetComponent(typeof(TextMesh)) is TextMesh t) Console.WriteLine(g.name + ": " + t.text);
			if (g.guiText is GUIText u && u.enabled) Console.WriteLine(g.name + ": " + u.text);
		}
	}

	// click X Y, hold X Y S, wait S
	public static void Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] n = words.Skip(1).Select(float.Parse).ToArray();
		if (words.Length == 0) return;
		if (words[0] != "wait") Input.mousePosition = new(n[0], n[1], 0);
		// A click is one frame with the button down and one with it up. hold X Y S keeps the
		// button down for S seconds, and wait S keeps it up. The mouse stays where the last click
		// or hold put it, since wait never moves it.
		Frames(words[0] != "wait", words[0] == "click" ? Time.deltaTime : n[^1]);
		if (words[0] == "click") Frames(false, Time.deltaTime);
	}

	static void Frames(bool held, float seconds) {
		Input.button = held;
		// Seconds round to whole frames of Time.deltaTime: 0.1 gives 5 frames, and 0.005 gives
		// none.
		for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Engine.Step();
	}

	static void Build(string name) {
		level = name;
		// The camera sits at z -10 facing +z, so the point X Y casts a ray from (X, Y, -10)
		// straight ahead, and command coordinates are world x and y.
		GameObject camera = Obj("camera", 0, 0, -10);
		camera.AddComponent<Camera>();
		GameObject menu = Obj("menu");
		menu.AddComponent<AudioSource>();
		switch (name) {
		case "topScene":
			menu.AddComponent<mainMenu>().soundClip = Clip("click");
			// Each button is 6 wide and 1 high, so it spans x -3 to 3 and y 0.5 either side of its
			// centre: click 0 2 hits mItem1.
			foreach (var (button, y, label) in new[] { ("mItem1", 2f, "Start"), ("mItem2", 0f, "How to play"), ("mItem3", -2f, "Osusume"), ("Twitter", -4f, "Twitter") }) {
				GameObject g = Box(button, 0, y, 0, 6, 1, 1);
				g.AddComponent<buttonTextColor>().t = Text(g, label);
			}
			break;
		case "howotoScene":
			menu.AddComponent<howtoMenu>().soundClip = Clip("click");
			Box("topButton", 0, -4, 0, 6, 1, 1);
			break;
		case "scoreScene":
			menu.AddComponent<scoreMenu>();
			menu.AddComponent<menuScript>().soundClip = Clip("click");
			menu.AddComponent<playSound>().soundClip = Clip("tada");
			textColor c = menu.AddComponent<textColor>();
			c.textObject1 = Gui("coins");
			c.textObject2 = Gui("BestCoins");
			Box("bg3", 0, 4, 0, 6, 1, 1);
			Box("topButton", 0, -2, 0, 6, 1, 1);
			Box("retryButton", 0, -4, 0, 6, 1, 1);
			break;
		case "game_scene":
			// This camera faces +x with its right along +z, so mouse X becomes world z, mouse Y
			// stays y, and rays start at x -10.
			camera.transform.position = new(-10, 0, 0);
			camera.transform.right = new(0, 0, 1);
			camera.transform.forward = new(1, 0, 0);
			a spawner = Obj("spawner", 0, 10, 0).AddComponent<a>();
			spawner.xObject = Falling("egg");
			spawner.xObject1 = Falling("egg1");
			spawner.bombObject = Falling("bomb");
			spawner.bombObject.tag = "bomb";
			spawner.bombObject.AddComponent<bombExplosion>().mParticleEmitter = spawner.bombObject.AddComponent<ParticleEmitter>();
			foreach (var (text, shown) in new[] { ("timerText", "Time 40"), ("coinText", "0 coins") }) {
				GameObject g = Obj(text);
				g.AddComponent<textColorBlack>().t = Text(g, shown);
			}
			GameObject over = Gui("overText");
			over.guiText.text = "Game Over";
			over.AddComponent<tectColorBlack>().textObject1 = over;
			GameObject bucket = Box("bucket", 0, 0, -2, 2, 1, 3);
			bucket.AddComponent<AudioSource>();
			bucket.AddComponent<touchMove>();
			eggCollider e = bucket.AddComponent<eggCollider>();
			e.soundClip = Clip("bomb");
			e.tokSoundClip = Clip("tok");
			e.explosion = Obj("explosion").AddComponent<ParticleSystem>();
			// The ground is centred at y -60 and is 4 high, so its top is at y -58.
			Box("ground", 0, -60, 0, 4, 4, 80).AddComponent<collider>();
			// At x 10, the backdrop is 200 by 200 across y and z, so any camera ray within 100 of
			// its centre has something to hit.
			Box("backdrop", 10, 0, 0, 1, 200, 200);
			break;
		case "ball_scene":
			MainGame game = menu.AddComponent<MainGame>();
			game.score3DText = Obj("score").AddComponent<TextMesh>();
			GameObject ball = Box("ball", 0, 0, 0, 1, 1, 1);
			ball.AddComponent<Rigidbody>();
			ball.AddComponent<ballScript>().mainGame = game;
			Box("paddle", 0, -3, 0, 3, 0.5f, 1).AddComponent<paddle>();
			Box("backdrop", 0, 0, 10, 200, 200, 1);
			break;
		default:
			// Any other name leaves an empty scene, dropping even the camera and menu made above.
			Engine.objects.Clear();
			break;
		}
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		g.transform.position = new(x, y, z);
		return g;
	}

	static GameObject Box(string name, float x, float y, float z, float width, float height, float depth) {
		GameObject g = Obj(name, x, y, z);
		g.transform.localScale = new(width, height, depth);
		g.AddComponent<Collider>();
		return g;
	}

	static GameObject Falling(string name) {
		GameObject g = Box(name, 0, 0, 0, 1, 1, 1);
		g.AddComponent<Rigidbody>();
		g.AddComponent<addForce>();
		// The object is a template that Instantiate copies; outside Engine.objects it gets no
		// frames, gravity or ray hits, and its copies join the list.
		Engine.objects.Remove(g);
		return g;
	}

	static TextMesh Text(GameObject g, string text) {
		// The Renderer gives the label a material whose color can be read through
		// renderer.material.
		g.AddComponent<Renderer>();
		TextMesh t = g.AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	static GameObject Gui(string name) {
		GameObject g = Obj(name);
		g.AddComponent<GUIText>();
		return g;
	}

	/// <summary>
	/// Only the name matters, because the stub's PlayOneShot just prints it.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };
}
