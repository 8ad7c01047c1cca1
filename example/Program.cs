/*
 * Drives the game's scripts in place of the engine. It builds the scene and runs frames with
 * scripted mouse input. It touches colliders and clicks by sending messages, and calls the
 * scripts' public methods. After each stage it prints the state that stage should change, always
 * with the Monologue's current text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static Scene;

//The start: plays the engine's part on the game's scene, with what a player does
public static class Program {
	static void Show(string what) => Console.WriteLine("> " + what + "; monologue: " + Get<Text>("Monologue").text);

	public static void Main()
	{
		Scene.Build();
		Engine.Run(2);
		// Input is cleared at the end of each Frame, so the press, the release 40 to the right and
		// 20 down, and the scroll each last for one frame only.
		Input.buttonDown = true;
		Input.mousePosition = new Vector3(100, 100, 0);
		Engine.Frame();
		Input.buttonUp = true;
		Input.mousePosition = new Vector3(140, 80, 0);
		Engine.Frame();
		Input.mouseScrollDelta = new Vector2(0, 1);
		Engine.Run(4);
		Show("click, drag, scroll: cursor locked " + Screen.lockCursor + ", music playing " + Get<AudioSource>("CameraObj").isPlaying);

		foreach(string name in new[] { "Gem 1", "Gem 2", "Monologue Trigger" })
		{
			GameObject.Find(name).SendMessage("OnTriggerEnter", Get<Collider>("Player"));
		}
		// A gem counts as collected once Find no longer returns it, since Find skips destroyed and
		// inactive objects.
		Show("the player walks into both gems and the trigger: gems collected " + ((GameObject.Find("Gem 1") ? 0 : 1) + (GameObject.Find("Gem 2") ? 0 : 1)) + ", end screen " + Get<GameController>("GameController").endScreen.activeSelf);
		Engine.Run(4);
		foreach(string message in new[] { "OnMouseEnter", "OnMouseOver", "OnMouseUpAsButton", "OnMouseUpAsButton", "OnMouseExit" })
		{
			GameObject.Find("Talker").SendMessage(message);
			Show(message);
			Engine.Run(1);
		}

		foreach(bool on in new[] { false, true })
		{
			Get<AudioController>("CameraObj").SetMusic(on);
			Get<AudioController>("CameraObj").SetAudio(on);
		}
		Get<QualityManager>("Settings").SetQuality(1);
		Get<QuestionController>("Question").PickAnswer("being different");
		Engine.Run(7);
		Get<VoiceText>("Voice").LoadVoiceForLevel(5);
		Get<DetermineBoxSize>("Dialogue Box").SetCorrectWidth();
		Engine.Run(4);
		Get<GoToScene>("Settings").LoadScene();
		Show("the UI: " + Get<Text>("Response").text + " Box width " + ((RectTransform)GameObject.Find("Dialogue Box").transform).rect.width + "; levels asked for: " + string.Join(", ", Application.levels) + "; calls to the page: " + string.Join(", ", Application.calls));
	}
}
