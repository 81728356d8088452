/*
 * Drives the stage scene (the side-scroller) through command scripts and checks each gimmick and
 * boss from the returned transcript. Triggers are entered with enter or bump, messages are sent
 * with send, and state is read with show. Positions are indexed x=0, y=1, z=2. Several checks
 * expect "SendMessage ... has no receiver" lines, which show that a message was sent even though
 * nothing in this scene handles it.
 */
using Xunit;
using static Play;

// The stage scene: the side-scroller's gimmicks and bosses.
public class StageTests
{
	[Fact]
	public void Boss0JumpsWhenHitAndHidesItsAttackOnLanding()
	{
		// The hit comes at 0.1 s. Boss0 is above y 10 at 1.7 s, its attack is hidden on the ground
		// at 3.4 s, and the attack is back by 5.4 s.
		string o = Run("stage", "wait 0.1", "enter Boss0Trigger Player", "wait 1.6", "show Boss0", "wait 1.7", "show Boss0Attack", "wait 2", "show Boss0Attack");
		var s = Shows(o);
		Assert.True(Position(s[0])[1] > 10);
		Assert.Equal(0, Position(s[0])[2]);
		Assert.StartsWith("Boss0Attack: active false", s[1]);
		Assert.True(Position(s[1])[1] < 0.1f);
		Assert.StartsWith("Boss0Attack: active true", s[2]);
		// Hit again from where it landed, it still lands: a fall of more than 0.1 a step does not pass the start.
		string again = Run("stage", "wait 0.1", "enter Boss0Trigger Player", "wait 4", "enter Boss0Trigger Player", "wait 4",
			"enter Boss0Trigger Player", "wait 4", "enter Boss0Trigger Player", "wait 4", "show Boss0");
		// Four hits 4 s apart must still leave Boss0 above y -1.
		Assert.True(Position(Shows(again)[0])[1] > -1);
	}

	[Fact]
	public void Boss1PatrolsTurnsAndWhenHitBlinksRisesAndComesBack()
	{
		// The shows at 1 s and 3.5 s give s[0] and s[1]. The rest follow the hit, the rise,
		// animationFalse and animationComp.
		string o = Run("stage", "wait 1", "show Boss1", "wait 2.5", "show Boss1", "send Boss1 enemy_dead", "wait 0.5", "show Boss1",
			"wait 1.6", "show Boss1", "send Boss1 animationFalse", "show Boss1", "send Boss1 animationComp", "show Boss1");
		var s = Shows(o);
		// Boss1Left is gone by 0.02 s, in a separate run.
		Assert.Contains("no object Boss1Left", Run("stage", "wait 0.02", "show Boss1Left"));
		Assert.NotEqual(Position(s[0])[0], Position(s[1])[0]);
		Assert.Contains("rotation (0.0, 180.0, 0.0)", s[1]);
		Assert.Contains("Boss1Body hidden", o);
		Assert.Contains("Collider off", s[2]);
		Assert.True(Position(s[3])[1] > Position(s[2])[1]);
		Assert.Contains("Collider on", s[3]);
		Assert.Contains("animation plays on Boss1", o);
		Assert.Contains("Collider off", s[4]);
		Assert.Contains("Collider on", s[5]);
	}

	[Fact]
	public void SnailIsKilledBySwordAndBoss2DoesNotTurn()
	{
		// The sword kills the snail at 1.5 s. Its collider is off at once and back on 2.1 s later,
		// and Boss2's rotation stays at zero.
		string o = Run("stage", "wait 1.5", "enter SnailDead Sword", "show SnailDead", "wait 2.1", "show SnailDead", "show Boss2");
		var s = Shows(o);
		Assert.Contains("SendMessage BossHitKan has no receiver", o);
		Assert.Contains("Boss2Body hidden", o);
		Assert.Contains("Collider off", s[0]);
		Assert.Contains("Collider on", s[1]);
		Assert.Contains("rotation (0.0, 0.0, 0.0)", s[2]);
	}

