// The engine's part: loads the level as its scene would hold it, then plays a short run.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Level
{
	public static GameObject player, mainCamera, ground, platform, lift, point1, point2, walrus, enemy, spike;
	public static GameObject[] pizzas = new GameObject[10];

	public static void Load()
	{
		// LoadScene runs first because here it empties GameObject.all, and any object made before
		// it would drop out of the list that Engine.Send and Show walk.
		SceneManager.LoadScene("SampleScene");
		player = new GameObject("Player", "Player");
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Animator>();
		Player_mvmts mvmts = player.AddComponent<Player_mvmts>();
		mvmts.homescreen = new GameObject("Home");
		mvmts.gamepanel = new GameObject("GamePanel");
		mvmts.winscreen = new GameObject("WinScreen");
		mvmts.losecreen = new GameObject("LoseScreen");
		mvmts.pointdisplay = new GameObject("Score").AddComponent<Text>();
		mvmts.jumpForce = 6;
		mvmts.losecreen.AddComponent<Heartbreak>();
		// The hearts carry only a name; the tests find them by "Heart_1" to "Heart_3" and expect
		// one to disappear per hazard hit.
		for (int i = 1; i <= 3; i++)
		{
			new GameObject("Heart_" + i);
		}
		mainCamera = new GameObject("Main Camera");
		mainCamera.AddComponent<Camera>().player = player.transform;
		ground = new GameObject("Ground", "Ground");
		platform = new GameObject("Platform", "mov_ground");
		platform.AddComponent<Movground>();
		lift = new GameObject("Lift", "mov_ground");
		lift.AddComponent<Movground2>();
		point1 = new GameObject("Point_1", "point_1");
		point2 = new GameObject("Point_2", "point_2");
		walrus = new GameObject("Walrus", "Walrus");
		walrus.AddComponent<Walroos>();
		enemy = new GameObject("Enemy");
		lasergoboom laser = enemy.AddComponent<lasergoboom>();
		laser.boy1 = new GameObject("boy1", "Laser");
		laser.boy2 = new GameObject("boy2", "Laser");
		spike = new GameObject("Spike", "spike");
		// All ten pizzas share one name and tag, and the tests expect the score to read "10" once
		// every one has been collected.
		for (int i = 0; i < pizzas.Length; i++)
		{
			pizzas[i] = new GameObject("Pizza", "pizza");
		}
		// Start is sent only after every object exists, so each script's Start can find the
		// objects built above.
		Engine.Send("Start");
	}

	static void Main()
	{
		Load();
		Show("Start");
		// The play button is called directly; before it, the tests expect a time scale of 0, so
		// frames would move nothing.
		player.GetComponent<Player_mvmts>().playgame();
		Engine.Frame(1, KeyCode.D);
		// D is released and Space pressed in this frame, since Engine.Frame derives pressed and
		// released keys from the previous frame's held set.
		Engine.Frame(1, KeyCode.Space);
		Show("Play, walked right 1 s, jumped");
		// Touch delivers the collision to both objects, so the platform and the player each react.
		Engine.Touch(player, platform);
		Engine.Trigger(platform, point1);
		Engine.Trigger(walrus, point1);
		Engine.Trigger(player, pizzas[0]);
		Engine.Frame(1);
		Show("Landed on the platform, took a pizza, turned the platform and walrus");
		Engine.Touch(player, spike);
		Engine.Frame(1, KeyCode.E);
		Engine.Frame(1, KeyCode.E);
		Engine.Touch(player, enemy);
		Show("Touched the spike, attacked the enemy");
		Engine.Touch(player, walrus);
		Engine.Frame(1);
		Engine.Touch(player, walrus);
		Engine.Frame(1);
		Show("Touched the walrus twice");
		player.GetComponent<Player_mvmts>().losecreen.GetComponent<Heartbreak>().revertscene();
		Console.WriteLine($"Retry: scene {SceneManager.loaded}, {GameObject.all.Count} objects");
	}

	static void Show(string step)
	{
		// Hearts are counted by name prefix among live objects, and the enemy counts as present
		// while it is still in GameObject.all, which Destroy removes it from.
		Player_mvmts p = player.GetComponent<Player_mvmts>();
		Console.WriteLine($"{step}:\n  player {player.transform.position}, velocity y {player.GetComponent<Rigidbody2D>().velocity.y}, "
			+ $"riding {player.transform.parent != null}, camera {mainCamera.transform.position}, platform {platform.transform.position}, "
			+ $"lift {lift.transform.position}, walrus {walrus.transform.position}, score {p.pointdisplay.text}, "
			+ $"hearts {GameObject.all.FindAll(o => o.name.StartsWith("Heart")).Count}, enemy {GameObject.all.Contains(enemy)}, "
			+ $"home {p.homescreen.activeSelf}, lost {p.losecreen.activeSelf}");
	}
}
