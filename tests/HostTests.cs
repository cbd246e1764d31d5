/*
 * Starts the host on new or seeded data folders and walks through each scene in turn: splash,
 * title, settings, intro, a level's pause menu, the demo ending and the final ending with its
 * credits. It also checks how mistyped commands are reported. Checks compare the printed lines and
 * their order, and read the preferences file back where a choice must be saved.
 */
using Xunit;

/// <summary>Each scene's job from the host's start, with taps as a phone player gives them.</summary>
public class HostTests
{
	[Fact]
	public void SplashShowsTheLogoThenOpensItsEyeAndGoesToTheTitle()
	{
		string output = Host.Play(Host.Data(), "wait 1; screen; wait 1; screen; wait 2");
		// The splash sound plays between the two logo dumps, one and two seconds in, and the title
		// follows within four seconds.
		Assert.Contains("texture GUILogo\nsound splashScr\ntexture GUILogo eyeOpen\nscene title", output);
	}

	[Fact]
	public void TitleShowsItsPartsInStagesAndNewGameClearsTheSave()
	{
		string data = Host.Data("lvl=4");
		string output = Host.Play(data, "wait 5.5; screen; wait 3; screen; tap GUINew");
		// The text before the first GUIAbout line holds the tower text but no GUINew, so the
		// buttons show in a later stage.
		string first = output.Substring(0, output.IndexOf("text GUIAbout"));
		Assert.Contains("texture GUITowerText", first);
		Assert.DoesNotContain("GUINew", first);
		Assert.Contains("text GUIContinueTxt: Continue\ntext GUINewGameTxt: New game", output);
		// New game plays the coin, opens the intro and resets the saved level from 4 to 0.
		Assert.EndsWith("sound coin\nscene intro\n", output);
		Assert.Contains("lvl=0", Host.Prefs(data));
	}

	[Fact]
	public void ContinueShowsOnlyWithASaveAndGoesToTheSavedLevel()
	{
		// With empty preferences no Continue is printed even at nine seconds. With level 5 saved,
		// Continue leads to lvl05.
		Assert.DoesNotContain("GUIContinue", Host.Play(Host.Data(), "wait 9; screen"));
		Assert.Contains("scene lvl05", Host.Play(Host.Data("lvl=5"), Host.Continue));
	}

	[Fact]
	public void EscapeOnTheTitleQuits()
	{
		// Quit is the last line: the screen command after Escape prints nothing more.
		Assert.EndsWith("scene title\nplay titleMusic\nquit\n", Host.Play(Host.Data(), "wait 4; key escape; screen"));
	}

	[Fact]
	public void SettingsTurnMusicAndSoundOffAndBackCloses()
	{
		string output = Host.Play(Host.Data(), "wait 8; tap GUISettings; tap GUIMusic; tap GUISound; screen; tap GUIBack; screen");
		Assert.Contains("mute titleMusic\nsound coin\ntext", output);
		Assert.Contains("text GUIMusicTxt: Music: Off", output);
		Assert.Contains("text GUISoundTxt: Sound: Off", output);
		// After the last Back label line, the settings background is gone from the second dump.
		Assert.DoesNotContain("GUIMnuBg", Host.After(output, "text GUIBackTxt: Back"));
	}

	[Fact]
	public void IntroPagesAdvanceByTapsToTheFirstLevel()
	{
		string data = Host.Data();
		string output = Host.Play(data, "wait 8; tap GUINew; wait 1; screen; tap GUIArrow; screen; tap GUIArrow; screen; tap GUIArrow");
		Assert.Contains("Wigo lived at the foot of an old tower.", output);
		Assert.Contains("One night his family went up the tower / and did not come back.", output);
		Assert.Contains("Wigo took a lamp and went in after them.", output);
		// The third arrow tap leaves the intro for the first level with its music, and saves level
		// 1.
		Assert.EndsWith("sound coin\nscene lvl01\nplay insideMusic\n", output);
		Assert.Contains("lvl=1", Host.Prefs(data));
	}

