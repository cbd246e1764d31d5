/*
 * Each test starts the host on a fresh data folder at a saved level and drives it with held
 * arrows, taps, keys and waits. It then matches the printed screen dumps and sounds as exact
 * lines.
 */
using Xunit;

/// <summary>The touch controls in a level: walking, acting on items, and the panels that stop both.</summary>
public class ControlTests
{
	[Fact]
	public void HoldingAnArrowWalksThatWayAndLiftingStops()
	{
		string output = Host.Play(Host.Data("lvl=2"), Host.Continue + "hold aD 0.5; hold aL 0.3; wait 0.1; screen; wait 0.5; screen");
		// Split yields one piece more than there are matches, so the minus one counts the lines.
		// Both dumps, taken 0.1 s and 0.6 s after the holds, show the player idle on the same
		// spot, so lifting the arrow stopped him.
		Assert.Equal(2, output.Split("sprite wigo at (-1.5, -2.5) facing west wIdleE\n").Length - 1);
	}

	[Fact]
	public void ActingOnABookShowsItsLineUntilATap()
	{
		// Stepping up to just short of the book afterwards does not bring its line back.
		string output = Host.Play(Host.Data("lvl=1"), Host.Continue + "tap actionButton; wait 0.5; screen; tap msgBg; screen; wait 0.2; hold aR 0.12; wait 0.3; screen");
		Assert.Contains("texture msgBg", output);
		Assert.Contains("text msgText: Every floor hides a way up.", output);
		// Host.After keeps only what follows the last coin sound, so no msg line there means the
		// later step right did not reopen the panel.
		Assert.DoesNotContain("msg", Host.After(output, "sound coin"));
	}

	[Fact]
	public void ActingOnTheSwitchLeverAndPianoWorksEach()
	{
		string output = Host.Play(Host.Data("lvl=1"), Host.Continue
			+ "hold aL 0.02; tap actionButton; wait 0.3; hold aD 0.4; hold aR 0.02; tap actionButton; wait 0.3; hold aL 0.02; tap actionButton; wait 0.3; screen");
		Assert.Contains("sound action\nsound piano\n", output);
		Assert.Contains("sprite switch switchOn at (1.2, -2.0)", output);
		Assert.Contains("sprite lever at (-1.2, -2.0) isOn", output);
	}

	[Fact]
	public void PoeWanders()
	{
		string output = Host.Play(Host.Data("lvl=1"), Host.Continue + "screen; wait 3; screen");
		string[] places = System.Text.RegularExpressions.Regex.Split(output, "sprite poe at ");
		Assert.Equal(3, places.Length);
		// Splitting on the sprite prefix gives three pieces for two dumps. The first line of each
		// later piece is a position, and the two positions must differ.
		Assert.NotEqual(places[1].Split('\n')[0], places[2].Split('\n')[0]);
	}

	[Fact]
	public void PauseMenuStopsThePlayer()
	{
		string output = Host.Play(Host.Data("lvl=2"), Host.Continue + "key escape; hold aU 0.5; tap actionButton; wait 0.5; screen");
		// With the pause menu open, the held arrow and the action tap change nothing: the player
		// stays idle at the origin and no action sound plays.
		Assert.Contains("sprite wigo at (0.0, 0.0) wIdleE\n", output);
		Assert.DoesNotContain("sound action", output);
	}
}
