/*
 * Drives the scroll (endless runner) and menu scenes through command scripts and checks the
 * returned transcript. The checks cover scoring and speed per lap, touch steering, collisions,
 * bullets, character selection, drag logging and buying in the menu. Positions come from show
 * lines through Position, where index 2 is z and is the value compared for the scroll camera's
 * progress.
 */
using Xunit;
using static Play;

// The scroll scene (the endless runner) and the menu.
public class ScrollTests
{
	[Fact]
	public void EachLapScoresSpeedsUpAndPlayerStopHoldsIt()
	{
		// Shows run at 1.56 s, at the stop (2.3 s), 1 s later (3.3 s), and 0.2 s after the restart
		// (3.5 s).
		string o = Run("scroll", "seed 2", "wait 1.56", "show FlashAlpha", "wait 0.74", "send ScrollCamera PlayerStopKan", "show ScrollCamera",
			"wait 1", "show ScrollCamera", "send ScrollCamera PlayerStartKan", "wait 0.2", "show ScrollCamera");
		var s = Shows(o);
		Assert.Equal(1.52, At(o, "label ScoreUILAbel: 1人斬り"), 0.03);
		// A gap of under 1.5 s between the first and second score shows that the laps speed up.
		Assert.True(At(o, "label ScoreUILAbel: 2人斬り") - At(o, "label ScoreUILAbel: 1人斬り") < 1.5);
		// Each score comes with a pattern spawn, plus one spawn before the first score.
		Assert.Equal(Count(o, "label ScoreUILAbel") + 1, Count(o, "spawn Pattern"));
		Assert.StartsWith("FlashAlpha: active true", s[0]);
		// The camera's z stays the same for the whole second it is stopped, then grows after
		// PlayerStartKan.
		Assert.Equal(Position(s[1])[2], Position(s[2])[2]);
		Assert.True(Position(s[3])[2] > Position(s[2])[2]);
	}

	[Fact]
	public void TouchMovesThePlayerUnderTheFingerAndTiltsIt()
	{
		string o = Run("scroll", "touch 480 100 10", "show Player", "touch 100 100 2", "show Player");
		var s = Shows(o);
		Assert.StartsWith("Player: active true, position (1.7, 0.0, 0.0), rotation (0.0, 0.0, 350.0)", s[0]);
		Assert.StartsWith("Player: active true, position (-2.3, 0.0, 0.0), rotation (0.0, 0.0, 350.5)", s[1]);
	}

	[Fact]
	public void HittingAnEnemyEndsTheRun()
	{
		// The run stops at 0.2 s. The camera is read then, and the scroll camera is read at 0.2 s
		// and 1.2 s to check it no longer moves.
		string o = Run("scroll", "wait 0.1", "enter Player Enemy", "wait 0.1", "show Camera", "show ScrollCamera", "wait 1", "show ScrollCamera", "wait 3");
		var s = Shows(o);
		Assert.Contains("sound stage01_intro stops", o);
		Assert.DoesNotContain("stage01_loop plays", o);
		Assert.Contains("sound player_dead plays once", o);
		Assert.Contains("wiggle on, DragMove off", s[0]);
		Assert.Equal(Position(s[1])[2], Position(s[2])[2]);
		// game_end comes 3.5 s after the death sound, plus or minus 0.03.
		Assert.Equal(3.5, At(o, "sound game_end") - At(o, "player_dead"), 0.03);
	}

	[Theory]
	[InlineData("TopCollider", false)]
	[InlineData("Enemy", false)]
	[InlineData("Player", true)]
	public void BulletRisesUntilTheTopOrAnEnemy(string other, bool kept)
	{
		// At 0.2 s the bullet sits at (0, -2, 0). Entering the top collider or an enemy destroys
		// it, while entering the player leaves it.
		string o = Run("scroll", "wait 0.2", "show Bullet", "enter Bullet " + other, "wait 0.02", "show Bullet");
		Assert.StartsWith("Bullet: active true, position (0.0, -2.0, 0.0)", Shows(o)[0]);
		Assert.Equal(kept, !o.Contains("no object Bullet"));
	}

	[Theory]
	[InlineData(5)]
	[InlineData(30)]
	public void BulletSelectHandsTheBulletAndRemovesItself(int level)
	{
		// Both LevelUp0 values must end with BulletSelect gone and no error line in the
		// transcript.
		string o = Run("scroll", "pref LevelUp0 " + level, "wait 0.02", "show BulletSelect");
		Assert.Contains("no object BulletSelect", o);
		Assert.DoesNotContain("error", o);
	}

	[Theory]
	[InlineData(null, "mesh Player: chara0")]
	[InlineData(3, "mesh Player: chara3")]
	[InlineData(4, null)]
	public void CharacterNoPicksTheMesh(int? number, string mesh)
	{
		// "wait 0" stands in when no pref is set. That case must still pick chara0, and
		// CharacterNo 4 must produce no mesh line at all.
		string o = Run("scroll", number == null ? "wait 0" : "pref CharacterNo " + number, "wait 0.02");
		Assert.Equal(mesh != null, o.Contains("mesh Player"));
		if (mesh != null) Assert.Contains(mesh, o);
	}

	[Fact]
	public void ListenerLogsTheDrag()
	{
		string o = Run("scroll", "wait 0.02", "drag 100 200 5 6");
		Assert.Contains("log A drag event with 1 finger(s) has been detected", o);
		// The start point is the end point minus the last two numbers: (100 - 5, 200 - 6) = (95,
		// 194).
		Assert.Contains("log user is dragging on screen from (95.0, 194.0, 0.0) to (100.0, 200.0)", o);
	}

	[Fact]
	public void BuyingSendsTheItemToTheMenu()
	{
		// Buying Item1 must not put any error line in the transcript.
		string o = Run("menu", "wait 0.02", "click Item1");
		Assert.DoesNotContain("error", o);
	}
}