	[Fact]
	public void LevelShowsItsNamePlaysMusicAndPauses()
	{
		string output = Host.Play(Host.Data("lvl=2"), Host.Continue
			+ "key escape; screen; tap mnuContinue; screen; key escape; tap mnuRetry; wait 0.5; key escape; tap mnuQuit");
		Assert.Contains("scene lvl02\nplay insideMusic\n", output);
		Assert.Contains("text TitleText: Floor 2: The Kitchen", output);
		// The pause menu lists its buttons in this order, each texture followed by its label.
		Assert.Contains("text mnuContinueTxt: Continue\ntexture mnuRetry\ntext mnuRetryTxt: Retry\ntexture mnuBooks\ntext mnuBooksTxt: Books\ntexture mnuQuit\ntext mnuQuitTxt: Quit", output);
		// The last Quit label belongs to the dump taken while paused, so the dump after Continue
		// has no menu background.
		Assert.DoesNotContain("mnuBg", Host.After(output, "text mnuQuitTxt: Quit"));
		// Retry reloads the same level and Quit returns to the title, each after a coin sound.
		Assert.Contains("sound coin\nscene lvl02\n", output);
		Assert.Contains("sound coin\nscene title\n", output);
	}

	[Fact]
	public void DemoShowsItsLabelAndEndsAfterTheThirdLevel()
	{
		string data = Host.Data("lvl=3");
		// The extra --demo argument sends level 3's exit to the demo ending instead of level 4.
		string output = Host.Play(data, "wait 8; screen; tap GUIContinue; wait 0.5; hold aL 0.02; tap actionButton; wait 1.5; hold aU 0.8; hold aR 1.2; wait 1; tap GUIArrow", "--demo");
		Assert.Contains("text DemoLabel: game-news.example / Demo", output);
		Assert.Contains("sound lader1\nscene demoEnding\n", output);
		Assert.EndsWith("sound coin\nscene title\nplay titleMusic\n", output);
		// The save stays at level 3 through the demo ending.
		Assert.Contains("lvl=3", Host.Prefs(data));
	}

	[Fact]
	public void LastExitLeadsOutAndThroughTheEndingToTheTitle()
	{
		string output = Host.Play(Host.Data("lvl=11"), Host.Continue
			+ "hold aL 0.02; tap actionButton; wait 0.5; hold aU 0.8; hold aR 1.2; screen; wait 7; screen; "
			+ "press Fire1; press Fire1; wait 0.5; screen; press Fire1; press Fire1; wait 0.5; screen; press Fire1; press Fire1; wait 3; screen; "
			+ "press Fire1; press Fire1; press Fire1; wait 54; screen; wait 2; screen; press Fire1");
		// Unlocking, climbing and warping sound in a row, and no player sprite is printed until
		// the next scene line.
		Assert.Contains("sound unLock1\nsound lader1\nsound warp\n", output);
		Assert.DoesNotContain("sprite wigo", Host.After(output, "sound warp").Split("scene")[0]);
		Assert.Contains("text title: Wigo\ntext mainText: We made it out of the tower!", output);
		Assert.Contains("text title: Fairy\ntext mainText: I did.", output);
		Assert.Contains("text mainText: Go home now, all of you.", output);
		Assert.Contains("scene ending\ntext GUIStory: Wigo and his family left the tower together.", output);
		string credits = Host.After(output, "scene credits");
		// Credit lines are joined with " / ", so an empty line shows as a slash, two spaces and a
		// slash.
		Assert.Contains("text GUICredits: WIGO /  / Game design and code / The Wigo team /  / Thanks for playing\ntext", credits);
		Assert.Contains("texture GUIArrow\nsound coin\nscene title\n", credits);
	}

	[Fact]
	public void MistypedCommandsAreSaidAndTheRunGoesOn()
	{
		string output = Host.Play(Host.Data(), "jump; tap nothing; wait soon; wait 4");
		// Each bad command gets its own message in order, and the later wait still runs on to the
		// title.
		Assert.Contains("not understood: jump\nno GUITexture nothing\nnot understood: wait soon\n", output);
		Assert.EndsWith("scene title\nplay titleMusic\n", output);
	}
}