	[Fact]
	public void Boss5IdlesThenHopsAndAChargeStopsAtDeadCollider()
	{
		// With seed 1, Boss5 idles at x 9.9 until 6.9 s and jumps at 7.04 s. After dead_coli, its
		// x does not change between the two shows 0.5 s apart.
		string o = Run("stage", "seed 1", "wait 6.9", "show Boss5", "wait 4.6", "show Boss5", "enter Boss5 dead_coli", "wait 0.5", "show Boss5", "wait 0.5", "show Boss5");
		var s = Shows(o);
		Assert.Equal(9.9, Position(s[0])[0], 0.05);
		Assert.Equal(7.04, At(o, "animator Boss5 jump true"), 0.03);
		Assert.Contains("animator Boss5 attack true", o);
		Assert.Equal(Position(s[2])[0], Position(s[3])[0]);
		Assert.Contains("animator Boss5 attack false", o);
	}

	[Fact]
	public void BoundBallJumpsAndCarriesThePlayerBackToTheScroller()
	{
		// The ball rests at y 0 at 0.5 s and is off the ground at 1.5 s.
		string o = Run("stage", "wait 0.5", "show BoundBall", "wait 1", "show BoundBall", "enter BoundBall attack_coli", "wait 0.3",
			"show Player", "exit BoundBall attack_coli", "show Player", "send BoundBall visible_off", "show BoundBall");
		var s = Shows(o);
		Assert.Equal(0, Position(s[0])[1]);
		Assert.True(Position(s[1])[1] > 0);
		Assert.Contains("parent BoundBall", s[2]);
		// The text from the first '(' onward, the position, must not be all zero while the player
		// rides the ball.
		Assert.NotEqual("(0.0, 0.0, 0.0)", s[2].Substring(s[2].IndexOf('(')));
		Assert.Contains("parent 2D Side Scroller", s[3]);
		Assert.StartsWith("BoundBall: active false", s[4]);
	}

	[Fact]
	public void TurnersFlipOnlyTheirTags()
	{
		// EnemyTurn sends the ball left and BallTurn sends it back right. Boss5 entering EnemyTurn
		// must not log DirChange.
		string o = Run("stage", "wait 1.2", "show BoundBall", "enter EnemyTurn BoundBall", "wait 0.2", "show BoundBall",
			"enter BallTurn BoundBall", "enter EnemyTurn Boss5", "wait 0.2", "show BoundBall");
		var s = Shows(o);
		Assert.True(Position(s[1])[0] < Position(s[0])[0]);
		Assert.True(Position(s[2])[0] > Position(s[1])[0]);
		Assert.DoesNotContain("DirChange", o);
	}

	[Fact]
	public void JumpBoxLaunchesThePlayerAndPlaysForJumpOk()
	{
		// The player and JumpOk each trigger one animation and one jump sound, the stone triggers
		// neither, and JumpBoxKan goes out exactly once.
		string o = Run("stage", "enter JumpBox Player", "enter JumpBox JumpOk", "enter JumpBox Stone");
		Assert.Equal(2, Count(o, "animation plays on JumpBox"));
		Assert.Equal(2, Count(o, "sound jump plays once"));
		Assert.Equal(1, Count(o, "SendMessage JumpBoxKan has no receiver"));
	}

	[Fact]
	public void TekkyuuShakesTheCameraHidesAndComesBack()
	{
		// rakka shakes the camera off x 0. delet hides the body, and turn brings it back within
		// 2.1 s.
		string o = Run("stage", "wait 0.1", "send Tekkyuu rakka", "wait 0.1", "show Camera", "send Tekkyuu delet", "show TekkyuuBody",
			"send Tekkyuu turn", "wait 2.1", "show TekkyuuBody");
		var s = Shows(o);
		Assert.Contains("wiggle on", s[0]);
		Assert.NotEqual(0, Position(s[0])[0]);
		Assert.Contains("SendMessage CloudDustKan2 has no receiver", o);
		Assert.StartsWith("TekkyuuBody: active false", s[1]);
		Assert.StartsWith("TekkyuuBody: active true", s[2]);
	}

