/*
 * Drives the janken scene through command scripts and checks the text transcript that each run
 * returns. Each test passes a scene (or a language and seed to Janken) plus commands such as wait,
 * send, click and show, then searches the transcript for labels, sprites, sounds and object
 * states. The Play helpers pull values out of that transcript: At and LastBefore give times that
 * the tests compare in seconds, Count gives occurrence totals, and Shows gives the show outputs in
 * the order they were issued. Tests that use Shows rely on that order, so adding a show command
 * shifts the indices after it.
 */
using System;
using Xunit;
using static Play;

// The janken scene: title, rounds, results (seed 1 draws an attack round first, seed 2 a guard round).
public class JankenTests
{
	[Theory]
	[InlineData("English", "LogoImg_eu", "TutorialImg_eu")]
	[InlineData("Japanese", "LogoImg_jp", "TutorialImg")]
	[InlineData("Korean", "LogoImg_ko", "TutorialImg_eu")]
	[InlineData("Chinese", "LogoImg_ch", "TutorialImg_eu")]
	public void TitleFollowsTheLanguage(string language, string logo, string tutorial)
	{
		// Language is passed to Program.Run directly rather than through Janken, and 0.1 s is
		// enough for the title sprites to be set.
		string o = Program.Run("janken", language, "wait 0.1");
		Assert.Contains("sprite Logo: " + logo, o);
		Assert.Contains("sprite Tutorial: " + tutorial, o);
	}

	[Fact]
	public void StartShowsTheGameAndDestroysTheTitle()
	{
		// The two "show Game" commands bracket the Start click, so Shows(o)[0] is the state before
		// the click and Shows(o)[1] is the state after it.
		string o = Run("janken", "wait 0.5", "show Game", "click Start", "wait 0.2", "show Game", "show Title");
		Assert.Contains("ad hidden", o);
		Assert.StartsWith("Game: active false", Shows(o)[0]);
		Assert.StartsWith("Game: active true", Shows(o)[1]);
		// The click happens at 0.5 s and the enter sound is expected at 0.6 s, with both values
		// rounded to two decimals.
		Assert.Equal(0.6, At(o, "sound enter plays once"), 2);
		Assert.Contains("no object Title", o);
	}

	[Fact]
	public void RoundShowsTheBeatsAndHandsAndARightAttackScores()
	{
		// The input is sent at 3.2 s (2.4 + 0.8), during seed 1's attack round, and input 1 is the
		// right answer there.
		string o = Janken("English", 1, "wait 2.4", "show jankenP", "wait 0.8", "send Game TimeManagerKan 1", "wait 3");
		foreach (string label in new[] { "anata: YOU", "jan: 2", "ken: 1", "pon: Go!" }) Assert.Contains("label " + label, o);
		Assert.StartsWith("jankenP: active false", Shows(o)[0]);
		Assert.Contains("sprite jankenP: tyoki", o);
		Assert.Contains("label InfoLabel: winner", o);
		Assert.Contains("sound enemy_dead plays once", o);
		Assert.Contains("label ScoreUILAbel: 1人斬り", o);
		// These are exact totals over the whole 6.2 s run, so any extra beat sound or sprite
		// change fails the test.
		Assert.Equal(6, Count(o, "sound jankenpon plays once"));
		Assert.Equal(2, Count(o, "sprite jankenP"));
	}

	[Theory]
	[InlineData(2, 2, "Defence!", "guard", false)]
	[InlineData(2, 1, "Found unguarded", "player_dead", true)]
	[InlineData(1, 2, "Found unguarded", "player_dead", true)]
	public void OtherJudgements(int seed, int input, string info, string sound, bool gameOver)
	{
		// With seed 2 (guard) and input 2, the round is defended. A mismatched pair in either
		// direction is found unguarded and ends the game.
		string o = Janken("English", seed, "wait 3.2", "send Game TimeManagerKan " + input, "wait 3.1", "show jankenP");
		Assert.Contains("label InfoLabel: " + info, o);
		Assert.Contains("sound " + sound + " plays", o);
		Assert.Equal(gameOver, o.Contains("sound game_end"));
		// After a game over, no second round sets the sprite, so there is one jankenP sprite line
		// instead of two.
		Assert.Equal(gameOver ? 1 : 2, Count(o, "sprite jankenP"));
		// The show at 6.3 s finds jankenP active only if a new round has started, which happens
		// only when the game continues.
		Assert.Equal(!gameOver, Shows(o)[0].StartsWith("jankenP: active true"));
	}

	[Fact]
	public void OnlyTheFirstInputOfARoundCounts()
	{
		// Both inputs arrive at the same moment. The judgement must come from the first one,
		// because 2 would have been a loss in this attack round.
		string o = Janken("English", 1, "wait 3.2", "send Game TimeManagerKan 1", "send Game TimeManagerKan 2", "wait 1");
		Assert.Contains("label InfoLabel: winner", o);
		Assert.DoesNotContain("Found unguarded", o);
	}

