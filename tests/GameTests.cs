/*
 * Checks game rules through the host's printed output and the saved preferences: the language
 * switch, the books list, bell ringing and how the stored music value is read and written.
 */
using Xunit;

/// <summary>The rules the game's own scripts carry: texts, books, bells and the music setting.</summary>
public class GameTests
{
	[Fact]
	public void LanguageSwitchReloadsTheTitleInTheOtherLanguage()
	{
		string output = Host.Play(Host.Data(), "wait 8; screen; tap GUISettings; tap GUILanguage; wait 5; screen");
		Assert.Contains("text GUINewGameTxt: New game", output);
		// Host.After takes what follows the last title scene line, so the Spanish label must come
		// from the reloaded title.
		Assert.Contains("text GUINewGameTxt: Nuevo juego", Host.After(output, "scene title"));
	}

	[Fact]
	public void BooksMenuListsTheBooksRead()
	{
		string output = Host.Play(Host.Data("lvl=2"), Host.Continue
			+ "key escape; tap mnuBooks; screen; press Fire1; tap actionButton; wait 0.5; press Fire1; key escape; tap mnuBooks; screen; press Fire1; hold aD 0.2; wait 0.1; screen");
		Assert.Contains("text booksText: Books\n", output);
		Assert.Contains("text booksText: Books / Cookbook\n", output);
		// After the last coin sound the player has walked down one unit, so closing the books menu
		// hands control back.
		Assert.Contains("sprite wigo at (0.0, -1.0)", Host.After(output, "sound coin"));
	}

	[Fact]
	public void BellsStillRingAfterThreeTones()
	{
		string output = Host.Play(Host.Data("lvl=9"), Host.Continue
			+ "hold aD 0.4; hold aR 0.02; tap actionButton; wait 0.3; hold aL 0.02; tap actionButton; wait 0.3; hold aD 0.02; tap actionButton; wait 0.3; tap actionButton; wait 0.3");
		// A fourth tap after the three tones still rings the weak bell, and each later ring
		// follows an action sound.
		Assert.Contains("sound bellStrong\nsound action\nsound bellMiddle\nsound action\nsound bellWeak\nsound action\nsound bellWeak", output);
	}

	[Fact]
	public void MusicStoredAsTwoIsOnAndTurnsOff()
	{
		string data = Host.Data("blkMusic=2");
		string output = Host.Play(data, "wait 8; tap GUISettings; tap GUIMusic; screen");
		Assert.Contains("play titleMusic", output);
		Assert.Contains("mute titleMusic", output);
		Assert.Contains("text GUIMusicTxt: Music: Off", output);
		// A stored 2 counts as on, and turning the music off writes 1.
		Assert.Contains("blkMusic=1", Host.Prefs(data));
	}
}
