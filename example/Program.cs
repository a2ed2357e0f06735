// The start program: does the engine player's part. It builds the scenes in code, loads scene 0
// (or the scene named by its first argument), then runs the commands read from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Drives the stub Engine the way a player would. Begin registers the scene list and Build as
/// Application.builder. Each text command given to Run then moves input, sends messages, reads or
/// writes members by reflection, or runs frames.
/// </summary>
public static class Game {
	// What the first load of scene 0 made and kept.
	static GameObject upgradeMenu;
	/// <summary>
	/// The level picker made on the first menu load; later loads of scene 0 reuse it and hand it
	/// that load's fresh menubackground.
	/// </summary>
	static levelselect picker;

	static void Main(string[] args) {
		// With no argument, scene 0 (the menu) is loaded.
		Begin(args.Length > 0 ? args[0] : "0");
		string line;
		while ((line = Console.ReadLine()) != null) Console.Write(Run(line));
	}

	public static void Begin(string scene) {
		// Invariant culture, so float.Parse in commands and the numbers printed by get and show
		// use a dot whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		// Index 0 is "menu", 1 to 8 are "level1" to "level8" and 9 is "Destructible Pillars",
		// matching Build's three branches.
		Application.scenes = new[] { "menu" }.Concat(Enumerable.Range(1, 8).Select(i => "level" + i)).Append("Destructible Pillars").ToArray();
		Application.builder = Build;
		// A number is taken as the scene index and anything else is looked up by name, so
		// "Destructible Pillars" loads scene 9.
		Engine.Load(int.TryParse(scene, out var index) ? index : Array.IndexOf(Application.scenes, scene));
	}