	[Theory]
	[InlineData("English", "Too slow!")]
	[InlineData("Japanese", "遅い")]
	public void TooSlowLosesTheRound(string language, string info)
	{
		string o = Janken(language, 1, "wait 4.5");
		// The reaction window at score 0 is checked as the gap between the Too slow label and the
		// last jankenpon before it: 1.5 s, plus or minus 0.03.
		Assert.Equal(1.5, At(o, "label InfoLabel: " + info) - LastBefore(o, "jankenpon", info), 0.03);
		Assert.Contains("sound player_dead plays once", o);
	}

	[Theory]
	[InlineData(1, 2.0)]
	[InlineData(2, 1.6)]
	public void PaceIsSetFromTheScoreBeforeTheResult(int wins, double reaction)
	{
		// "wait 0" is a no-op filler, so both cases use a command list of the same shape. Only the
		// two-win case sends a second correct input.
		string second = wins == 2 ? "send Game TimeManagerKan 1" : "wait 0";
		string o = Janken("English", 1, "wait 3.2", "send Game TimeManagerKan 1", "wait 3", second, "wait 6");
		Assert.Equal(wins, Count(o, "winner"));
		// After one win, the round that times out allows 2.0 s. After two wins, it allows 1.6 s.
		Assert.Equal(reaction, At(o, "Too slow!") - LastBefore(o, "jankenpon", "Too slow!"), 0.03);
	}

	[Fact]
	public void GameOverShowsTheResults()
	{
		// The first show of gamecomp runs at 7.5 s and the second at 8.6 s, so they fall on either
		// side of the results appearing.
		string o = Janken("English", 1, "wait 4.5", "wait 3", "show gamecomp", "wait 1.1", "show gamecomp", "show menu_button", "show sns_button", "show TopLeftGui");
		// game_end follows the Too slow judgement by 3 s, rounded to two decimals.
		Assert.Equal(3, At(o, "sound game_end") - At(o, "Too slow!"), 2);
		foreach (string label in new[] { "Score", "TodayScore", "TotalScore" }) Assert.Contains("label " + label + ": 0人斬り", o);
		Assert.Contains("ad shown", o);
		Assert.StartsWith("gamecomp: active false", Shows(o)[0]);
		Assert.StartsWith("gamecomp: active true", Shows(o)[1]);
		Assert.StartsWith("menu_button: active true", Shows(o)[2]);
		Assert.StartsWith("sns_button: active true", Shows(o)[3]);
		Assert.StartsWith("TopLeftGui: active false", Shows(o)[4]);
	}

	[Fact]
	public void GameOverKeepsAHigherBestAndStartsANewDaysScore()
	{
		// The stored best (5) is higher than the new score (1) and is kept. The stored ToDayScore1
		// value (9) is not what TodayScore shows.
		string o = Janken("English", 1, "pref BestScore 5", "pref ToDayScore1 9", "wait 3.2", "send Game TimeManagerKan 1", "wait 8");
		Assert.Contains("label Score: 1人斬り", o);
		Assert.Contains("label TotalScore: 5人斬り", o);
		Assert.Contains("label TodayScore: 1人斬り", o);
	}

	[Fact]
	public void MenuButtonShowsLoadingAndLoadsTheMenu()
	{
		// menu_button2 is sent to St after the results are up at 9 s. The loading animation is
		// active immediately, and the level load follows within 0.02 s.
		string o = Janken("English", 1, "wait 9", "send St menu_button2", "show loading_ani", "wait 0.02");
		Assert.StartsWith("loading_ani: active true", Shows(o)[0]);
		Assert.Contains("load level menu", o);
		Assert.Contains("scene menu loaded", o);
	}

	[Fact]
	public void RepeatButtonReloadsWithTheScoreBackToZeroAndTheBestsKept()
	{
		// The first run scores 1. After the reload, Start is clicked on the new title, and the
		// second run times out with 0.
		string o = Janken("English", 1, "wait 3.2", "send Game TimeManagerKan 1", "wait 9", "send St repeat_button2",
			"wait 1", "click Start", "wait 9");
		Assert.Equal(2, Count(o, "scene janken loaded"));
		Assert.Contains("label Score: 0人斬り", o);
		// Both result screens show 1 for the best and today's score, so the reload keeps those
		// values while Score restarts at 0.
		Assert.Equal(2, Count(o, "label TotalScore: 1人斬り"));
		Assert.Equal(2, Count(o, "label TodayScore: 1人斬り"));
	}

	[Theory]
	[InlineData("English", "text=janken+http%3A%2F%2Fgame.example%2Fjanken%2F", "text=janken+%3A+1%0Ahttp%3A%2F%2Fgame.example%2Fjanken%2F")]
	[InlineData("Japanese", "text=%E3%81%98%E3%82%83%E3%82%93%E5%89%A3+http", "text=%E3%81%98%E3%82%83%E3%82%93%E5%89%A3+Score+%3A+1%0Ahttp")]
	public void TweetsOpenTheIntentWithTheEscapedText(string language, string tweet, string scoreTweet)
	{
		// Tweet is clicked on the title before any game is played. sns_button is clicked on the
		// results after scoring 1, which adds the score line.
		string o = Program.Run("janken", language, "wait 0.5", "click Tweet", "seed 1", "click Start", "wait 3.2", "send Game TimeManagerKan 1", "wait 9", "click sns_button");
		// The expected text is form-encoded: spaces as +, the colon as %3A, the newline as %0A and
		// the slashes as %2F.
		Assert.Contains("open URL https://twitter.com/intent/tweet?&" + tweet, o);
		Assert.Contains("open URL https://twitter.com/intent/tweet?&" + scoreTweet, o);
	}

