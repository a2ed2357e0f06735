// One test a job through the start program's scenes and commands, then the rules they rest on.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test begins with Game.Begin, which clears the shared static engine state, so tests must
/// not overlap. AddsManager.shown is not cleared, so it is only compared with its earlier value.
/// </summary>
public class JobTests {
	/// <summary>
	/// Runs the commands in order and joins what each prints.
	/// </summary>
	static string Do(params string[] commands) => string.Concat(commands.Select(Game.Run));
	/// <summary>
	/// Trims the newline that get appends.
	/// </summary>
	static string Get(string what) => Game.Run("get " + what).Trim();
	/// <summary>
	/// Counts literal occurrences; Escape keeps characters such as [ and $ from being read as regex
	/// syntax.
	/// </summary>
	static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

	static void Menu() {
		Game.Begin("0");
		// One frame, so every script's Start and a first GUI pass have run.
		Do("frames 1");
	}

	// From the menu: Play, then hold the first level button past the picker's guard.
	static void Race() {
		Menu();
		// Holds the mouse at 300,300 over the first level button for 30 frames, 0.6 s at 0.02 s
		// each, beyond the half second the picker waits. The frame after release lets the load
		// happen.
		Do("touch Play", "mouse 300 300", "down", "frames 30", "up", "frames 1");
	}

	static void Started() {
		Race();
		// 300 more frames, six scaled seconds, so the race is past its start before the checks.
		Do("frames 300");
	}

	[Fact]
	public void RaceHudShowsCountdownTimerScoreSpeedAndLife() {
		Race();
		Assert.Contains("texture numeros[3] 375,282 50x37", Do("show"));
		// The velocity of 45 set here is what gives the needle turn of -45 checked below.
		Do("frames 300", "set $GlobalScoreManager scoremanager Score 12", "hit jeepfinal",
			"set jeepfinal Rigidbody velocity 0 0 45", "frames 3000");
		var hud = Do("show");
		Assert.DoesNotContain("numeros[3] 375,282", hud);
		Assert.Contains("texture numeros[1] 150,0 50x37", hud);
		Assert.Contains("texture numeros[10] 200,0 25x37", hud);
		Assert.Contains("texture numeros[1] 91,50 50x37", hud);
		Assert.Contains("texture numeros[2] 138,50 50x37", hud);
		// 300,450 200x150 is needlegui's rect on the stub's 800x600 screen: x = 800 - 400 - 100, y
		// = 600 - 150, and each side a quarter of the screen's.
		Assert.Contains("texture speedometer 300,450 200x150", hud);
		Assert.Contains("texture needle 300,450 200x150 turned -45", hud);
		Assert.Contains("texture vida 750,500 22x225", hud);
	}

	[Fact]
	public void PauseMenuPausesTogglesSoundsRestartsAndExits() {
		Started();
		// 750,10 is the top-right corner, where the pause button is clicked.
		Do("click 750 10", "frames 1");
		Assert.Equal("True", Get("$GUIMANAGER Guimanager showmenu"));
		// A timeScale of 0 makes deltaTime 0, so Time.time stops and pending Invoke calls never
		// come due.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("texture menucompleto", Do("show"));
		Do("click 300 380", "frames 1", "click 300 290", "frames 1");
		Assert.Equal("False", Get("music GameObject activeSelf"));
		Assert.Equal(0, Time.timeScale);
		Do("click 300 380", "frames 1", "click 300 380", "frames 1");
		Assert.Equal("False", Get("Coinpickupsound GameObject activeSelf"));
		Assert.Equal("False", Get("$upgradeMenu rendermenu generalsound"));
		Do("click 300 200", "frames 1");
		Assert.Equal("False", Get("$GUIMANAGER Guimanager showmenu"));
		Assert.Equal(1, Time.timeScale);
		Do("click 750 10", "frames 1", "click 300 290", "frames 1");
		Assert.Equal("3", Get("$GUIMANAGER Guimanager startdelay"));
		Assert.Equal("False", Get("music GameObject activeSelf"));
		Do("click 750 10", "frames 1", "click 300 480", "frames 1");
		Assert.Equal("True", Get("$mainMenu mainmenubg render"));
		Assert.Contains("texture background 0,0 800x600", Do("show"));
	}

	[Fact]
	public void CoinAddsScorePlaysSoundAndGoes() {
		Started();
		Do("enter coin1 jeepfinal", "frames 1");
		Assert.Equal("1", Get("$GlobalScoreManager scoremanager Score"));
		Assert.Equal("True", Get("Coinpickupsound AudioSource isPlaying"));
		// The picked coin was destroyed, so the command's own lookup fails.
		Assert.StartsWith("error: no object coin1", Get("coin1 GameObject activeSelf"));
	}

