/*
 * Checks the scene from Program.Build, which the constructor rebuilds before each test because
 * xUnit makes a new class instance per test, by stepping frames with Run and reading the shared
 * static fields.
 */
using UnityEngine;
using Xunit;
using static Program;

public class JobTests
{
	public JobTests()
	{
		Build();
	}

	[Fact]
	public void TrafficAppearsAhead()
	{
		Assert.Equal(7, Cars().Length);
		Assert.Single(Object.FindObjectsOfType<Renderer>());
		Assert.All(Cars(), c => Assert.NotNull(c.target));
		Assert.All(Cars(), c => Assert.InRange(c.GetComponent<Rigidbody>().velocity.Y, 0.07f, 0.09f));
	}

	[Fact]
	public void TrafficIsCleared()
	{
		// Destroy only queues a job, so the car still counts until frames run; the test expects
		// seven cars again after a second and none once the camera is 300 units behind.
		Object.Destroy(Cars()[0].gameObject);
		Run(1);
		Assert.Equal(7, Cars().Length);
		Camera.main.transform.position = new Vector3(0, 0, -300);
		Run(1);
		Assert.Empty(Cars());
	}

	[Fact]
	public void CollisionsHurt()
	{
		Collider car = Cars()[0].GetComponent<Collider>();
		player.GetComponent<Rigidbody>().velocity = new Vector3(12, 0, 0);
		Hit(player, Make<Collider>(), car);
		Hit(walker, car);
		Assert.Equal(4, player.lifes);
		Assert.Equal(-990, walker.lifes, 0.01f);
	}

	[Fact]
	public void PedestrianDies()
	{
		walker.SetDamage(10);
		walker.SetDamage(5);
		Assert.True(walker.GetComponent<AIChar>().fighting);
		Run(0.1f);
		Assert.Equal(5, walker.gameObject.components.Length);
		Assert.False(walker.GetComponent<Collider>().enabled || walker.GetComponent<Animator>().enabled || walker.GetComponent<RagdollEnabler>().bones[0].isKinematic);
		Assert.Equal(Vector3.UnitY, Object.FindObjectsOfType<Renderer>()[^1].transform.position);
		Assert.Equal(1, Dostizhenia.inst.KilledPeople);
		Run(10);
		// Uses the stub's == operator, which is true once the walker or its GameObject is marked
		// dead.
		Assert.True(walker == null);
	}

	[Fact]
	public void PlayerDeathEndsTheRound()
	{
		player.SetDamage(10);
		Run(11);
		Assert.Equal((false, -1, 0), GameMenu.Instance.outcome);
		GameMenu.Instance.Replay();
		Assert.Equal(30, player.lifes);
	}

	[Fact]
	public void LifeBarFollowsLifes()
	{
		player.lifes = 5;
		Run(0.1f);
		Assert.Equal(0.5f, bar.fillAmount);
	}
}