	// Runs one command and returns what it prints.
	public static string Run(string line) {
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # print nothing.
		if (w.Length == 0 || w[0].StartsWith("#")) return "";
		try {
			switch (w[0]) {
				case "frames":
					// The frames run one after another with nothing printed between them; all the
					// log gathered over them is returned once at the end.
					for (int n = int.Parse(w[1]); n > 0; n--) Engine.Frame();
					return Flush();
				case "mouse": Engine.mouse = new Vector2(float.Parse(w[1]), float.Parse(w[2])); break;
				case "down": Engine.button = true; break;
				case "up": Engine.button = false; break;
				// Holds the button for exactly one frame; it is released right after, so the next
				// frame sees it go up.
				case "click":
					Engine.mouse = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
					Engine.button = true;
					Engine.Frame();
					Engine.button = false;
					break;
				case "key": Engine.keys.Add(w[1]); break;
				case "unkey": Engine.keys.Remove(w[1]); break;
				// Calls OnMouseDown on every script of the object directly, with no hit test
				// against the mouse.
				case "touch": Send(w[1], "OnMouseDown"); break;
				// The second object's Collider is passed as the trigger's argument; an object
				// without one gives an error line.
				case "enter": Send(w[1], "OnTriggerEnter", Find(w[2]).GetComponent<Collider>() ?? throw new Exception(w[2] + " has no Collider")); break;
				case "hit": Send(w[1], "OnCollisionEnter", new Collision()); break;
				case "set": {
					var (target, member) = Member(w);
					var type = member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;
					// Words after the member name that are not numbers count as 0. A Vector3 or
					// Color needs at least three words; with fewer, the index error is caught
					// below and printed.
					var v = w.Skip(4).Select(s => float.TryParse(s, out var n) ? n : 0).ToArray();
					// Only Vector3 and Color are built by hand, and Color gets alpha 1. Any other
					// type gets the remaining words joined by spaces, so "set wall GameObject tag
					// nodead" assigns the string "nodead" and "set death death dying false" a
					// bool.
					object value = type == typeof(Vector3) ? new Vector3(v[0], v[1], v[2])
						: type == typeof(Color) ? new Color(v[0], v[1], v[2])
						: Convert.ChangeType(string.Join(" ", w.Skip(4)), type);
					if (member is FieldInfo field) field.SetValue(target, value);
					else ((PropertyInfo)member).SetValue(target, value);
					break;
				}
				case "get": {
					var (target, member) = Member(w);
					var value = member is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)member).GetValue(target);
					// Arrays print their items joined by ", ", so two materials print as "body 1 0
					// 0, glass 1 0 0"; a null value prints an empty line.
					return (value is Array list ? string.Join(", ", list.Cast<object>()) : value) + "\n";
				}
				// Lists what the last frame's GUI pass drew, one entry a line.
				case "show": return string.Concat(Engine.draws.Select(d => d + "\n"));
				default: throw new Exception("unknown command " + w[0]);
			}
			return "";
		} catch (Exception e) {
			return "error: " + e.Message + "\n";
		}
	}

	// What was logged since the last flush, a line each, repeats collapsed.
	static string Flush() {
		var text = new StringBuilder();
		// Collapses only runs of equal neighbouring entries: A, A, A, B gives "A (x3)" then "B",
		// while A, B, A stays three lines.
		for (int i = 0, j; i < Engine.log.Count; i = j) {
			for (j = i; j < Engine.log.Count && Engine.log[j] == Engine.log[i]; j++) { }
			text.Append(Engine.log[i]).Append(j - i > 1 ? $" (x{j - i})" : "").Append('\n');
		}
		Engine.log.Clear();
		return text.ToString();
	}

	/// <summary>
	/// Searches Engine.objects, so unlike GameObject.Find it also finds inactive objects; among
	/// several of one name the earliest made wins.
	/// </summary>
	static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name) ?? throw new Exception("no object " + name);

	static void Send(string name, string message, params object[] args) {
		foreach (var c in Find(name).GetComponents<Component>()) Engine.Send(c, message, args);
	}

	static (object, MemberInfo) Member(string[] w) {
		var g = Find(w[1]);
		// The word "GameObject" targets the object itself. Otherwise it takes the first component
		// whose exact type name matches, so "mainmenubg" does not find a menubg.
		object target = w[2] == "GameObject" ? g : g.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == w[2]) ?? throw new Exception($"no {w[2]} on {w[1]}");
		var t = target.GetType();
		// Public instance fields are tried before properties; private members are never found.
		return (target, (MemberInfo)t.GetField(w[3]) ?? t.GetProperty(w[3]) ?? throw new Exception($"no {w[3]} on {w[2]}"));
	}

	static GameObject New(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };

	// Adds a script with a blank placeholder for each of its textures, named after the field.
	static T Add<T>(GameObject g) where T : Component, new() {
		var c = g.AddComponent<T>();
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(Texture) && f.GetValue(c) == null))
			f.SetValue(c, Texture(f.Name));
		return c;
	}

	static Texture2D Texture(string name) => new Texture2D(64, 64) { name = name };

	/// <summary>
	/// Names carry the index: Textures("numeros", 14) gives numeros[0] to numeros[13].
	/// </summary>
	static Texture2D[] Textures(string name, int count) => Enumerable.Range(0, count).Select(i => Texture($"{name}[{i}]")).ToArray();

	static GameObject Keep(GameObject g) {
		Add<dontdestroy>(g);
		return g;
	}

	/// <summary>
	/// Adds the component without Add's texture placeholders, for engine components such as
	/// Collider and AudioSource.
	/// </summary>
	static GameObject With<T>(string name) where T : Component, new() {
		var g = New(name);
		g.AddComponent<T>();
		return g;
	}

	/// <summary>
	/// Called by Engine.Load on each load: scene 0 builds the menu, 1 to 8 a race level, and any
	/// higher index the ball scene with its HUD.
	/// </summary>
	static void Build(int scene) {
		if (scene == 0) Menu();
		else if (scene <= 8) Level(scene);
		else {
			// Kinematic, so the Engine does not move the ball by its velocity until isKinematic is
			// cleared.
			var ball = New("ball");
			ball.AddComponent<Rigidbody>().isKinematic = true;
			ball.AddComponent<Collider>();
			Add<Physics>(ball);
			Add<rewind>(ball);
			var hud = Add<PlayerHud>(New("hud"));
			hud.lives = 3;
			hud.manaBar = Textures("manaBar", 11);
			hud.manapoints = 45;
		}
	}

	// Scene 0: the menu and the garage.
	static void Menu() {
		// A manager is made on every load of scene 0. GameObject.Find below returns the earliest
		// live one, so one surviving from an earlier load wins over this new one.
		var manager = New("$GlobalScoreManager", "manager");
		Add<scoremanager>(manager);
		Add<deletesecondglobalmanager>(manager);
		// The kept manager, where a reload makes a second one.
		var score = GameObject.Find("$GlobalScoreManager").GetComponent<scoremanager>();
		// Begin's Engine.Reset marks every object destroyed, and the overloaded == then makes this
		// field equal null. So a fresh game rebuilds the kept objects, while a plain reload of
		// scene 0 reuses them.
		if (upgradeMenu == null) {
			var main = Add<mainmenubg>(Keep(New("$mainMenu")));
			upgradeMenu = Keep(New("$upgradeMenu"));
			var menu = Add<rendermenu>(upgradeMenu);
			picker = Add<levelselect>(upgradeMenu);
			picker.render = true;
			picker.texturas = Textures("texturas", 19);
			picker.renderupgrade = menu;
			picker.rendermenu = main;
			Add<upgradestuffjs>(upgradeMenu);
			var music = Keep(With<AudioSource>("music"));
			var coins = Keep(With<AudioSource>("Coinpickupsound"));
			var needle = Add<needlegui>(Keep(New("needle")));
			var manager2 = Keep(New("$GUIMANAGER"));
			var gui = Add<Guimanager>(manager2);
			gui.numeros = Textures("numeros", 14);
			gui.rendergui = menu;
			gui.exit = main;
			gui.needlee = needle;
			gui.soundmanager = music;
			gui.soundcoins = coins;
			Add<fuel>(manager2).score = score;
		}
		var jeep = New("jeepfinal", "Player");
		jeep.AddComponent<Rigidbody>().isKinematic = true;
		jeep.AddComponent<Collider>();
		New("spawnpoint");
		var colors = Add<colorselection>(New("garage"));
		colors.materials = new[] { new Material { name = "body" }, new Material { name = "glass" } };
		colors.jeep = jeep;
		colors.gui = New("colorpicker");
		// menubackground is not kept, so each load of scene 0 gives the reused picker the new one.
		picker.dontrender = Add<menubg>(New("menubackground"));
		picker.dontrender.render = true;
		var options = New("optionsmenu");
		var sound = New("soundicon");
		var mainmenugo = New("mainmenugo");
		var finalmenu = New("finalmenu");
		// All four buttons share the same menu objects; only the name tells them apart.
		foreach (var name in new[] { "Play", "Next", "options", "sound" }) {
			var button = Add<mainmenu>(With<Collider>(name));
			button.options = options;
			button.sound = sound;
			button.upgrademenu = upgradeMenu;
			button.mainmenugo = mainmenugo;
			button.finalmenu = finalmenu;
		}
		var prefab = New("upgradeprefab");
		// Names compare case-sensitively, so powerbtn and Powerbtn are two separate buttons.
		foreach (var name in new[] { "controlbtn", "powerbtn", "Powerbtn" }) {
			var up = Add<upgrade>(With<Collider>(name));
			// Six slot objects per button, named for example controlbtn0 to controlbtn5.
			up.noup = Enumerable.Range(0, 6).Select(i => New(name + i)).ToArray();
			up.UpgradePrefab = prefab;
			up.score = score;
			up.CarStats = upgradeMenu.GetComponent<upgradestuffjs>();
		}
		Add<guipos>(With<GUITexture>("logo"));
		Add<esquina>(New("corner"));
	}

	// Scenes 1 to 8: a race level.
	static void Level(int level) {
		var jeep = New("jeepfinal", "Player");
		// Not kinematic, so the Engine moves the jeep by its velocity each frame.
		var body = jeep.AddComponent<Rigidbody>();
		jeep.AddComponent<Collider>();
		jeep.AddComponent<AudioSource>();
		Add<carengine>(jeep).coche = body;
		Add<deatonrotation>(jeep);
		var lights = Add<luzreversa>(jeep);
		lights.revizq = New("revizq").AddComponent<Light>();
		lights.revder = New("revder").AddComponent<Light>();
		Add<damagecolision>(jeep).damage = 0.25f;
		Add<rewind>(jeep);
		New("spawnpoint");
		Add<death>(New("death"));
		// Every coin is tagged "coin".
		for (int i = 1; i <= 3; i++) Add<coinpickup>(With<Collider>("coin" + i)).gameObject.tag = "coin";
		var finish = Add<finishline>(With<Collider>("finish"));
		finish.texturas = Textures("texturas", 20);
		// The index of the next scene: level 1 leads to scene 2, and only level 8 is marked final.
		finish.level = level + 1;
		finish.finallevel = level == 8;
		Add<deathfromabove>(With<Collider>("deathzone"));
		foreach (var (name, deactivate) in new[] { ("stuntstart", true), ("stuntend", false) }) {
			var zone = Add<deactivatedeathonrotation>(With<Collider>(name));
			zone.Player = jeep;
			zone.deactivate = deactivate;
		}
		var camera = Add<camerafixedrotation>(New("camera"));
		camera.target = jeep.transform;
		camera.distance = new Vector3(0, -3, 8);
		Add<levelstart>(New("levelstart"));
		With<Collider>("wall");
	}
}
