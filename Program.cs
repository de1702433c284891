/*
 * Sets up a small driving scene from stub components and steps it in fixed 0.02-second frames, for
 * Main and for the tests, which read the shared static fields. Build adds a camera, a bare
 * collider, a car with its CarAIControl disabled that goes to CarGenerator, a chain of Otmetka
 * markers, the menu, the kill counter, an AI pedestrian, the player and a life bar, then runs two
 * seconds. Cars counts only enabled CarAIControl components, which leaves out that first car.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.Vehicles.Car;
using static System.Console;

// Plays the engine: builds a scene, runs its frames.
static class Program
{
	public static CharLife player, walker;
	public static Image bar;

	public static T Make<T>() where T : Component, new() => new GameObject().AddComponent<T>();

	static Otmetka Marker(float z, params Otmetka[] next)
	{
		Otmetka o = Make<Renderer>().gameObject.AddComponent<Otmetka>();
		o.transform.position = new Vector3(0, 1, z);
		o.list_otm = next;
		return o;
	}

	static CharLife Person(bool user)
	{
		GameObject g = new GameObject();
		g.AddComponent<ThirdPersonUserControl>().enabled = user;
		g.AddComponent<ThirdPersonCharacter>();
		g.AddComponent<Animator>();
		g.AddComponent<Rigidbody>();
		g.AddComponent<Collider>();
		return g.AddComponent<CharLife>();
	}

	public static void Build()
	{
		// Both stub lists are global, so clearing them throws away any earlier scene and its
		// pending jobs; the tests call Build once per test.
		Object.all.Clear();
		Object.jobs.Clear();
		Make<Camera>();
		Make<Collider>();
		Rigidbody car = Make<Rigidbody>();
		car.mass = 1000;
		car.gameObject.AddComponent<Collider>();
		car.gameObject.AddComponent<CarAIControl>().enabled = false;
		Otmetka end = Marker(200);
		Marker(60, end);
		Marker(80, end);
		Marker(-70, end);
		Make<CarGenerator>().cars = new[] { car.transform };
		Make<GameMenu>();
		Make<Dostizhenia>();
		walker = Person(false);
		walker.gameObject.AddComponent<AIChar>();
		Rigidbody bone = Make<Rigidbody>();
		bone.isKinematic = true;
		walker.gameObject.AddComponent<RagdollEnabler>().bones = new[] { bone };
		walker.money = Make<Renderer>().transform;
		player = Person(true);
		bar = Make<Image>();
		bar.gameObject.AddComponent<LifeIndicator>();
		Run(2);
	}

	public static void Run(float seconds)
	{
		// Run(2) is about 100 frames, and each one advances Time.time by 0.02.
		for (float t = 0; t < seconds; t += 0.02f)
		{
			Object.Frame(0.02f);
		}
	}

	public static CarAIControl[] Cars() => Object.FindObjectsOfType<CarAIControl>().Where(c => c.enabled).ToArray();

	public static void Hit(CharLife c, params Collider[] others)
	{
		// Each collider becomes one ContactPoint, and Call reaches OnCollisionEnter only if it is
		// non-public, doing nothing otherwise.
		c.Call("OnCollisionEnter", new Collision(others.Select(o => new ContactPoint(o)).ToArray()));
	}

	static void Main()
	{
		Build();
		Collider car = Cars()[0].GetComponent<Collider>();
		WriteLine($"Cars: {Cars().Length}, velocity {car.GetComponent<Rigidbody>().velocity}");
		Hit(walker, car);
		Run(10);
		WriteLine($"Pedestrian: lifes {walker.lifes}, kills {Dostizhenia.inst.KilledPeople}, gone {walker == null}");
		Hit(player, car);
		Run(0.1f);
		WriteLine($"Player: lifes {player.lifes}, bar {bar.fillAmount}, {GameMenu.Instance.outcome}");
		GameMenu.Instance.Replay();
		WriteLine($"Replay: lifes {player.lifes}");
		Camera.main.transform.position = new Vector3(0, 0, -300);
		Run(1);
		WriteLine($"Camera back: {Cars().Length} cars");
	}
}
