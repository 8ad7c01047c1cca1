/*
 * Drives the scene's settings, audio, intro, question, voice line and dialogue box through timed
 * frames, and checks what each one shows or plays. Each test sets input or calls one behaviour,
 * then advances Engine by a frame or by seconds. It asserts on component state, Debug.logs and
 * Application.levels. Many alpha checks use one decimal place, so .5 means a fade caught about
 * halfway.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;
using static Scene;

public partial class GameTests {
	[Fact]
	public void MusicAndSoundAreSwitchedOffAndOn()
	{
		AudioController audio = Get<AudioController>("CameraObj");
		// Off comes first, so the test ends with music and sound back on, and both volumes must
		// follow the flag each time.
		foreach(bool on in new[] { false, true })
		{
			audio.SetMusic(on);
			audio.SetAudio(on);
			Assert.Equal(on ? 1 : 0, audio.GetComponent<AudioSource>().volume);
			Assert.Equal(on ? 1 : 0, AudioListener.volume);
		}
	}

	[Fact]
	public void EachQualityLevelSwitchesItsImageEffects()
	{
		foreach(int level in new[] { 0, 1, 2 })
		{
			Get<QualityManager>("Settings").SetQuality(level);
			// Level 0 turns all three effects off, level 1 turns on only antialiasing, and level 2
			// turns on all three.
			Assert.Equal(new[] { level > 0, level > 1, level > 1 }, new[] { Camera.main.GetComponent<Antialiasing>().enabled, Camera.main.GetComponent<VignetteAndChromaticAberration>().enabled, Camera.main.GetComponent<BloomOptimized>().enabled });
			Assert.Equal("Quality is set to " + level, Debug.logs.Last());
		}
	}

	[Fact]
	public void TheNextSceneIsLevelOne()
	{
		Get<GoToScene>("Settings").LoadScene();
		Assert.Equal(new[] { "1" }, Application.levels);
	}

	[Fact]
	public void AClickLocksTheCursor()
	{
		// A full second with no click must leave the cursor free, and setting buttonDown then
		// locks it on the very next frame.
		Engine.Run(1);
		Assert.False(Screen.lockCursor);
		Input.buttonDown = true;
		Engine.Frame();
		Assert.True(Screen.lockCursor);
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
	}

	[Theory]
	[InlineData("being different", false, true, false)]
	[InlineData("spiders", true, true, true)]
	public void AnAnswerIsRespondedToBeforeTheNextLevel(string answer, bool one, bool two, bool three)
	{
		GameObject[] options = { GameObject.Find("Option 1"), GameObject.Find("Option 2"), GameObject.Find("Option 3") };
		Text response = Get<Text>("Response");
		Get<QuestionController>("Question").PickAnswer(answer);
		Assert.Equal("Is " + answer + " really so scary?", response.text);
		// 'being different' hides only Option 1, while 'spiders' keeps all three shown.
		Assert.Equal(new[] { one, two, three }, options.Select(o => o.activeSelf));
		// Timed from the answer: the options are gone and the question is half faded at 1.5 s, and
		// the response shows and is half faded in at 2.5 s. The fader is halfway at 5.5 s, and the
		// next level loads only between 5.5 and 6 s.
		Engine.Run(1.5f);
		Assert.All(options, o => Assert.False(o.activeSelf));
		Assert.Equal(.5f, Get<Text>("Question").alpha, 1);
		Assert.False(response.enabled);
		Engine.Run(1);
		Assert.True(response.enabled);
		Assert.Equal(.5f, response.alpha, 1);
		Engine.Run(3);
		Assert.Equal(.5f, Get<QuestionController>("Question").fader.alpha, 1);
		Assert.Empty(Application.levels);
		Engine.Run(.5f);
		Assert.Equal(new[] { "testingGround" }, Application.levels);
	}

	[Fact]
	public void TheIntroWaitsForTheMouseThenPlaysMusicAndCredits()
	{
		Intro intro = Get<Intro>("Intro");
		Text credits = intro.credits.GetComponent<Text>();
		Engine.Frame();
		Assert.True(intro.fader.activeSelf);
		Assert.Equal(0, credits.alpha);
		// Before any scroll the camera starts high, between 85 and 90 on y, and reaches (0, 1,
		// -10) after five seconds.
		Assert.InRange(Camera.main.transform.localPosition.y, 85, 90);
		Engine.Run(2.5f);
		Assert.Equal(.5f, intro.fader.GetComponent<Image>().alpha, 1);
		Engine.Run(2.5f);
		Near(new Vector3(0, 1, -10), Camera.main.transform.localPosition);
		Engine.Run(30);
		// After 35 seconds with no scroll, sound stays silent and the music has not started.
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Get<AudioSource>("CameraObj").isPlaying);

		// Timed from the scroll, volume is half up at 1.5 s, music plays by 3.1 s, and the fader
		// goes by 10.1 s. The first credit line is then half visible and gone at 15.1 s, and the
		// second line is half visible at 20.1 s and gone at 25.1 s.
		Input.mouseScrollDelta = new Vector2(0, 1);
		Engine.Run(1.5f);
		Assert.Equal(.5f, AudioListener.volume, 1);
		Engine.Run(1.6f);
		Assert.True(Get<AudioSource>("CameraObj").isPlaying);
		Assert.True(intro.fader.activeSelf);
		Engine.Run(7);
		Assert.False(intro.fader.activeSelf);
		Assert.Equal("A short by Jordan Avery", credits.text);
		Assert.Equal(.5f, credits.alpha);
		Engine.Run(5);
		Assert.Equal(0, credits.alpha);
		Engine.Run(5);
		Assert.Equal("with audio by Casey Morgan.", credits.text);
		Assert.Equal(.5f, credits.alpha);
		Engine.Run(5);
		Assert.Equal(0, credits.alpha);
	}

	[Fact]
	public void AVoiceLineForALevelFadesInAndMoves()
	{
		Text voice = Get<Text>("Voice");
		Engine.Frame();
		// Level 1 logs nothing and sets no line, while level 5 logs a line before the text it
		// shows.
		voice.GetComponent<VoiceText>().LoadVoiceForLevel(1);
		Assert.Empty(Debug.logs);
		voice.GetComponent<VoiceText>().LoadVoiceForLevel(5);
		Assert.Equal(new[] { "okay doing", "You're crazy." }, Debug.logs);
		Assert.Equal("You're crazy.", voice.text);
		// The line starts at x 0 with a y within ±35. It reaches x 7.5 at full alpha after 1.5 s,
		// and x 15 with alpha 0 after 4 s.
		Assert.Equal(0, voice.transform.localPosition.x);
		Assert.InRange(voice.transform.localPosition.y, -35, 35);
		Engine.Run(1.5f);
		Assert.Equal(1, voice.alpha);
		Assert.Equal(7.5f, voice.transform.localPosition.x, 3);
		Engine.Run(1);
		Assert.Equal(.5f, voice.alpha, 1);
		Engine.Run(1.5f);
		Assert.Equal(15, voice.transform.localPosition.x, 3);
		Assert.Equal(0, voice.alpha);
	}

	[Fact]
	public void TheBubbleIsPlacedOverWhoeverTalksAndKeptOnTheCanvas()
	{
		DialogueBubblePositioner positioner = Get<DialogueBubblePositioner>("Canvas");
		RectTransform box = positioner.dialogueBox;
		Engine.Run(6);
		Assert.Equal(new Vector2(.5f, 0), box.pivot);
		// Six seconds on, the box sits at the default target's screen point, above it with a
		// bottom pivot.
		Near(Camera.main.WorldToScreenPoint(new Vector3(3, 2.5f, 0)), box.position);
		positioner.target = new GameObject("B").transform;
		Engine.Run(.1f);
		// Target B at the origin flips the pivot to the top, puts the box at the screen point 0.75
		// below it, and turns the tail 180 degrees.
		Assert.Equal(new Vector2(.5f, 1), box.pivot);
		Near(Camera.main.WorldToScreenPoint(Vector3.down * .75f), box.position);
		Assert.Equal(180, positioner.tail.localRotation.eulerAngles.z, 3);
		positioner.target.position = new Vector3(-7.5f, 0, 0);
		Engine.Frame();
		// With the target far left, the pivot moves left and the box's left edge lands exactly at
		// screen x 0.
		Assert.True(box.pivot.x < .5f);
		Assert.Equal(0, box.position.x + box.rect.xMin, 3);
		positioner.target = box;
		// Targeting the box itself turns the tail back to 0 degrees.
		Engine.Frame();
		Assert.Equal(0, positioner.tail.localRotation.eulerAngles.z, 3);
	}

	[Fact]
	public void TheBoxWidthFitsItsText()
	{
		RectTransform box = (RectTransform)GameObject.Find("Dialogue Box").transform;
		monologue.text = "Hi";
		box.GetComponent<DetermineBoxSize>().SetCorrectWidth();
		Engine.Run(.1f);
		// 'Hi' is two characters at 7 units each, so 14.
		Assert.Equal(14, box.rect.width);
		monologue.text = new string('a', 150);
		box.GetComponent<DetermineBoxSize>().SetCorrectWidth();
		Engine.Frame();
		// 150 characters would want 1050 units on one line. Instead the width grows by one unit
		// each frame from 16 and stops at 142.
		for(int width = 16; width < 142; width++)
		{
			Assert.Equal(width, box.rect.width);
			Engine.Frame();
		}
		Engine.Run(1);
		Assert.Equal(142, box.rect.width);
	}
}