	[Fact]
	public void CollisionsTakeLifeNeverBelowZero() {
		Started();
		Do("hit jeepfinal");
		// One hit takes 0.25, the damage set in Level; five hits would reach -0.25, but life stops
		// at 0.
		Assert.Equal("0.75", Get("$GlobalScoreManager scoremanager life"));
		Do("hit jeepfinal", "hit jeepfinal", "hit jeepfinal", "hit jeepfinal");
		Assert.Equal("0", Get("$GlobalScoreManager scoremanager life"));
	}

	[Fact]
	public void DeathScreenShowsAnAdAndRetryRestarts() {
		Started();
		// The counter is static and survives Begin, so only its growth is checked.
		int ads = AddsManager.shown;
		Do("set $GlobalScoreManager scoremanager life 0", "frames 1");
		Assert.Equal("True", Get("death death dying"));
		Assert.True(AddsManager.shown > ads);
		Assert.Contains("texture muerte 200,150 400x300", Do("show"));
		Assert.Equal("False", Get("needle GameObject activeSelf"));
		Assert.Equal(0, Time.timeScale);
		Do("frames 1");
		Assert.Equal("False", Get("$upgradeMenu rendermenu carsound"));
		Do("click 350 400", "frames 1");
		Assert.Equal("False", Get("death death dying"));
		Assert.Equal("1", Get("$GlobalScoreManager scoremanager life"));
		Assert.Equal("True", Get("needle GameObject activeSelf"));
		Do("enter deathzone jeepfinal");
		Assert.Equal("True", Get("death death dying"));
	}

	[Fact]
	public void FlipBandsKillUnlessEIsHeldOrInAStunt() {
		Started();
		// 290 and 90 fall in the killing bands, 60 and 200 do not; dying is cleared before each
		// angle so each case stands alone.
		foreach (var (z, dies) in new[] { (290, true), (90, true), (60, false), (200, false) }) {
			Do("set death death dying false", $"set jeepfinal Transform eulerAngles 0 0 {z}", "frames 1");
			Assert.Equal(dies.ToString(), Get("death death dying"));
		}
		// Holding e prevents the death at 90 degrees.
		Do("set death death dying false", "key e", "set jeepfinal Transform eulerAngles 0 0 90", "frames 1");
		Assert.Equal("False", Get("death death dying"));
		// Inside the stunt zone the same flip at 90 is allowed; entering stuntend brings the death
		// back.
		Do("unkey e", "enter stuntstart jeepfinal", "frames 1");
		Assert.Equal("False", Get("death death dying"));
		Do("enter stuntend jeepfinal", "frames 1");
		Assert.Equal("True", Get("death death dying"));
	}

	[Fact]
	public void TriggersIgnoreOtherTags() {
		Started();
		// The wall is retagged and coin2 carries the coin tag, so none of these is the Player and
		// nothing may react.
		Do("set wall GameObject tag nodead", "enter deathzone wall", "enter deathzone coin2",
			"enter coin1 wall", "enter finish wall", "enter death wall", "frames 1");
		Assert.Equal("False", Get("death death dying"));
		Assert.Equal("0", Get("$GlobalScoreManager scoremanager Score"));
		Assert.Equal("False", Get("finish finishline wining"));
	}