	[Fact]
	public void EverySecondChainDeletSpawnsTheChainAndSignalsTheLogs()
	{
		// Two delets 1 s apart: the chain spawns at 1.0 s, and Ontrue goes out 4 s after the
		// spawn, twice in total.
		string o = Run("stage", "send TekkyuuC delet", "wait 1", "send TekkyuuC delet", "wait 4.1");
		Assert.Equal(1.0, At(o, "spawn Chain(Clone) at (3.0, 1.0, 0.0)"), 0.03);
		Assert.Contains("animation plays on TekkyuuC", o);
		Assert.Equal(4, At(o, "SendMessage Ontrue has no receiver") - At(o, "spawn Chain"), 0.03);
		Assert.Equal(2, Count(o, "Ontrue"));
	}

	[Fact]
	public void PotBloomsOnceWhenAStoneHitsIt()
	{
		// The stone's bump blooms the flower and removes the stone, so the second bump at 1.12 s
		// adds no second sound or animation.
		string o = Run("stage", "wait 0.1", "show Flower", "bump Pot Stone", "wait 0.02", "show Stone", "wait 1", "show Flower", "bump Pot Stone");
		Assert.StartsWith("Flower: active false", Shows(o)[0]);
		Assert.Contains("animation plays on Pot", o);
		Assert.Contains("no object Stone", o);
		Assert.StartsWith("Flower: active true", Shows(o)[1]);
		Assert.Equal(1, Count(o, "sound flower plays once"));
		Assert.Equal(1, Count(o, "animation plays on Pot"));
	}

	[Fact]
	public void LogShakesThenFallsToItsGoalAndHides()
	{
		// The log shakes with its collider off at 0.2 s, has GoalDel on at 1.2 s, and is hidden
		// below y 0.5 at 2.4 s.
		string o = Run("stage", "wait 0.1", "enter Log1 Player", "wait 0.1", "show Log1", "wait 1", "show Log1", "wait 1.2", "show Log1");
		var s = Shows(o);
		Assert.Contains("Collider off", s[0]);
		Assert.Contains("wiggle on", s[0]);
		Assert.Contains("GoalDel on", s[1]);
		Assert.StartsWith("Log1: active false", s[2]);
		Assert.True(Position(s[2])[1] < 0.5f);
	}

	[Fact]
	public void WheelSpinsToTheTopThenHoldsWithItsColliderOn()
	{
		// The wheel is mid-turn at 1.5 s, upright and holding with its collider on at 2.5 s, and
		// spinning again with its collider off at 4.5 s.
		string o = Run("stage", "wait 1.5", "show Wheel", "wait 1", "show Wheel", "wait 2", "show Wheel");
		var s = Shows(o);
		Assert.DoesNotContain("rotation (0.0, 0.0, 0.0)", s[0]);
		Assert.Contains("rotation (0.0, 0.0, 0.0)", s[1]);
		Assert.Contains("Collider on, LoopRotation_inver off", s[1]);
		Assert.Contains("Collider off, LoopRotation_inver on", s[2]);
	}

	[Fact]
	public void CameraPansToTheGoalHoldsAndComesBack()
	{
		// The pan starts at 0.1 s. At 4.6 s the camera is past x 18.4 with following off, and by
		// 11.6 s it is back at the origin with following on.
		string o = Run("stage", "wait 0.1", "send Camera anStart", "wait 4.5", "show Camera", "wait 7", "show Camera");
		var s = Shows(o);
		Assert.Contains("SmoothFollow2D off", s[0]);
		Assert.True(Position(s[0])[0] > 18.4f);
		Assert.StartsWith("Camera: active true, position (0.0, 0.0, -10.0)", s[1]);
		Assert.Contains("SmoothFollow2D on", s[1]);
	}

	[Fact]
	public void StageLoadsItsSpawnMaterialsAndSound()
	{
		// Clicking Next must give exactly one error line, set three textures but never tex3, and
		// start the ambience sound.
		string o = Run("stage", "wait 0.1", "click Next");
		Assert.Contains("SendMessage Congratulation has no receiver", o);
		Assert.Contains("spawn Spark(Clone) at (4.0, 0.0, 0.0)", o);
		foreach (string set in new[] { "mat1: tex1", "mat2: tex2", "bg: bgtex" }) Assert.Contains("texture " + set, o);
		Assert.DoesNotContain("tex3", o);
		Assert.Equal(1, Count(o, "error"));
		Assert.Contains("sound ambience plays", o);
	}
}
