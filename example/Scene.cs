/*
 * Builds the game's scene in code. Each object is made with its components given by type, placed
 * under an optional parent at a local position, and its scripts' fields are wired to the objects
 * they need. Build clears the engine first, so it must run before anything else. The objects then
 * sit in Engine.objects in the order they are made, which is the order Find searches and Frame
 * calls Start and Update in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

//The game's scene as the scene files would hold it: the scripts on their objects, their fields set
public static class Scene {
	/// <summary>
	/// UI parents its objects to this, so Build sets it before its first UI call.
	/// </summary>
	static Transform canvas;

	/// <summary>
	/// The parent is set before the position, so x, y and z are local to the parent; with a null
	/// parent they are world coordinates.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, Transform parent, params Type[] components)
	{
		GameObject o = new GameObject(name, components);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static GameObject Make(string name, params Type[] components) => Make(name, 0, 0, 0, null, components);

	//A UI object on the canvas
	static GameObject UI(string name, params Type[] components) => Make(name, 0, 0, 0, canvas, components.Prepend(typeof(RectTransform)).ToArray());

	/// <summary>
	/// Disables the component but not its object, so Find still finds the object while Frame
	/// neither starts nor updates the component.
	/// </summary>
	static T Hidden<T>(T behaviour) where T : Behaviour
	{
		behaviour.enabled = false;
		return behaviour;
	}

	/// <summary>
	/// Throws a NullReferenceException when no active object has the name, because Find then gives
	/// null; an object without such a component gives null.
	/// </summary>
	public static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

	/// <summary>
	/// Each call makes a new Material, so painted objects never share one.
	/// </summary>
	static void Paint(GameObject o, Color color) => o.AddComponent<Renderer>().sharedMaterial = new Material { color = color };

	public static void Build()
	{
		Engine.Clear();
		GameObject cameraObj = Make("CameraObj", typeof(AudioSource), typeof(AudioController), typeof(CursorLock));
		// The local position puts the camera 1 up and 10 back from CameraObj; the MainCamera tag
		// is what Camera.main looks for.
		Make("Main Camera", 0, 1, -10, cameraObj.transform, typeof(Camera), typeof(Antialiasing), typeof(VignetteAndChromaticAberration), typeof(BloomOptimized)).tag = "MainCamera";
		GameObject player = Make("Player", 0, 0, -5, null, typeof(Collider));
		player.tag = "Player";

		//The UI: a canvas the screen's size
		canvas = Make("Canvas", Screen.width / 2f, Screen.height / 2f, 0, null, typeof(RectTransform), typeof(DialogueBubblePositioner)).transform;
		((RectTransform)canvas).size = new Vector2(Screen.width, Screen.height);
		DialogueBubblePositioner positioner = canvas.GetComponent<DialogueBubblePositioner>();
		positioner.dialogueBox = (RectTransform)UI("Dialogue Box", typeof(DialogueBox), typeof(DetermineBoxSize)).transform;
		Make("Monologue", 0, 0, 0, positioner.dialogueBox, typeof(RectTransform), typeof(Text), typeof(Typewriter), typeof(AudioSource));
		positioner.tail = (RectTransform)Make("Tail", 0, 0, 0, positioner.dialogueBox, typeof(RectTransform)).transform;
		Hidden(UI("ScreenFlasher", typeof(Image), typeof(ScreenFlasher)).GetComponent<Image>());
		GameObject endScreen = UI("End Screen");
		// Inactive from the start, so Find cannot reach it by name and scripts get it only through
		// the endScreen fields set below.
		endScreen.SetActive(false);
		UI("Voice", typeof(Text), typeof(VoiceText));
		UI("Settings", typeof(QualityManager), typeof(GoToScene));
		Intro intro = Make("Intro", typeof(Intro)).GetComponent<Intro>();
		intro.fader = UI("Fader", typeof(Image));
		intro.fader.SetActive(false);
		intro.credits = UI("Credits", typeof(Text));
		intro.credits.SetActive(false);
		GameObject question = UI("Question", typeof(Text), typeof(QuestionController));
		question.GetComponent<Text>().text = "What scares you the most?";
		UI("Option 1");
		UI("Option 2");
		UI("Option 3");
		Hidden(UI("Response", typeof(Text)).GetComponent<Text>());
		question.GetComponent<QuestionController>().fader = Hidden(UI("Question Fader", typeof(RawImage)).GetComponent<RawImage>());

		//The walk
		Make("GameController", typeof(AudioSource), typeof(GameController)).GetComponent<GameController>().endScreen = endScreen;
		Make("Gem 1", 4, 0, 0, null, typeof(Collider), typeof(AddGem));
		Make("Gem 2", 8, 0, 0, null, typeof(Collider), typeof(AddGem));
		Make("Monologue Trigger", 0, 0, 8, null, typeof(Collider), typeof(SendMessageToMonologue)).GetComponent<SendMessageToMonologue>().textToSend = "Did you hear that?";
		GameObject floor = Make("Floor", 0, -1, 0, null, typeof(SetMaterialColor));
		Paint(floor, Color.red);
		ResetAndAdvance reset = Make("Reset Trigger", 0, 0, 20, null, typeof(Collider), typeof(ResetAndAdvance)).GetComponent<ResetAndAdvance>();
		reset.player = player;
		reset.endScreen = endScreen;
		reset.otherObject = floor;
		reset.chestObject = Make("Chest", 5, 0, 10, null);
		reset.chestPosition2 = Make("Chest Position 2", -5, 0, 15, null).transform;
		reset.round1Triggers = Make("Round 1 Triggers");
		reset.round2Triggers = Make("Round 2 Triggers");
		// Only the round 1 triggers start active.
		reset.round2Triggers.SetActive(false);
		// The music the reset trigger controls is CameraObj's source, the same one the example
		// checks with isPlaying.
		reset.musicSound = cameraObj.GetComponent<AudioSource>();
		reset.burstSound = reset.gameObject.AddComponent<AudioSource>();

		//The characters
		GameObject spotlight = Make("Spotlight");
		spotlight.SetActive(false);
		Make("BubbleManager", typeof(BubbleManager)).GetComponent<BubbleManager>().spotlight = spotlight;
		GameObject talker = Make("Talker", 3, 0, 0, null, typeof(TestNPC), typeof(Animator), typeof(MonologueOnClick));
		talker.GetComponent<MonologueOnClick>().monologues = new List<string> { "Hello there.", "Nice day for a walk." };
		Paint(Make("Symmetry", 0, 1, 0, talker.transform), Color.white);
		positioner.target = talker.transform;
		GameObject blob = Make("Blob", -2, 0, 0, null, typeof(Animator), typeof(BlobPersonAnimation), typeof(HeadLookAt));
		// Turned 180 degrees about y, so the blob's forward is negative z.
		blob.transform.localRotation = Quaternion.Euler(0, 180, 0);
		blob.GetComponent<HeadLookAt>().lookChook = Make("Head", 0, 1.5f, 0, blob.transform).transform;
		Make("Tentacle", -4, 0, 2, null, typeof(TentacleLookAtPlayer)).GetComponent<TentacleLookAtPlayer>().player = player.transform;
		Make("Spider", 5, 0, 5, null, typeof(Animator), typeof(Rigidbody), typeof(spideroo));
		Make("Potato", typeof(RotatoPotato));
	}
}