	[Fact]
	public void FinishShowsTimeAndStarsAndContinueLoadsTheNextLevel() {
		Started();
		Do("enter finish jeepfinal", "frames 1");
		var panel = Do("show");
		// A finish just after the start earns all three stars, drawn as three texturas[17].
		Assert.Contains("texture texturas[3] 333,270 133x150", panel);
		Assert.Equal(3, Count(panel, "texturas[17]"));
		Do("click 400 400", "frames 1");
		Assert.Equal("20", Get("$GlobalScoreManager scoremanager Score"));
		// Continue loaded scene 2, whose finish now points at scene 3, and time runs again.
		Assert.Equal("3", Get("finish finishline level"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void StarBandsFollowTheTime() {
		Started();
		Do("enter finish jeepfinal", "frames 1");
		// Up to 60 s gives three stars, 119 two, 149 one, and 150 none.
		foreach (var (seconds, stars) in new[] { (60, 3), (119, 2), (149, 1), (150, 0) }) {
			Do($"set $GUIMANAGER Guimanager Timeplaying {seconds}", "frames 1");
			Assert.Equal(stars, Count(Do("show"), "texturas[17]"));
		}
	}

	[Fact]
	public void FinalLevelLeadsToTheMainMenu() {
		Menu();
		// The mouse at 100,300 picks the eighth level, whose finish is final.
		Do("touch Play", "mouse 100 300", "down", "frames 30", "up", "frames 300");
		Assert.Equal("True", Get("finish finishline finallevel"));
		Do("enter finish jeepfinal", "frames 1");
		Assert.Contains("texture texturas[19] 200,150 400x300", Do("show"));
		Do("click 400 300", "frames 1");
		Assert.Equal("True", Get("$mainMenu mainmenubg render"));
	}

	[Fact]
	public void PickerWaitsHalfASecondThenLoadsAndBackShowsTheMainMenu() {
		Menu();
		Do("touch Play", "mouse 300 300", "down", "frames 20");
		// After 20 frames, 0.4 s, nothing has loaded yet, so no finish exists and get gives an
		// error.
		Assert.StartsWith("error", Get("finish finishline level"));
		Do("frames 10", "up", "frames 1");
		Assert.Equal("2", Get("finish finishline level"));
		Menu();
		// 100,120 is the picker's back button.
		Do("touch Play", "mouse 100 120", "down", "frames 30", "up", "frames 1");
		Assert.Equal("True", Get("$mainMenu mainmenubg render"));
		Assert.Equal("False", Get("$upgradeMenu levelselect render"));
		Assert.Equal("True", Get("menubackground menubg render"));
	}

	[Fact]
	public void MainMenuObjectsAct() {
		Menu();
		Assert.Equal("False", Get("$upgradeMenu GameObject activeSelf"));
		Do("touch Next");
		Assert.Equal("False", Get("mainmenugo GameObject activeSelf"));
		Assert.Equal("True", Get("finalmenu GameObject activeSelf"));
		Do("touch Play");
		Assert.Equal("True", Get("$upgradeMenu GameObject activeSelf"));
		Assert.Equal("False", Get("finalmenu GameObject activeSelf"));
		Do("touch sound");
		Assert.Equal("False", Get("optionsmenu GameObject activeSelf"));
		Assert.Equal("False", Get("soundicon GameObject activeSelf"));
		Do("touch sound");
		Assert.Equal("True", Get("optionsmenu GameObject activeSelf"));
		Do("touch sound", "touch options");
		Assert.Equal("True", Get("optionsmenu GameObject activeSelf"));
	}

	[Fact]
	public void UpgradesCostTenFillSlotsAndRaiseStats() {
		Menu();
		// Three upgrades at ten each take the score from 35 down to 5.
		Do("set $GlobalScoreManager scoremanager Score 35", "touch controlbtn", "touch powerbtn", "touch Powerbtn", "frames 1");
		Assert.Equal("10", Get("$upgradeMenu upgradestuffjs carsteer"));
		Assert.Equal("25", Get("$upgradeMenu upgradestuffjs carpower"));
		Assert.Equal("25", Get("$upgradeMenu upgradestuffjs carbrakes"));
		Assert.Equal("5", Get("$GlobalScoreManager scoremanager Score"));
		// The first slot object of controlbtn is gone after one upgrade.
		Assert.StartsWith("error", Get("controlbtn0 GameObject activeSelf"));
		Assert.Equal("0 0 0", Get("upgradeprefab(Clone) Transform position"));
		Assert.Equal(3, Count(Do("show"), "label $: 5"));
	}

	[Fact]
	public void UpgradeRefusedUnderTenAndAfterSix() {
		Menu();
		Do("set $GlobalScoreManager scoremanager Score 9", "touch controlbtn");
		Assert.Equal("0", Get("$upgradeMenu upgradestuffjs carsteer"));
		Do("set $GlobalScoreManager scoremanager Score 100");
		// Seven presses with 100 points: six succeed, adding 60 steer and taking 60 points, and
		// the seventh is refused.
		for (int i = 0; i < 7; i++) Do("touch controlbtn");
		Assert.Equal("60", Get("$upgradeMenu upgradestuffjs carsteer"));
		Assert.Equal("40", Get("$GlobalScoreManager scoremanager Score"));
	}

	[Fact]
	public void HoldingERunsMotionBack() {
		Started();
		// 50 frames at velocity 10 move the jeep 10 units (0.2 per frame); 20 frames with e held
		// take it back into 5 to 7.
		Do("set jeepfinal Rigidbody velocity 0 0 10", "frames 50", "key e", "frames 20");
		float z = float.Parse(Get("jeepfinal Transform position").Split(' ')[2]);
		Assert.InRange(z, 5, 7);
	}

	[Fact]
	public void RewindWithNothingRecordedStaysPut() {
		Game.Begin("Destructible Pillars");
		// Rewinding with nothing recorded logs nothing and leaves the ball at the origin.
		Assert.Equal("", Do("key e", "frames 5"));
		Assert.Equal("0 0 0", Get("ball Transform position"));
	}

	[Fact]
	public void LaunchOncePerLoadAndResetReloads() {
		Game.Begin("Destructible Pillars");
		// A centre click after the first frame launches the ball.
		Do("frames 1", "click 400 300", "frames 10");
		Assert.Equal("2 1 1", Get("ball Rigidbody velocity"));
		Assert.NotEqual("0 0 0", Get("ball Transform position"));
		// Holding LeftControl stops the ball.
		Do("set ball Rigidbody velocity 0 0 0", "key LeftControl", "frames 2");
		Assert.Equal("0 0 0", Get("ball Rigidbody velocity"));
		Do("click 20 80", "frames 1");
		Assert.Equal("True", Get("ball Rigidbody isKinematic"));
		// GetKeyDown needs the key to be absent the frame before, so it is released for a frame
		// and pressed again.
		Do("unkey LeftControl", "frames 1", "key LeftControl", "frames 1");
		Assert.Equal("False", Get("ball Rigidbody isKinematic"));
	}

	[Fact]
	public void PlayerHudDrawsLivesAndMana() {
		Game.Begin("Destructible Pillars");
		var hud = Do("frames 1", "show");
		// Lives 3 draws three images, and 45 mana points pick manaBar[4] of the 11 bars.
		Assert.Equal(3, Count(hud, "label livesimage"));
		Assert.Contains("label manaBar[4]", hud);
	}

	[Fact]
	public void EveryCarMaterialTakesTheColour() {
		Menu();
		// set builds Color 1 0 0 from the three numbers.
		Do("set garage colorselection color 1 0 0", "frames 1");
		Assert.Equal("body 1 0 0, glass 1 0 0", Get("garage colorselection materials"));
	}

	[Fact]
	public void CameraFollowsTheCar() {
		Started();
		Do("set jeepfinal Transform position 5 1 20", "frames 1");
		// The expected 5 4 12 is the car's 5 1 20 minus the distance 0 -3 8 set in Level.
		Assert.Equal("5 4 12", Get("camera Transform position"));
	}

	[Fact]
	public void EngineSoundOnlyAboveForwardSpeed() {
		Started();
		// Forward or backward at 1.3 keeps the engine sound on; 1.2 mutes it.
		foreach (var (speed, mute) in new[] { ("1.3", false), ("-1.3", false), ("1.2", true) }) {
			Do($"set jeepfinal Rigidbody velocity 0 0 {speed}", "frames 1");
			Assert.Equal(mute.ToString(), Get("jeepfinal AudioSource mute"));
		}
	}

	[Fact]
	public void ReverseLightsFollowTheAxisOrThePhoneTilt() {
		Started();
		Do("key down", "frames 1");
		Assert.Equal("True", Get("revizq Light enabled"));
		Do("unkey down", "frames 1");
		Assert.Equal("False", Get("revder Light enabled"));
		// The platform and tilt are set directly on the stub; the next Begin resets both.
		Application.platform = RuntimePlatform.Android;
		Input.acceleration = new Vector3(0, 0, 1);
		Do("frames 1");
		Assert.Equal("True", Get("revizq Light enabled"));
		Input.acceleration = new Vector3(0, 0, -1);
		Do("key down", "frames 1");
		Assert.Equal("False", Get("revizq Light enabled"));
	}

	[Fact]
	public void ScoreIsKeptAcrossLoadsByOneManager() {
		Menu();
		var first = GameObject.Find("$GlobalScoreManager");
		// After the picker's back button and two frames, only the first manager is still tagged
		// manager, and it kept the score.
		Do("set $GlobalScoreManager scoremanager Score 7", "touch Play", "mouse 100 120", "down", "frames 30", "up", "frames 2");
		Assert.Equal(new[] { first }, GameObject.FindGameObjectsWithTag("manager"));
		Assert.Equal("7", Get("$GlobalScoreManager scoremanager Score"));
	}

	[Fact]
	public void UpgradeMenuStaysActiveInRaces() {
		Started();
		// A race undoes the deactivation within one frame.
		Do("set $upgradeMenu GameObject active false", "frames 1");
		Assert.Equal("True", Get("$upgradeMenu GameObject activeSelf"));
	}

	[Fact]
	public void LogoIsCentred() {
		Menu();
		// A 400x300 rect centred on the 800x600 screen starts at 200,150.
		Assert.Equal("200,150 400x300", Get("logo GUITexture pixelInset"));
	}

	[Fact]
	public void CornerMarkerSitsBottomRight() {
		Menu();
		// 600 450 is three quarters of the 800 by 600 screen on each axis.
		Assert.Equal("600 450 0", Get("corner Transform position"));
	}
}
