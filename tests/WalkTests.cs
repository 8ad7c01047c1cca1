/*
 * Walks the example scene through triggers, mouse events, drags and frames. It checks pickups,
 * resets, typed monologue and talking characters, and the head, tentacle, potato, blob and spider
 * motions. The constructor rebuilds the scene and looks up the player collider and monologue text
 * that tests in both parts of the class share. Trigger and mouse messages go through SendMessage,
 * with a collider or with none, and time moves on through Engine.Frame and Engine.Run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test starts from the example's scene, before its first frame
public partial class GameTests {
	Collider player;
	Text monologue;

	public GameTests()
	{
		// xUnit builds a new GameTests for each test, so every test gets a freshly built scene and
		// fresh lookups.
		Scene.Build();
		player = Get<Collider>("Player");
		monologue = Get<Text>("Monologue");
	}

	/// <summary>
	/// Two vectors count as equal when they lie within 0.001 of each other.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3);

	[Fact]
	public void GemsArePickedUpByThePlayerOnly()
	{
		GameController game = Get<GameController>("GameController");
		Image flash = Get<Image>("ScreenFlasher");
		// A trigger from another gem's collider must do nothing, and only the player's collider
		// picks the gem up.
		GameObject.Find("Gem 1").SendMessage("OnTriggerEnter", Get<Collider>("Gem 2"));
		Assert.False(game.GetComponent<AudioSource>().isPlaying);
		GameObject.Find("Gem 1").SendMessage("OnTriggerEnter", player);
		Assert.Null(GameObject.Find("Gem 1"));
		Assert.True(game.GetComponent<AudioSource>().isPlaying);
		Assert.True(flash.enabled);
		Assert.Equal(1, flash.alpha);
		// The flash starts at alpha 1 and fades, reaching half at 1.5 s and nothing at 3 s.
		Engine.Run(1.5f);
		Assert.Equal(.5f, flash.alpha, 2);
		Engine.Run(1.5f);
		Assert.Equal(0, flash.alpha);
		Assert.False(game.endScreen.activeSelf);
		// The end screen appears only once the second gem is taken.
		GameObject.Find("Gem 2").SendMessage("OnTriggerEnter", player);
		Assert.True(game.endScreen.activeSelf);
	}

	[Fact]
	public void TheResetTriggerPutsThePlayerBackThenEndsTheWalk()
	{
		ResetAndAdvance reset = Get<ResetAndAdvance>("Reset Trigger");
		Engine.Frame();
		// The player is moved and turned first, so the reset can be seen to restore position (0,
		// 0, -5) and no rotation.
		player.transform.position = new Vector3(3, 0, 12);
		player.transform.rotation = Quaternion.Euler(0, 90, 0);
		GameObject round1 = reset.round1Triggers;
		reset.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.Equal(new Vector3(0, 0, -5), player.transform.position);
		Assert.Equal(Quaternion.identity, player.transform.rotation);
		Assert.True(Get<Image>("ScreenFlasher").enabled);
		Assert.Equal(Color.red, reset.otherObject.GetComponent<Renderer>().sharedMaterial.color);
		// round1 is held from before the trigger, and it tests false afterwards while the round 2
		// triggers become active.
		Assert.False(round1);
		Assert.True(reset.round2Triggers.activeSelf);
		Assert.Equal(reset.chestPosition2.position, reset.chestObject.transform.position);
		Assert.True(reset.burstSound.isPlaying);
		Assert.False(reset.endScreen.activeSelf);
		// Music is started by hand so the second entry can be seen to stop it, and that entry also
		// shows the end screen.
		reset.musicSound.Play();
		reset.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.False(reset.musicSound.isPlaying);
		Assert.True(reset.endScreen.activeSelf);
	}

	[Fact]
	public void TheMonologueTriggerTypesItsText()
	{
		AudioSource sound = monologue.GetComponent<AudioSource>();
		Engine.Frame();
		// A gem's collider must not start the monologue.
		GameObject.Find("Monologue Trigger").SendMessage("OnTriggerEnter", Get<Collider>("Gem 1"));
		Assert.Equal("", monologue.text);
		GameObject.Find("Monologue Trigger").SendMessage("OnTriggerEnter", player);
		Assert.Equal("Did you hear that?", monologue.text);
		Assert.Null(GameObject.Find("Monologue Trigger"));
		Assert.True(sound.isPlaying);
		Engine.Frame(.1f);
		// Only the two top corners of a character leave y = 0, so this counts two per typed
		// character. 'Did you hear that?' has 18 characters, giving 36 when done and 10 to 13
		// characters after the first 0.1 s.
		Assert.InRange(monologue.vertices.Count(v => v.position.y != 0), 20, 26);
		Engine.Frame(.1f);
		Assert.Equal(36, monologue.vertices.Count(v => v.position.y != 0));
		// The typing sound stops once every character shows. Counted from the trigger, the text is
		// still at alpha 1 at 1.1 s, half faded at 2.2 s and gone at 3.3 s.
		Assert.False(sound.isPlaying);
		Engine.Run(.9f);
		Assert.Equal(1, monologue.alpha);
		Engine.Run(1.1f);
		Assert.Equal(.5f, monologue.alpha, 1);
		Engine.Run(1.1f);
		Assert.Equal(0, monologue.alpha);
	}

	[Fact]
	public void TypewriterHidesTheCharactersAtOrPastTheVisibleCountWhileActive()
	{
		Typewriter typewriter = Get<Typewriter>("Monologue");
		typewriter.visibleCharacters = 1;
		// Eight vertices make two characters of four each. With one character visible, the second
		// character's y values drop to 0 and x is left untouched.
		List<UIVertex> verts = Enumerable.Range(1, 8).Select(i => new UIVertex { position = new Vector3(i, i, i) }).ToList();
		typewriter.ModifyVertices(verts);
		Assert.Equal(new float[] { 1, 2, 3, 4, 0, 0, 0, 0 }, verts.Select(v => v.position.y));
		Assert.Equal(new float[] { 1, 2, 3, 4, 5, 6, 7, 8 }, verts.Select(v => v.position.x));
		// When disabled, the effect must leave vertices as they are, so a restored vertex keeps y
		// 8.
		typewriter.enabled = false;
		verts[7] = new UIVertex { position = new Vector3(8, 8, 8) };
		typewriter.ModifyVertices(verts);
		Assert.Equal(8, verts[7].position.y);
	}

	[Fact]
	public void TheFloorIsWhiteAfterTheFirstFrame()
	{
		Material floor = GameObject.Find("Floor").GetComponent<Renderer>().sharedMaterial;
		// The floor material starts red and must be white after one frame.
		Assert.Equal(Color.red, floor.color);
		Engine.Frame();
		Assert.Equal(Color.white, floor.color);
	}

	[Fact]
	public void ATalkingCharacterShowsTheBubbleAndSaysItsLinesInTurn()
	{
		GameObject talker = GameObject.Find("Talker");
		GameObject spotlight = Get<BubbleManager>("BubbleManager").spotlight;
		talker.SendMessage("OnMouseEnter");
		// The spotlight sits 2 above the talker on enter and follows it on hover.
		Assert.Equal(new Vector3(3, 2, 0), spotlight.transform.position);
		talker.transform.position = new Vector3(4, 0, 0);
		talker.SendMessage("OnMouseOver");
		Assert.Equal(new Vector3(4, 2, 0), spotlight.transform.position);
		talker.SendMessage("OnMouseExit");
		Assert.False(spotlight.activeSelf);
		// Entering and leaving record one call each, in that order.
		Assert.Equal(new[] { "HoverClicky", "NoMoreHover" }, Application.calls);
		talker.SendMessage("OnMouseEnter");
		talker.SendMessage("OnMouseUpAsButton");
		Assert.Equal("Hello there.", monologue.text);
		Assert.True(monologue.GetComponent<AudioSource>().isPlaying);
		// Each click says the next line. The second click, which gives the last line, also turns
		// the Symmetry child red and hides the spotlight.
		talker.SendMessage("OnMouseUpAsButton");
		Assert.Equal("Nice day for a walk.", monologue.text);
		Assert.Equal(Color.red, talker.transform.FindChild("Symmetry").GetComponent<Renderer>().material.color);
		Assert.False(spotlight.activeSelf);
		talker.SendMessage("OnMouseEnter");
		// A third click keeps the last line and the hidden spotlight. It still fires Talk, three
		// triggers in all, and records a third call.
		talker.SendMessage("OnMouseUpAsButton");
		Assert.False(spotlight.activeSelf);
		Assert.Equal(3, Application.calls.Count);
		Assert.Equal(Enumerable.Repeat(Animator.StringToHash("Talk"), 3), talker.GetComponent<Animator>().triggers);
		Assert.Equal("Nice day for a walk.", monologue.text);
	}

	[Fact]
	public void AHeadFollowsTheMouseWithinItsLimits()
	{
		Transform head = GameObject.Find("Head").transform;
		// Five seconds pass first. The mouse is then put 50 pixels right of the head, at 0.9 of
		// the head's distance from the camera.
		Engine.Run(5);
		Vector3 mouse = Camera.main.WorldToScreenPoint(head.position) + new Vector3(50, 0, 0);
		mouse.z = Vector3.Distance(head.position, Camera.main.transform.position) * .9f;
		Input.mousePosition = mouse;
		Engine.Run(.5f);
		// After half a second the head faces that point.
		Near((Camera.main.ScreenToWorldPoint(mouse) - head.position).normalized, head.forward);
		// Moving the mouse to the screen's right edge must not turn the head further, so it still
		// faces the earlier point.
		Input.mousePosition = new Vector3(Screen.width, mouse.y, 0);
		Engine.Run(1);
		Near((Camera.main.ScreenToWorldPoint(mouse) - head.position).normalized, head.forward);
	}

	[Fact]
	public void ATentacleTurnsSlowlyTowardThePlayer()
	{
		Transform tentacle = GameObject.Find("Tentacle").transform;
		player.transform.position = tentacle.position + new Vector3(5, 0, 0);
		Engine.Frame();
		// With the player 5 units along +x, the first frame turns the tentacle only 0.8 to 0.9
		// degrees, and after 30 s it faces the player at 90.
		Assert.InRange(tentacle.rotation.eulerAngles.y, .8f, .9f);
		Engine.Run(30);
		Assert.Equal(90, tentacle.rotation.eulerAngles.y, 2);
	}

	static void Mouse(float x, float y, bool down = false, bool up = false)
	{
		// The flags stay set until the next call, so each call describes one whole frame.
		Input.mousePosition = new Vector3(x, y, 0);
		Input.buttonDown = down;
		Input.buttonUp = up;
		Engine.Frame();
	}

	[Fact]
	public void DraggingTurnsAndLiftsAndScrollingScalesWithinLimits()
	{
		Transform potato = GameObject.Find("Potato").transform;
		Mouse(100, 100, true);
		Mouse(140, 80);
		// Dragging 40 pixels right and 20 down turns the potato 10 degrees and leaves it at y 2.
		Assert.Equal(10, potato.localRotation.eulerAngles.y, 3);
		Near(new Vector3(0, 2, 0), potato.localPosition);
		Mouse(140, 80, false, true);
		Input.mouseScrollDelta = new Vector2(0, 1);
		Mouse(400, 400);
		// One scroll notch up with no drag shrinks the scale to .99 and leaves the position alone.
		Near(new Vector3(0, 2, 0), potato.localPosition);
		Assert.Equal(.99f, potato.localScale.x, 5);
		Mouse(0, 0, true);
		Mouse(0, -1000);
		// A drag to y -1000 stops the lift at 30.
		Assert.Equal(30, potato.localPosition.y);
		for(int i = 0; i < 100; i++)
		{
			Input.mouseScrollDelta = new Vector2(0, -9);
			Mouse(0, -1000);
		}
		// A hundred scrolls of -9 stop the scale at 3.
		Assert.Equal(3, potato.localScale.x);
		Input.mouseScrollDelta = new Vector2(2, 0);
		Mouse(0, -1000, false, true);
		// On the release frame the mouse does not move, yet a horizontal scroll of 2 takes the
		// turn from 10 to 11 degrees.
		Assert.Equal(11, potato.localRotation.eulerAngles.y, 3);
	}

	[Fact]
	public void ABlobPersonScratchesAndLooksAroundAtRandom()
	{
		Animator animator = Get<Animator>("Blob");
		List<float> times = new List<float>();
		while(Time.time < 30)
		{
			Engine.Frame();
			// After each frame, any triggers newly added to the animator are stamped with the
			// current time, so times ends up holding the time of every trigger over 30 seconds.
			times.AddRange(animator.triggers.Skip(times.Count).Select(t => Time.time));
		}
		Assert.InRange(animator.playedTime, 0, 1);
		Assert.Equal(Animator.StringToHash("Scratch"), animator.triggers[0]);
		Assert.Empty(animator.triggers.Except(new[] { Animator.StringToHash("Scratch"), Animator.StringToHash("LookAround") }));
		Assert.InRange(times.Count, 3, 15);
		// The first trigger is Scratch and every one is Scratch or LookAround. Between 3 and 15
		// fire, with gaps of 2 to 12.02 seconds.
		Assert.All(times.Skip(1).Zip(times, (b, a) => b - a), gap => Assert.InRange(gap, 2, 12.02f));
	}

	[Fact]
	public void ASpiderHopsAndIsPushedAbout()
	{
		GameObject spider = GameObject.Find("Spider");
		Rigidbody body = spider.GetComponent<Rigidbody>();
		List<int> triggers = spider.GetComponent<Animator>().triggers;
		// hops starts with time 0, so triggers.Count equalling hops.Count after a frame means one
		// new hop trigger has fired.
		List<float> hops = new List<float> { 0 };
		while(Time.time < 12)
		{
			Vector3 velocity = body.velocity;
			Engine.Frame();
			if(triggers.Count == hops.Count)
			{
				hops.Add(Time.time);
				// On a hop frame the expected velocity gains 3 along the spider's forward, which
				// must stay level.
				velocity = velocity + spider.transform.forward * 3;
				Assert.Equal(0, spider.transform.forward.y, 5);
			}
			// Apart from the hop, each frame's velocity change must have the same fixed size.
			Assert.Equal(20 * 60 / 64f / 64f, (body.velocity - velocity).magnitude, 3);
		}
		Assert.All(triggers, t => Assert.Equal(Animator.StringToHash("Jumpang"), t));
		// Every trigger is Jumpang, hops are spaced 3 to 5.02 seconds apart, and the list holds 3
		// to 5 entries counting the start.
		Assert.All(hops.Skip(1).Zip(hops, (b, a) => b - a), gap => Assert.InRange(gap, 3, 5.02f));
		Assert.InRange(hops.Count, 3, 5);
	}
}
