using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

//The game's scene, built in code as the scene files would hold it: the scripts on their objects, their fields set
public static class Scene {
	static Transform canvas;

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	//A UI object, on the canvas unless another parent is given
	static GameObject UI(string name, bool active = true, Transform parent = null)
	{
		GameObject o = new GameObject(name, true);
		o.transform.parent = parent ?? canvas;
		o.SetActive(active);
		return o;
	}

	static T Hidden<T>(GameObject o) where T : Graphic, new()
	{
		T g = o.AddComponent<T>();
		g.enabled = false;
		return g;
	}

	static void Paint(GameObject o, Color color) => o.AddComponent<Renderer>().sharedMaterial = new Material { color = color };

	public static void Build()
	{
		Engine.Clear();
		GameObject cameraObj = Make("CameraObj");
		AudioSource music = cameraObj.AddComponent<AudioSource>();
		cameraObj.AddComponent<AudioController>();
		cameraObj.AddComponent<CursorLock>();
		GameObject camera = Make("Main Camera", 0, 1, -10, cameraObj.transform);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<Antialiasing>();
		camera.AddComponent<VignetteAndChromaticAberration>();
		camera.AddComponent<BloomOptimized>();
		GameObject player = Make("Player", 0, 0, -5);
		player.tag = "Player";
		player.AddComponent<Collider>();

		//The UI: a canvas the screen's size, the dialogue box with the monologue in it
		canvas = UI("Canvas").transform;
		canvas.localPosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		((RectTransform)canvas).size = new Vector2(Screen.width, Screen.height);
		GameObject box = UI("Dialogue Box");
		box.AddComponent<DialogueBox>();
		box.AddComponent<DetermineBoxSize>();
		GameObject monologue = UI("Monologue", true, box.transform);
		monologue.AddComponent<Text>();
		monologue.AddComponent<Typewriter>();
		monologue.AddComponent<AudioSource>();
		DialogueBubblePositioner positioner = canvas.gameObject.AddComponent<DialogueBubblePositioner>();
		positioner.dialogueBox = (RectTransform)box.transform;
		positioner.tail = (RectTransform)UI("Tail", true, box.transform).transform;
		GameObject flasher = UI("ScreenFlasher");
		Hidden<Image>(flasher);
		flasher.AddComponent<ScreenFlasher>();
		GameObject endScreen = UI("End Screen", false);
		GameObject voice = UI("Voice");
		voice.AddComponent<Text>();
		voice.AddComponent<VoiceText>();
		GameObject settings = UI("Settings");
		settings.AddComponent<QualityManager>();
		settings.AddComponent<GoToScene>();
		Intro intro = Make("Intro").AddComponent<Intro>();
		intro.fader = UI("Fader", false);
		intro.fader.AddComponent<Image>();
		intro.credits = UI("Credits", false);
		intro.credits.AddComponent<Text>();
		GameObject question = UI("Question");
		question.AddComponent<Text>().text = "What scares you the most?";
		UI("Option 1");
		UI("Option 2");
		UI("Option 3");
		Hidden<Text>(UI("Response"));
		question.AddComponent<QuestionController>().fader = Hidden<RawImage>(UI("Question Fader"));

		//The walk
		GameObject gameController = Make("GameController");
		gameController.AddComponent<AudioSource>();
		gameController.AddComponent<GameController>().endScreen = endScreen;
		for(int i = 1; i <= 2; i++)
		{
			GameObject o = Make("Gem " + i, 4 * i);
			o.AddComponent<Collider>();
			o.AddComponent<AddGem>();
		}
		GameObject trigger = Make("Monologue Trigger", 0, 0, 8);
		trigger.AddComponent<Collider>();
		trigger.AddComponent<SendMessageToMonologue>().textToSend = "Did you hear that?";
		GameObject floor = Make("Floor", 0, -1);
		Paint(floor, Color.red);
		floor.AddComponent<SetMaterialColor>();
		GameObject resetTrigger = Make("Reset Trigger", 0, 0, 20);
		resetTrigger.AddComponent<Collider>();
		ResetAndAdvance reset = resetTrigger.AddComponent<ResetAndAdvance>();
		reset.player = player;
		reset.endScreen = endScreen;
		reset.otherObject = floor;
		reset.chestObject = Make("Chest", 5, 0, 10);
		reset.chestPosition2 = Make("Chest Position 2", -5, 0, 15).transform;
		reset.round1Triggers = Make("Round 1 Triggers");
		reset.round2Triggers = Make("Round 2 Triggers");
		reset.round2Triggers.SetActive(false);
		reset.musicSound = music;
		reset.burstSound = resetTrigger.AddComponent<AudioSource>();

		//The characters
		GameObject spotlight = Make("Spotlight");
		spotlight.SetActive(false);
		Make("BubbleManager").AddComponent<BubbleManager>().spotlight = spotlight;
		GameObject talker = Make("Talker", 3);
		talker.AddComponent<TestNPC>();
		talker.AddComponent<Animator>();
		talker.AddComponent<MonologueOnClick>().monologues = new List<string> { "Hello there.", "Nice day for a walk." };
		Paint(Make("Symmetry", 0, 1, 0, talker.transform), Color.white);
		positioner.target = talker.transform;
		GameObject blob = Make("Blob", -2);
		blob.transform.localRotation = Quaternion.Euler(0, 180, 0);
		blob.AddComponent<Animator>();
		blob.AddComponent<BlobPersonAnimation>();
		blob.AddComponent<HeadLookAt>().lookChook = Make("Head", 0, 1.5f, 0, blob.transform).transform;
		Make("Tentacle", -4, 0, 2).AddComponent<TentacleLookAtPlayer>().player = player.transform;
		GameObject spider = Make("Spider", 5, 0, 5);
		spider.AddComponent<Animator>();
		spider.AddComponent<Rigidbody>();
		spider.AddComponent<spideroo>();
		Make("Potato").AddComponent<RotatoPotato>();
	}
}
