/*
 * Checks the game's scripts against the stub engine by building a fresh level for each test and
 * driving it with Engine.Frame, Touch and Trigger, then reading positions, the animator's values,
 * screens and the object list. Each test's constructor reloads the level, and the tests share
 * static input, time and object state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one class, so the tests run one at a time.
public class JobsTests
{
	Player_mvmts mvmts;
	Transform player;
	Dictionary<string, object> animator;

	/// <summary>
	/// Input is static and Frame counts a key as pressed only if it was not held before, so a key
	/// left held by an earlier test would otherwise never count as pressed here.
	/// </summary>
	public JobsTests()
	{
		Input.held.Clear();
		Level.Load();
		mvmts = Level.player.GetComponent<Player_mvmts>();
		player = Level.player.transform;
		animator = Level.player.GetComponent<Animator>().values;
	}

	/// <summary>
	/// A finished game shows the given screen, hides the game panel and stops time.
	/// </summary>
	void AssertEnded(GameObject screen)
	{
		Assert.True(screen.activeSelf);
		Assert.False(mvmts.gamepanel.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TitleScreenThenPlay()
	{
		Assert.True(mvmts.homescreen.activeSelf);
		Assert.False(mvmts.gamepanel.activeSelf || mvmts.winscreen.activeSelf || mvmts.losecreen.activeSelf);
		Assert.Equal(0, Time.timeScale);
		mvmts.playgame();
		Assert.False(mvmts.homescreen.activeSelf);
		Assert.True(mvmts.gamepanel.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WalkFacesTheWayOnlyWhilePlaying()
	{
		// Before playgame the time scale is 0, so deltaTime is 1 × 0 and holding A moves nothing.
		Engine.Frame(1, KeyCode.A);
		Assert.Equal(0, player.position.x);
		mvmts.playgame();
		Engine.Frame(1, KeyCode.A);
		// At a time scale of 1, one second of A moves the player 5 units left, and the player
		// turns to 180.
		Assert.Equal(-5, player.position.x);
		Assert.Equal(180, player.rotation.y);
		Assert.Equal(3f, animator["Blend"]);
		Engine.Frame(1);
		Assert.Equal(1f, animator["Blend"]);
		Engine.Frame(1, KeyCode.D);
		Assert.Equal(0, player.position.x);
		Assert.Equal(0, player.rotation.y);
	}

	[Fact]
	public void JumpOnceUntilGroundOrPlatform()
	{
		mvmts.playgame();
		// Each round presses Space twice while airborne, and only a floor touch allows the next
		// jump.
		foreach (GameObject floor in new[] { Level.ground, Level.platform, Level.ground })
		{
			Engine.Frame(1, KeyCode.Space);
			Assert.Equal(true, animator["Jumped"]);
			Engine.Frame(1);
			Assert.Equal(false, animator["Jumped"]);
			Assert.Equal(1f, animator["Blend"]);
			Engine.Frame(1, KeyCode.Space);
			Engine.Frame(1);
			Engine.Touch(Level.player, floor);
		}
		// The stub has no gravity, so velocity only adds up: 18 is three jumps of jumpForce 6, one
		// per round, so each second press was ignored.
		Assert.Equal(18, Level.player.GetComponent<Rigidbody2D>().velocity.y);
	}

	[Fact]
	public void AttackWhileEHeld()
	{
		// No playgame call: the attack is expected even while time is stopped.
		Engine.Frame(1, KeyCode.E);
		Assert.Equal(10, mvmts.atk);
		Assert.Equal(true, animator["Attacked"]);
		Engine.Frame(1);
		Assert.Equal(0, mvmts.atk);
		Assert.Equal(false, animator["Attacked"]);
		Assert.Equal(1f, animator["Blend"]);
	}

	[Fact]
	public void SpikeAndWalrusCostAHeartEachUntilLost()
	{
		mvmts.playgame();
		Engine.Touch(Level.player, Level.ground);
		GameObject[] hazards = { Level.spike, Level.walrus, Level.spike };
		for (int i = 1; i <= 3; i++)
		{
			Engine.Frame(1);
			Assert.NotNull(GameObject.Find("Heart_" + i));
			Engine.Touch(Level.player, hazards[i - 1]);
			Engine.Frame(1);
			Assert.Null(GameObject.Find("Heart_" + i));
		}
		AssertEnded(mvmts.losecreen);
	}

	[Fact]
	public void TenPizzasWin()
	{
		mvmts.playgame();
		foreach (GameObject pizza in Level.pizzas)
		{
			Assert.False(mvmts.winscreen.activeSelf);
			Engine.Trigger(Level.player, pizza);
			Engine.Frame(1);
			Assert.DoesNotContain(pizza, GameObject.all);
		}
		Assert.Equal("10", mvmts.pointdisplay.text);
		AssertEnded(mvmts.winscreen);
	}

	[Fact]
	public void CameraFollowsPlayer()
	{
		player.position = new Vector3(3, 2, 0);
		Engine.Frame(1);
		// The camera is expected at the player's x and y with z at -8.
		Assert.Equal(new Vector3(3, 2, -8), Level.mainCamera.transform.position);
	}

	[Theory]
	[InlineData("Platform")]
	[InlineData("Lift")]
	[InlineData("Walrus")]
	public void MoversTurnAtPointsAndOnlyPlatformsCarryThePlayer(string name)
	{
		mvmts.playgame();
		GameObject mover = GameObject.Find(name);
		// Each mover is expected to travel 4 units per one-second frame, then head back after a
		// point trigger: 0 to 4, back to 0, then 4 again.
		foreach (float expected in new[] { 4f, 0f, 4f })
		{
			Engine.Frame(1);
			Vector3 at = mover.transform.position;
			Assert.Equal(expected, name == "Lift" ? at.y : at.x);
			Engine.Trigger(mover, expected == 4 ? Level.point1 : Level.point2);
			Assert.Equal(name == "Walrus" && expected == 4 ? 180 : 0, mover.transform.rotation.y);
		}
		Engine.Touch(mover, Level.spike);
		Engine.Touch(mover, Level.player);
		Assert.Null(Level.spike.transform.parent);
		// Platform and lift should parent the player but not the spike; the walrus should parent
		// neither.
		Assert.Equal(name == "Walrus" ? null : mover.transform, player.parent);
		Engine.Touch(mover, Level.player, "OnCollisionExit2D");
		Assert.Null(player.parent);
	}

	[Fact]
	public void LaserKillsAndOnlyAnAttackRemovesItsEnemy()
	{
		mvmts.playgame();
		lasergoboom laser = Level.enemy.GetComponent<lasergoboom>();
		GameObject[] removed = { Level.enemy, laser.boy1, laser.boy2 };
		Engine.Touch(Level.player, Level.enemy);
		Engine.Touch(Level.player, laser.boy1);
		Engine.Frame(1, KeyCode.E);
		AssertEnded(mvmts.losecreen);
		Assert.All(removed, o => Assert.Contains(o, GameObject.all));
		// E is still held from the last frame, so it is not a new press; the following touch is
		// expected to remove the enemy and both lasers.
		Engine.Frame(1, KeyCode.E);
		Engine.Touch(Level.player, Level.enemy);
		Assert.All(removed, o => Assert.DoesNotContain(o, GameObject.all));
	}

	[Fact]
	public void ButtonsLoadScenes()
	{
		Heartbreak buttons = mvmts.losecreen.GetComponent<Heartbreak>();
		buttons.changescene();
		Assert.Equal("DeJaVu", SceneManager.loaded);
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(GameObject.all);
		// Reset still runs after the scene is cleared, because the test keeps its own reference to
		// the component.
		mvmts.Reset();
		Assert.Equal("SampleScene", SceneManager.loaded);
		buttons.changescene();
		buttons.revertscene();
		Assert.Equal("SampleScene", SceneManager.loaded);
	}
}
