using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

//The game's scene, built in code as the scene files would hold it: the scripts on their objects, their fields set
public static class Scene {
	static GameObject Make(string name, Vector3 position, Transform parent = null, bool ui = false)
	{
		GameObject o = new GameObject(name, ui);
		o.transform.parent = parent;
		o.transform.localPosition = position;
		return o;
	}

	static Renderer Paint(GameObject o, Color color)
	{
		Renderer r = o.AddComponent<Renderer>();
		r.sharedMaterial = new Material { color = color };
		return r;
	}

	static T Hidden<T>(GameObject o) where T : Graphic, new()
	{
		T g = o.AddComponent<T>();
		g.enabled = false;
		return g;
	}

	public static void Build()
	{
		Engine.Clear();
		GameObject cameraObj = Make("CameraObj", new Vector3(0, 0, 0));
		AudioSource music = cameraObj.AddComponent<AudioSource>();
		cameraObj.AddComponent<AudioController>();
		cameraObj.AddComponent<CursorLock>();
		GameObject camera = Make("Main Camera", new Vector3(0, 1, -10), cameraObj.transform);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<Antialiasing>();
		camera.AddComponent<VignetteAndChromaticAberration>();
		camera.AddComponent<BloomOptimized>();

		GameObject player = Make("Player", new Vector3(0, 0, -5));
		player.tag = "Player";
		player.AddComponent<Collider>();

		//The UI: a canvas the screen's size
		GameObject canvas = Make("Canvas", new Vector3(Screen.width / 2f, Screen.height / 2f, 0), null, true);
		((RectTransform)canvas.transform).size = new Vector2(Screen.width, Screen.height);
		GameObject box = Make("Dialogue Box", new Vector3(0, 0, 0), canvas.transform, true);
		box.AddComponent<DialogueBox>();
		box.AddComponent<DetermineBoxSize>();
		GameObject monologue = Make("Monologue", new Vector3(0, 0, 0), box.transform, true);
		monologue.AddComponent<Text>();
		monologue.AddComponent<Typewriter>();
		monologue.AddComponent<AudioSource>();
		DialogueBubblePositioner positioner = canvas.AddComponent<DialogueBubblePositioner>();
		positioner.dialogueBox = (RectTransform)box.transform;
		positioner.tail = (RectTransform)Make("Tail", new Vector3(0, 0, 0), box.transform, true).transform;
		Hidden<Image>(Make("ScreenFlasher", new Vector3(0, 0, 0), canvas.transform, true)).gameObject.AddComponent<ScreenFlasher>();
		GameObject endScreen = Make("End Screen", new Vector3(0, 0, 0), canvas.transform, true);
		endScreen.SetActive(false);
		Make("Voice", new Vector3(0, 0, 0), canvas.transform, true).AddComponent<Text>().gameObject.AddComponent<VoiceText>();
		GameObject settings = Make("Settings", new Vector3(0, 0, 0), canvas.transform, true);
		settings.AddComponent<QualityManager>();
		settings.AddComponent<GoToScene>();

		Intro intro = Make("Intro", new Vector3(0, 0, 0)).AddComponent<Intro>();
		intro.fader = Make("Fader", new Vector3(0, 0, 0), canvas.transform, true);
		intro.fader.AddComponent<Image>();
		intro.fader.SetActive(false);
		intro.credits = Make("Credits", new Vector3(0, -200, 0), canvas.transform, true);
		intro.credits.AddComponent<Text>();
		intro.credits.SetActive(false);

		GameObject question = Make("Question", new Vector3(0, 100, 0), canvas.transform, true);
		question.AddComponent<Text>().text = "What scares you the most?";
		for(int i = 1; i <= 3; i++)
		{
			Make("Option " + i, new Vector3(0, 50 - 30 * i, 0), canvas.transform, true);
		}
		Hidden<Text>(Make("Response", new Vector3(0, 0, 0), canvas.transform, true));
		question.AddComponent<QuestionController>().fader = Hidden<RawImage>(Make("Question Fader", new Vector3(0, 0, 0), canvas.transform, true));

		//The walk
		GameObject gameController = Make("GameController", new Vector3(0, 0, 0));
		gameController.AddComponent<AudioSource>();
		gameController.AddComponent<GameController>().endScreen = endScreen;
		for(int i = 1; i <= 2; i++)
		{
			Make("Gem " + i, new Vector3(4 * i, 0, 0)).AddComponent<Collider>().gameObject.AddComponent<AddGem>();
		}
		GameObject trigger = Make("Monologue Trigger", new Vector3(0, 0, 8));
		trigger.AddComponent<Collider>();
		trigger.AddComponent<SendMessageToMonologue>().textToSend = "Did you hear that?";

		GameObject floor = Make("Floor", new Vector3(0, -1, 0));
		Paint(floor, Color.red);
		floor.AddComponent<SetMaterialColor>();
		GameObject resetTrigger = Make("Reset Trigger", new Vector3(0, 0, 20));
		resetTrigger.AddComponent<Collider>();
		ResetAndAdvance reset = resetTrigger.AddComponent<ResetAndAdvance>();
		reset.player = player;
		reset.endScreen = endScreen;
		reset.otherObject = floor;
		reset.chestObject = Make("Chest", new Vector3(5, 0, 10));
		reset.chestPosition2 = Make("Chest Position 2", new Vector3(-5, 0, 15)).transform;
		reset.round1Triggers = Make("Round 1 Triggers", new Vector3(0, 0, 0));
		reset.round2Triggers = Make("Round 2 Triggers", new Vector3(0, 0, 0));
		reset.round2Triggers.SetActive(false);
		reset.musicSound = music;
		reset.burstSound = resetTrigger.AddComponent<AudioSource>();

		//The characters
		GameObject spotlight = Make("Spotlight", new Vector3(0, 0, 0));
		spotlight.SetActive(false);
		Make("BubbleManager", new Vector3(0, 0, 0)).AddComponent<BubbleManager>().spotlight = spotlight;
		GameObject talker = Make("Talker", new Vector3(3, 0, 0));
		talker.AddComponent<TestNPC>();
		talker.AddComponent<Animator>();
		talker.AddComponent<MonologueOnClick>().monologues = new List<string> { "Hello there.", "Nice day for a walk." };
		Paint(Make("Symmetry", new Vector3(0, 1, 0), talker.transform), Color.white);
		positioner.target = talker.transform;

		GameObject blob = Make("Blob", new Vector3(-2, 0, 0));
		blob.transform.localRotation = Quaternion.Euler(0, 180, 0);
		blob.AddComponent<Animator>();
		blob.AddComponent<BlobPersonAnimation>();
		blob.AddComponent<HeadLookAt>().lookChook = Make("Head", new Vector3(0, 1.5f, 0), blob.transform).transform;
		Make("Tentacle", new Vector3(-4, 0, 2)).AddComponent<TentacleLookAtPlayer>().player = player.transform;
		GameObject spider = Make("Spider", new Vector3(5, 0, 5));
		spider.AddComponent<Animator>();
		spider.AddComponent<Rigidbody>();
		spider.AddComponent<spideroo>();
		Make("Potato", new Vector3(0, 0, 0)).AddComponent<RotatoPotato>();
	}
}
