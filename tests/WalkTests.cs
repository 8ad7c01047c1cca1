using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WalkTests {
	Collider player;

	public WalkTests()
	{
		Scene.Build();
		Engine.Frame();
		player = GameObject.Find("Player").GetComponent<Collider>();
	}

	[Fact]
	public void GemsArePickedUpByThePlayerOnly()
	{
		GameController game = GameObject.Find("GameController").GetComponent<GameController>();
		GameObject gem1 = GameObject.Find("Gem 1");
		Image flash = GameObject.Find("ScreenFlasher").GetComponent<Image>();
		gem1.SendMessage("OnTriggerEnter", GameObject.Find("Monologue Trigger").GetComponent<Collider>());
		Assert.NotNull(GameObject.Find("Gem 1"));
		Assert.False(game.GetComponent<AudioSource>().isPlaying);
		Assert.False(flash.enabled);

		gem1.SendMessage("OnTriggerEnter", player);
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
}
