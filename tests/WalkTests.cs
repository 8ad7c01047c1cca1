using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test starts from the example's scene, before its first frame
public partial class GameTests {
	Collider player;

	public GameTests()
	{
		Scene.Build();
		player = Get<Collider>("Player");
	}

	static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

	static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3);

	[Fact]
	public void GemsArePickedUpByThePlayerOnly()
	{
		GameController game = Get<GameController>("GameController");
		Image flash = Get<Image>("ScreenFlasher");
		GameObject.Find("Gem 1").SendMessage("OnTriggerEnter", Get<Collider>("Gem 2"));
		Assert.NotNull(GameObject.Find("Gem 1"));
		Assert.False(game.GetComponent<AudioSource>().isPlaying);
		Assert.False(flash.enabled);

		GameObject.Find("Gem 1").SendMessage("OnTriggerEnter", player);
		Assert.Null(GameObject.Find("Gem 1"));
		Assert.True(game.GetComponent<AudioSource>().isPlaying);
		Assert.True(flash.enabled);
		Assert.Equal(1, flash.alpha);
		Engine.Run(1.5f);
		Assert.Equal(0.5f, flash.alpha, 2);
		Engine.Run(1.5f);
		Assert.Equal(0, flash.alpha);
		Assert.False(game.endScreen.activeSelf);

		GameObject.Find("Gem 2").SendMessage("OnTriggerEnter", player);
		Assert.True(game.endScreen.activeSelf);
	}

	[Fact]
	public void TheResetTriggerPutsThePlayerBackThenEndsTheWalk()
	{
		ResetAndAdvance reset = Get<ResetAndAdvance>("Reset Trigger");
		Transform body = player.transform;
		Engine.Frame();
		Vector3 start = body.position;
		body.position = new Vector3(3, 0, 12);
		body.rotation = Quaternion.Euler(0, 90, 0);
		GameObject round1 = reset.round1Triggers;
		reset.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.Equal(start, body.position);
		Assert.Equal(Quaternion.identity, body.rotation);
		Assert.True(Get<Image>("ScreenFlasher").enabled);
		Assert.Equal(Color.red, reset.otherObject.GetComponent<Renderer>().sharedMaterial.color);
		Assert.False(round1);
		Assert.True(reset.round2Triggers.activeSelf);
		Assert.Equal(reset.chestPosition2.position, reset.chestObject.transform.position);
		Assert.True(reset.burstSound.isPlaying);
		Assert.False(reset.endScreen.activeSelf);

		reset.musicSound.Play();
		reset.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.False(reset.musicSound.isPlaying);
		Assert.True(reset.endScreen.activeSelf);
	}

	[Fact]
	public void TheMonologueTriggerTypesItsTextForThePlayerOnly()
	{
		Text text = Get<Text>("Monologue");
		AudioSource sound = text.GetComponent<AudioSource>();
		Engine.Frame();
		GameObject.Find("Monologue Trigger").SendMessage("OnTriggerEnter", Get<Collider>("Gem 1"));
		Assert.Equal("", text.text);
		GameObject.Find("Monologue Trigger").SendMessage("OnTriggerEnter", player);
		Assert.Equal("Did you hear that?", text.text);
		Assert.Null(GameObject.Find("Monologue Trigger"));
		Assert.True(sound.isPlaying);
		Engine.Frame(.1f);
		int shown = text.vertices.Count(v => v.position.y != 0) / 2;
		Assert.InRange(shown, 10, 13);
		Engine.Frame(.1f);
		Assert.Equal(18, text.vertices.Count(v => v.position.y != 0) / 2);
		Assert.False(sound.isPlaying);
		Engine.Run(.9f);
		Assert.Equal(1, text.alpha);
		Engine.Run(1.1f);
		Assert.Equal(.5f, text.alpha, 1);
		Engine.Run(1.1f);
		Assert.Equal(0, text.alpha);
	}

	[Fact]
	public void TypewriterHidesTheCharactersAtOrPastTheVisibleCountWhileActive()
	{
		Typewriter typewriter = Get<Typewriter>("Monologue");
		typewriter.visibleCharacters = 1;
		List<UIVertex> verts = Enumerable.Range(1, 8).Select(i => new UIVertex { position = new Vector3(i, i, i) }).ToList();
		typewriter.ModifyVertices(verts);
		Assert.Equal(new float[] { 1, 2, 3, 4, 0, 0, 0, 0 }, verts.Select(v => v.position.y));
		Assert.Equal(Enumerable.Range(1, 8).Select(i => (float)i), verts.Select(v => v.position.x));
		Assert.Equal(2, typewriter.totalCharacters);

		typewriter.enabled = false;
		verts[7] = new UIVertex { position = new Vector3(8, 8, 8) };
		typewriter.ModifyVertices(verts);
		Assert.Equal(8, verts[7].position.y);
	}

	[Fact]
	public void TheFloorIsWhiteAfterTheFirstFrame()
	{
		Material floor = GameObject.Find("Floor").GetComponent<Renderer>().sharedMaterial;
		Assert.Equal(Color.red, floor.color);
		Engine.Frame();
		Assert.Equal(Color.white, floor.color);
	}
}