	[Fact]
	public void InfoPopupSetsTheTextAtOnceThenShowsAndHides()
	{
		// The popup text must be set at 0.5 s, the moment the message is sent. The wiggle is on at
		// 0.6 s, and the popup is inactive by 1.6 s.
		string o = Run("janken", "wait 0.5", "send St InfoNguiKan hello", "wait 0.1", "show InfoGui", "wait 1", "show InfoGui");
		Assert.Equal(0.5, At(o, "label InfoLabel: hello"), 2);
		Assert.Contains("wiggle on", Shows(o)[0]);
		Assert.StartsWith("InfoGui: active false", Shows(o)[1]);
	}

	[Fact]
	public void PauseHoldsTimeAndResumeRestoresIt()
	{
		// Without the pause, Too slow comes within the first 4.5 s (see TooSlowLosesTheRound). An
		// 8 s pause has to push it past 9 s.
		string o = Janken("English", 1, "pause", "wait 8", "resume", "wait 5");
		Assert.True(At(o, "Too slow!") > 9);
	}

	[Fact]
	public void PauseDoesNotHoldTheGameOverSequence()
	{
		// The pause starts after the timed-out round, yet game_end still arrives within the next 4
		// s.
		string o = Janken("English", 1, "wait 4.5", "pause", "wait 4");
		Assert.Contains("sound game_end", o);
	}

	[Fact]
	public void IntroShowsTheStartAnimationThenDestroysIt()
	{
		// The start animation is active right after the message and is gone 5.1 s later.
		// MoveStopKan finds no receiver in this scene both times it is sent.
		string o = Run("janken", "wait 0.1", "send St GameStart_on2", "show ani_start", "wait 5.1", "show ani_start");
		Assert.StartsWith("ani_start: active true", Shows(o)[0]);
		Assert.Equal(2, Count(o, "SendMessage MoveStopKan has no receiver"));
		Assert.Contains("no object ani_start", o);
	}

	[Fact]
	public void BgmPlaysTheIntroThenLoopsAndPausesWhereItWas()
	{
		// The intro is played first and the loop starts 2 s later (plus or minus 0.03). bgm_off1
		// pauses the loop, and BgmStopKan stops it.
		string o = Run("janken", "wait 3", "send St bgm_on1", "wait 1", "send St bgm_off1", "send St BgmStopKan");
		Assert.Equal(2, At(o, "sound stage01_loop plays") - At(o, "sound stage01_intro plays"), 0.03);
		Assert.Contains("sound stage01_loop pauses", o);
		Assert.Contains("sound stage01_loop resumes at 0.9", o);
		Assert.Contains("sound stage01_loop stops", o);
	}

	[Fact]
	public void UiFades()
	{
		// The shows run at 0.02 s, 0.22 s, 1.0 s (fadeout and Tutorial), 2.0 s, 3.0 s and 4.1 s,
		// giving s[0] to s[6] in that order.
		string o = Run("janken", "send St FlashAlphaKan", "wait 0.02", "show FlashAlpha", "wait 0.2", "show FlashAlpha",
			"wait 0.78", "show fadeout", "show Tutorial", "wait 1", "show fadeout", "wait 1", "show Tutorial", "wait 1.1", "show fadeout");
		var s = Shows(o);
		Assert.Contains("alpha 0.50", s[0]);
		Assert.StartsWith("FlashAlpha: active false", s[1]);
		Assert.Contains("fill 1.00", s[2]);
		Assert.Contains("alpha 0.00", s[3]);
		// One second into the fade, fill has dropped from 1.00 to 0.51.
		Assert.Contains("fill 0.51", s[4]);
		Assert.Contains("alpha 0.50", s[5]);
		Assert.StartsWith("fadeout: active false", s[6]);
	}

	[Fact]
	public void AdSampleButtonsReachTheAd()
	{
		// Exactly two "ad hidden" lines are expected, not just the one from the Hide Ad button.
		string o = Run("janken", "button Hide Ad", "button Show Ad", "button Refresh Ad");
		Assert.Equal(2, Count(o, "ad hidden"));
		Assert.Contains("ad shown", o);
		Assert.Contains("ad refreshed", o);
	}

	[Fact]
	public void BackgroundRunsAtSlowSpeed()
	{
		// A single show at 0.02 s is enough to read the background's gradation speed.
		Assert.Contains("ColorGradation speed 0.15", Run("janken", "wait 0.02", "show Background"));
	}
}
