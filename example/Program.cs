using System;
using UnityEngine;
using UnityEngine.UI;

//The start: plays the engine's part. Builds the scene, runs its frames with what a player does, prints what happens.
public static class Program {
	static void Show(string what) => Console.WriteLine("> " + what);

	static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

	static void Mouse(float x, float y, bool down, bool up = false)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.buttonDown = down;
		Input.buttonUp = up;
		Engine.Frame();
	}

	public static void Main()
	{
		Scene.Build();
		Engine.Run(2);
		Show("a click, a drag from (100, 100) to (140, 80) and a scroll");
		Mouse(100, 100, true);
		Mouse(140, 80, false, true);
		Input.mouseScrollDelta = new Vector2(0, 1);
		Engine.Run(4);
		Transform potato = GameObject.Find("Potato").transform;
		Show("cursor locked: " + Screen.lockCursor + ", music playing: " + Get<AudioSource>("CameraObj").isPlaying + ", potato turned " + potato.localRotation.eulerAngles.y + ", lifted " + potato.localPosition.y + ", scaled " + potato.localScale.x);

		Show("the player walks into both gems and the monologue trigger");
		Collider player = Get<Collider>("Player");
		GameObject.Find("Gem 1").SendMessage("OnTriggerEnter", player);
		GameObject.Find("Gem 2").SendMessage("OnTriggerEnter", player);
		GameObject.Find("Monologue Trigger").SendMessage("OnTriggerEnter", player);
		Show("monologue: " + Get<Text>("Monologue").text + "; gems collected: " + ((GameObject.Find("Gem 1") ? 0 : 1) + (GameObject.Find("Gem 2") ? 0 : 1)) + "; end screen shown: " + Get<GameController>("GameController").endScreen.activeSelf);
		Engine.Run(4);

		Show("the mouse enters the talking character, clicks it twice and leaves");
		GameObject talker = GameObject.Find("Talker");
		talker.SendMessage("OnMouseEnter");
		talker.SendMessage("OnMouseOver");
		for(int i = 0; i < 2; i++)
		{
			talker.SendMessage("OnMouseUpAsButton");
			Engine.Run(1);
			Show("monologue: " + Get<Text>("Monologue").text);
		}
		talker.SendMessage("OnMouseExit");

		Show("the UI's handlers: music and sound off and on, quality 1, an answer, a voice line, the box's width, the next scene");
		AudioController audio = Get<AudioController>("CameraObj");
		audio.SetMusic(false);
		audio.SetAudio(false);
		Show("music volume: " + Get<AudioSource>("CameraObj").volume + ", sound volume: " + AudioListener.volume);
		audio.SetMusic(true);
		audio.SetAudio(true);
		Get<QualityManager>("Settings").SetQuality(1);
		Get<QuestionController>("Question").PickAnswer("being different");
		Show("response: " + Get<Text>("Response").text);
		Engine.Run(7);
		Get<VoiceText>("Voice").LoadVoiceForLevel(5);
		Get<DetermineBoxSize>("Dialogue Box").SetCorrectWidth();
		Engine.Run(4);
		Show("dialogue box width: " + ((RectTransform)GameObject.Find("Dialogue Box").transform).rect.width);
		Get<GoToScene>("Settings").LoadScene();
		Show("levels asked for: " + string.Join(", ", Application.levels) + "; calls to the page: " + string.Join(", ", Application.calls));
	}
}
