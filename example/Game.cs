// The example: Unity's part, no more. It builds each level's objects in code, wired as the scene would wire them,
// steps frames, reads commands from standard input, one a line, and prints the screen after each.
// dotnet run --project example -- [level] [platform]
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// The current level: the int 0 for the loader, or a level name; Run and Screen test it with
	/// "LoveTest".Equals, so the int never matches.
	/// </summary>
	static object level;

	public static void Main(string[] args)
	{
		// The first argument is the level and the second a RuntimePlatform name, which Enum.Parse
		// reads and which throws if unknown; they default to "0" and Android.
		Start(args.Length > 0 ? args[0] : "0", args.Length > 1 ? Enum.Parse<RuntimePlatform>(args[1]) : RuntimePlatform.Android);
		Console.WriteLine(Screen());
		string line;
		// The loop stops at the end of input or once Application.Quit has set quitting; the screen
		// is printed once at start and again after each command.
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			Run(line);
			Console.WriteLine(Screen());
		}
	}

	// Level 0 (the loader), "zenBox2D" (the box) or "LoveTest", on a platform.
	public static void Start(string first, RuntimePlatform platform)
	{
		Application.platform = platform;
		// Only "0" becomes the int that builds the loader; "LoveTest" builds that level, and any
		// other text builds the box.
		Application.levelAsked = first == "0" ? 0 : first;
		Load();
	}

	// The level the code asks for is built in place of the one before.
	static void Load()
	{
		// A LoadLevel or LoadLevelAsync call during the Step below sets levelAsked again, so the
		// loop builds the next level at once and returns only when a step asks for none.
		while (Application.levelAsked != null)
		{
			level = Application.levelAsked;
			Application.levelAsked = null;
			// Scene.Clear runs first, so the old level's objects are destroyed before the new ones
			// are added.
			Scene.Clear();
			if (level is int) new GameObject("Loader").AddComponent(typeof(LoadLevelIntro));
			else if ((string)level == "LoveTest") new GameObject("LoveTest").AddComponent(typeof(LoveTest));
			else BuildBox();
			// AddComponent outside a step does not run Awake, so this first Step wakes every
			// component and runs Start before any command arrives.
			Scene.Step();
		}
	}

	static void Frame()
	{
		Scene.Step();
		Load();
	}

	public static void Run(string line)
	{
		// The command is the first word and rest keeps the remaining text whole; args splits rest
		// on single spaces, e.g. "send Box Play ohm" gives args Box, Play, ohm.
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : string.Empty;
		string[] args = rest.Split(' ');
		// The object named by the first argument, the first one found if names repeat, or null; it
		// is looked up for every command, even those that do not use it.
		GameObject target = Scene.objects.Find(go => go.name == args[0]);
		switch (words[0])
		{
			case "tap":
				// On LoveTest, tap names the button that GUILayout.Button reports as clicked in
				// the next OnGUI; elsewhere it sends NGUI's touch order: press, select, release,
				// click.
				if ("LoveTest".Equals(level)) GUILayout.clicked = rest;
				else if (target != null)
				{
					Scene.Message(target, "OnPress", true, SendMessageOptions.DontRequireReceiver);
					UICamera.selectedObject = target;
					Scene.Message(target, "OnPress", false, SendMessageOptions.DontRequireReceiver);
					Scene.Message(target, "OnClick", null, SendMessageOptions.DontRequireReceiver);
				}
				break;
			case "hold":
			case "release":
				// These send a single OnPress, so a press held here lasts across later commands
				// such as wait until a release.
				if (target != null) Scene.Message(target, "OnPress", words[0] == "hold", SendMessageOptions.DontRequireReceiver);
				break;
			case "type":
				iPhoneKeyboard keyboard = iPhoneKeyboard.current;
				// Text goes to the open keyboard while it is active and not yet done, then marks
				// it done; otherwise it is written straight into the selected object's UILabel.
				if (keyboard != null && keyboard.active && !keyboard.done)
				{
					keyboard.text = rest;
					keyboard.done = true;
				}
				else if (UICamera.selectedObject != null && UICamera.selectedObject.GetComponent(typeof(UILabel)) is UILabel label) label.text = rest;
				break;
			case "field":
				// "field 2 Anna" sets typed[2] to "Anna", which the second TextField drawn in an
				// OnGUI pass returns; Substring drops the index from rest.
				GUILayout.typed[int.Parse(args[0])] = rest.Substring(args[0].Length).Trim();
				break;
			case "send":
				// "send Box Play ohm" calls SendMessage("Play") with an AudioClip named ohm;
				// without a third word the value is null.
				if (target != null) target.SendMessage(args[1], args.Length > 2 ? new AudioClip { name = args[2] } : null);
				break;
			case "tilt":
				// The tilt stays in Input.acceleration, with z at zero, until the next tilt
				// command.
				Input.acceleration = new Vector3(Number(args[0]), Number(args[1]), 0);
				break;
			case "key":
				// The key is held for exactly one frame and then released; the return skips the
				// extra frame at the end of Run.
				Input.held.Add(Enum.Parse<KeyCode>(rest));
				Frame();
				Input.held.Clear();
				return;
			case "wait":
				// Seconds become whole frames: with a deltaTime of 1/30, "wait 1" steps 30 frames
				// and "wait 0.01" rounds to none.
				for (int frames = (int)Math.Round(Number(rest) / Time.deltaTime); frames > 0; frames--) Frame();
				return;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		// Every other command, unknown ones included, is followed by one frame, so its effects run
		// before the screen is printed.
		Frame();
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	// The text of every active UILabel and tk2dTextMesh by object name, the camera's rotation, how many particles
	// are alive; on the LoveTest level, the labels it drew.
	public static string Screen()
	{
		var parts = new List<string>();
		int particles = 0;
		foreach (GameObject go in Scene.objects)
		{
			// Objects that are not active add nothing to the screen, not even a particle.
			if (!go.active) continue;
			if (go.GetComponent(typeof(UILabel)) is UILabel label && label.enabled) parts.Add(go.name + "=\"" + label.text + "\"");
			if (go.GetComponent(typeof(tk2dTextMesh)) is tk2dTextMesh mesh && mesh.enabled) parts.Add(go.name + "=\"" + mesh.shown + "\"");
			if (go.GetComponent(typeof(TargetCamera)) != null) parts.Add("camera=" + go.transform.rotation.eulerAngles);
			if (go.GetComponent(typeof(ILUParticle)) is ILUParticle particle && particle.enabled) particles++;
		}
		// The labels of the last OnGUI pass appear as one entry, e.g. gui="a" "b".
		if ("LoveTest".Equals(level)) parts.Add("gui=\"" + string.Join("\" \"", GUILayout.labels) + "\"");
		parts.Add("particles=" + particles);
		return "screen: " + string.Join(" ", parts);
	}

	static T Add<T>(GameObject go) where T : Component { return (T)go.AddComponent(typeof(T)); }

	static GameObject Make(string name, GameObject parent = null)
	{
		var go = new GameObject(name);
		// The child is created at the origin and then parented; the parent setter keeps its world
		// position.
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static Animation Animated(GameObject go, params string[] clips)
	{
		Animation animation = Add<Animation>(go);
		// Play() with no name plays the first clip added here.
		foreach (string clip in clips) animation.AddClip(new AnimationClip { name = clip }, clip);
		return animation;
	}

	// The box level, wired as zenBox2D's scene.
	static void BuildBox()
	{
		UserData first = Add<UserData>(Make("FirstUser")), second = Add<UserData>(Make("SecondUser"));
		AppStatus status = Add<AppStatus>(Make("AppStatus"));
		status.firstUser = first;
		status.secondUser = second;
		status.shadowEffect = Add<UISprite>(Make("Shadow"));
		status.loveResult = Animated(Make("ResultLove"), "ResultLove");
		status.LoveResultLabel = Add<tk2dTextMesh>(Make("Result"));
		// The ohm sound sits on the AppStatus object itself.
		status.ohmSound = Add<AudioSource>(status.gameObject);
		status.ohmSound.clip = new AudioClip { name = "ohm" };
		for (int i = 1; i <= 9; i++)
		{
			// Made with prefab set to true, these objects stay out of Scene.objects, so Step never
			// calls their behaviours and Screen never lists them.
			var effect = new GameObject("effect" + i, true);
			SmokeController smoke = Add<SmokeController>(effect);
			smoke.particles = Add<ILUParticleSystem>(effect);
			smoke.particles.emit = false;
			smoke.particles.localVelocity = new Vector3(0, 1, 0);
			smoke.particles.minSize = 0.2f;
			smoke.particles.maxSize = 0.4f;
			smoke.particles.sizeGrow = 1;
			// Reflection fills AppStatus's public fields effect1 to effect9, each with a
			// one-element array holding that effect's SmokeController.
			typeof(AppStatus).GetField("effect" + i).SetValue(status, new EffectController[] { smoke });
		}

		// Only IPhonePlayer and Android count as phones; LinuxPlayer gets the desktop fields.
		bool phone = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
		// The name label is kept so that PaperName can copy its text.
		UILabel name = Field("Name", false, 40, first, second, phone);
		Field("Date", true, 10, first, second, phone);

		GameObject box = Make("Box");
		status.BoxAnimation = Animated(box, "PaperShake", "PaperFlip", "BoxOpen", "BoxClose");
		Animation intro = Animated(Make("Intro", box), "Intro");
		ControlAnimation control = Add<ControlAnimation>(box);
		control._animation = status.BoxAnimation;
		control._introAnimation = intro;
		control._audioSource = Add<AudioSource>(box);
		Add<SubmitPaper>(Make("Paper")).openBox = box;

		GameObject stone1 = Make("Stone1"), stone2 = Make("Stone2");
		Add<FirstStoneTouch>(stone1).stoneEffect = Add<UISprite>(stone1);
		Add<SecondStoneTouch>(stone2).stoneEffect = Add<UISprite>(stone2);
		status.firstTouch = stone1.transform;
		status.secondTouch = stone2.transform;

		HelpButton help = Add<HelpButton>(Make("Help"));
		help._animation = status.BoxAnimation;
		help._introAnimation = intro;
		Add<ReplayButton>(Make("Replay"))._animation = control;
		Add<CheatButton>(Make("Cheat"));
		Add<FacebookButton>(Make("Facebook"));
		Add<TwitterButton>(Make("Twitter"));
		Add<GoToURL>(Make("Web")).url = "http://www.app.example";
		GameObject camera = Make("Camera");
		// Camera.main finds only an object tagged MainCamera.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 1, -10);
		Add<Camera>(camera);
		Add<TargetCamera>(camera);

		PlayOpeningBox opening = Add<PlayOpeningBox>(Make("OpeningBox"));
		opening.lvikoModel = Make("LeftModel", opening.gameObject);
		opening.rvikoModel = Make("RightModel", opening.gameObject);
		opening.lvikoAnim = Animated(opening.lvikoModel, "OpenLeft");
		opening.rvikoAnim = Animated(opening.rvikoModel, "OpenRight");
		opening.particleLight = Add<Light>(Make("Light"));
		opening.particlSystem = Make("Sparks");
		ILUParticleSystem sparks = Add<ILUParticleSystem>(opening.particlSystem);
		sparks.usePhysics = true;
		sparks.emit = false;
		sparks.localVelocity = new Vector3(0, 2, 0);
		sparks.rndVelocity = new Vector3(1, 0, 1);
		ILUMagnet magnet = Add<ILUMagnet>(Make("Magnet"));
		magnet.transform.position = new Vector3(0, 2, 0);
		magnet.radius = 2;
		magnet.destroyParticles = true;
		magnet.changeParticles = true;
		magnet.changeColors = true;

		LocalizeLabel caption = Add<LocalizeLabel>(Make("Caption"));
		caption.label = Add<tk2dTextMesh>(caption.gameObject);
		caption.key = "THEY_MATCH";
		CopyLabelText paperName = Add<CopyLabelText>(Make("PaperName"));
		paperName.output = Add<tk2dTextMesh>(paperName.gameObject);
		paperName.source = name;
	}

	// A name or date field: AutoCorrectInput on a phone, AutoCorrectLabel on a desktop.
	static UILabel Field(string name, bool numeric, int maxChars, UserData first, UserData second, bool phone)
	{
		GameObject go = Make(name);
		UILabel label = Add<UILabel>(go);
		// maxChars is set only on the phone's AutoCorrectInput.
		if (phone)
		{
			AutoCorrectInput input = Add<AutoCorrectInput>(go);
			input.label = label;
			input.isNumeric = numeric;
			input.maxChars = maxChars;
			input.firstUserData = first;
			input.secondUserData = second;
		}
		else
		{
			AutoCorrectLabel input = Add<AutoCorrectLabel>(go);
			input.label = label;
			input.isNumeric = numeric;
			input.firstUserData = first;
			input.secondUserData = second;
		}
		return label;
	}
}
