using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public partial class GameTests {
	[Fact]
	public void ATalkingCharacterShowsTheBubbleAndSaysItsLinesInTurn()
	{
		GameObject talker = GameObject.Find("Talker");
		GameObject spotlight = Get<BubbleManager>("BubbleManager").spotlight;
		Text text = Get<Text>("Monologue");
		talker.SendMessage("OnMouseEnter");
		Assert.Equal(new Vector3(3, 2, 0), spotlight.transform.position);
		talker.transform.position = new Vector3(4, 0, 0);
		talker.SendMessage("OnMouseOver");
		Assert.Equal(new Vector3(4, 2, 0), spotlight.transform.position);
		talker.SendMessage("OnMouseExit");
		Assert.False(spotlight.activeSelf);
		Assert.Equal(new[] { "HoverClicky", "NoMoreHover" }, Application.calls);

		talker.SendMessage("OnMouseEnter");
		talker.SendMessage("OnMouseUpAsButton");
		Assert.Equal("Hello there.", text.text);
		Assert.True(text.GetComponent<AudioSource>().isPlaying);
		Assert.True(spotlight.activeSelf);
		talker.SendMessage("OnMouseUpAsButton");
		Assert.Equal("Nice day for a walk.", text.text);
		Assert.Equal(Color.red, talker.transform.FindChild("Symmetry").GetComponent<Renderer>().material.color);
		Assert.False(spotlight.activeSelf);
		talker.SendMessage("OnMouseEnter");
		Assert.False(spotlight.activeSelf);
		Assert.Equal(3, Application.calls.Count);
		talker.SendMessage("OnMouseUpAsButton");
		Assert.Equal(Enumerable.Repeat(Animator.StringToHash("Talk"), 3), talker.GetComponent<Animator>().triggers);
		Assert.Equal("Nice day for a walk.", text.text);
	}

	[Fact]
	public void AHeadFollowsTheMouseWithinItsLimits()
	{
		Transform head = GameObject.Find("Head").transform;
		Engine.Run(5);
		Vector3 mouse = Camera.main.WorldToScreenPoint(head.position) + new Vector3(50, 0, 0);
		mouse.z = Vector3.Distance(head.position, Camera.main.transform.position) * .9f;
		Input.mousePosition = mouse;
		Engine.Run(.5f);
		Near((Camera.main.ScreenToWorldPoint(mouse) - head.position).normalized, head.forward);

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
		Assert.InRange(tentacle.rotation.eulerAngles.y, .8f, .9f);
		for(int i = 0; i < 2000; i++)
		{
			Engine.Frame();
		}
		Assert.Equal(90, tentacle.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void DraggingTurnsAndLiftsAndScrollingScalesWithinLimits()
	{
		Transform potato = GameObject.Find("Potato").transform;
		Input.mousePosition = new Vector3(100, 100, 0);
		Input.buttonDown = true;
		Engine.Frame();
		Input.mousePosition = new Vector3(140, 80, 0);
		Engine.Frame();
		Assert.Equal(10, potato.localRotation.eulerAngles.y, 3);
		Near(new Vector3(0, 2, 0), potato.localPosition);
		Input.buttonUp = true;
		Engine.Frame();
		Input.mousePosition = new Vector3(400, 400, 0);
		Engine.Frame();
		Near(new Vector3(0, 2, 0), potato.localPosition);
		Input.mouseScrollDelta = new Vector2(0, 1);
		Engine.Frame();
		Assert.Equal(.99f, potato.localScale.x, 5);

		Input.buttonDown = true;
		Engine.Frame();
		Input.mousePosition = new Vector3(0, -1000, 0);
		Engine.Frame();
		Assert.Equal(30, potato.localPosition.y);
		Input.mousePosition = new Vector3(0, 2000, 0);
		Engine.Frame();
		Assert.Equal(-10, potato.localPosition.y);
		for(int i = 0; i < 100; i++)
		{
			Input.mouseScrollDelta = new Vector2(0, -9);
			Engine.Frame();
		}
		Assert.Equal(3, potato.localScale.x);
		float turn = potato.localRotation.eulerAngles.y;
		Input.mouseScrollDelta = new Vector2(2, 0);
		Engine.Frame();
		Assert.Equal(turn + 1, potato.localRotation.eulerAngles.y, 3);
	}

	//The times at which the animator of the object got triggers over some seconds of frames
	static List<float> Triggers(string name, float seconds)
	{
		Animator animator = Get<Animator>(name);
		List<float> times = new List<float>();
		while(Time.time < seconds)
		{
			Engine.Frame();
			times.AddRange(animator.triggers.Skip(times.Count).Select(t => Time.time));
		}
		return times;
	}

	[Fact]
	public void ABlobPersonScratchesAndLooksAroundAtRandom()
	{
		List<float> times = Triggers("Blob", 30);
		Animator animator = Get<Animator>("Blob");
		Assert.InRange(animator.playedTime, 0, 1);
		Assert.Equal(Animator.StringToHash("Scratch"), animator.triggers[0]);
		Assert.All(animator.triggers, t => Assert.Contains(t, new[] { Animator.StringToHash("Scratch"), Animator.StringToHash("LookAround") }));
		Assert.InRange(times.Count, 3, 15);
		Assert.All(times.Skip(1).Zip(times, (b, a) => b - a), gap => Assert.InRange(gap, 2, 12.02f));
	}

	[Fact]
	public void ASpiderHopsAndIsPushedAbout()
	{
		GameObject spider = GameObject.Find("Spider");
		Rigidbody body = spider.GetComponent<Rigidbody>();
		Animator animator = spider.GetComponent<Animator>();
		List<float> hops = new List<float> { 0 };
		while(Time.time < 12)
		{
			Vector3 velocity = body.velocity;
			Engine.Frame();
			Vector3 push = body.velocity - velocity;
			if(animator.triggers.Count == hops.Count)
			{
				hops.Add(Time.time);
				push = push - spider.transform.forward * 3;
				Assert.Equal(0, spider.transform.forward.y, 5);
			}
			Assert.Equal(20 * 60 / 64f / 64f, push.magnitude, 3);
		}
		Assert.All(animator.triggers, t => Assert.Equal(Animator.StringToHash("Jumpang"), t));
		Assert.InRange(hops.Count, 3, 5);
		Assert.All(hops.Skip(1).Zip(hops, (b, a) => b - a), gap => Assert.InRange(gap, 3, 5.02f));
	}
}
