/*
 * Drives whole levels through the host: acting on switches, levers or bells, then walking into the
 * revealed exit or back by the way below. Assertions read the scene lines, the sounds, the exit
 * sprite with its camera, and the saved preferences in the data folder, which a second run reuses.
 */
using Xunit;

/// <summary>Solving a level reveals its exit; the exits and the ways back lead between the levels.</summary>
public class ExitTests
{
	[Fact]
	public void SwitchesRevealTheExitWhichLeadsToTheNextLevel()
	{
		string data = Host.Data("lvl=1");
		string output = Host.Play(data, Host.Continue
			+ "hold aD 0.4; hold aR 0.02; tap actionButton; wait 0.3; screen; hold aL 0.04; tap actionButton; wait 0.2; screen; wait 0.02; screen; wait 1.5; screen; hold aU 1.2; hold aR 1.2");
		// Nothing printed before the first lever line shows an exit sprite yet.
		Assert.DoesNotContain("sprite exit", output.Split("sprite lever")[0]);
		// The exit camera's x moves from 6.3 to 6.5 between two dumps 0.02 s apart. Then the view
		// returns to the player's camera at the origin once the exit stops appearing.
		Assert.Contains("sprite exit at (6.4, 4.0) appear\ncamera exitCamera at (6.3, 4.0)", output);
		Assert.Contains("sprite exit at (6.4, 4.0) appear\ncamera exitCamera at (6.5, 4.0)", output);
		Assert.Contains("sprite exit at (6.4, 4.0)\ncamera wigoCamera at (0.0, 0.0)", output);
		// The save now holds level 2, and a second run on the same data folder continues straight
		// into that scene.
		Assert.Contains("sound lader1\nscene lvl02\n", output);
		Assert.Contains("lvl=2", Host.Prefs(data));
		Assert.Contains("scene lvl02", Host.Play(data, Host.Continue));
	}

	[Fact]
	public void WrongBellsSoundTheErrorAndTheRightOrderRevealsTheExit()
	{
		string output = Host.Play(Host.Data("lvl=9"), Host.Continue
			+ "hold aD 0.4; hold aL 0.02; tap actionButton; wait 0.3; hold aR 0.02; tap actionButton; wait 0.3; hold aD 0.02; tap actionButton; wait 0.3; screen; "
			+ "hold aR 0.02; tap actionButton; wait 0.3; hold aL 0.02; tap actionButton; wait 0.3; hold aD 0.02; tap actionButton; wait 0.3; screen");
		Assert.Contains("sound bellWeak\nsound error\n", output);
		// Between the first error sound and the next action sound, no exit sprite is printed.
		Assert.DoesNotContain("sprite exit", output.Split("sound error")[1].Split("sound action")[0]);
		// Only after the last weak bell, which ends the second, right order, does the exit appear.
		Assert.Contains("sprite exit at (6.4, 4.0) appear", Host.After(output, "sound bellWeak"));
	}

	[Fact]
	public void WayBackLeadsBelowByThatLevelsOpenExit()
	{
		string output = Host.Play(Host.Data("lvl=2"), Host.Continue + "hold aU 0.8; hold aR 1.16; screen");
		Assert.Contains("sound upEntrance\nscene lvl01\n", output);
		string below = Host.After(output, "scene lvl01");
		// The level below opens with the player beside its exit, which is already shown without
		// the appear state.
		Assert.Contains("sprite wigo at (4.8, 4.0) wIdleE\n", below);
		Assert.Contains("sprite exit at (6.4, 4.0)\n", below);
	}

	[Fact]
	public void NewGamePlaysThroughEveryLevelToOutTower()
	{
		string commands = "wait 8; tap GUINew; wait 1; tap GUIArrow; tap GUIArrow; tap GUIArrow; wait 0.5; "
			+ "hold aD 0.4; hold aR 0.02; tap actionButton; wait 0.3; hold aL 0.04; tap actionButton; wait 1.5; hold aU 1.2; hold aR 1.16; wait 0.5; ";
		// Levels 2 to 11 alternate: odd n walk up and right to the exit, even n down and left.
		// Level 9 needs its three bells in order. For example, n = 3 gives 3 % 2 == 1, so up and
		// right.
		for (int n = 2; n <= 11; n++)
		{
			if (n == 9)
				commands += "hold aD 0.4; hold aR 0.02; tap actionButton; wait 0.3; hold aL 0.02; tap actionButton; wait 0.3; hold aD 0.02; tap actionButton; wait 1.5; hold aU 1.22; hold aR 1.16; wait 0.5; ";
			else
				commands += "hold aL 0.02; tap actionButton; wait 1.5; " + (n % 2 == 1 ? "hold aU 0.8; hold aR 1.16; " : "hold aD 0.8; hold aL 1.16; ") + "wait 0.5; ";
		}
		string output = Host.Play(Host.Data(), commands + "wait 5");
		// Each of lvl01 to lvl10 is entered, lvl11 follows the ladder sound, and the last exit
		// warps out.
		for (int n = 1; n <= 10; n++)
			Assert.Contains("scene lvl" + n.ToString("00") + "\n", output);
		Assert.Contains("sound lader1\nscene lvl11\n", output);
		Assert.Contains("sound warp\nscene outTower\n", output);
	}
}
