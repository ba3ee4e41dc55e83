/*
 * Plays the target game by tapping raised targets each frame, checking the label counts good hits
 * up, wrong hits down to zero, and ten raises the cheese.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TargetGameTests : GameTest
{
	/// <summary>Steps the game, hitting each good (or wrong) target that is up, until done.</summary>
	private static void HitUntil(LevelController game, bool good, Func<bool> done)
	{
		for (int frame = 0; frame < 20000 && !done(); frame++)
		{
			// Takes the first target of the wanted kind with delay above 10 that is fully raised,
			// and taps 150 above it.
			Target t = game.positions.Select(p => p.GetComponent<Target>()).FirstOrDefault(c => (c.type == 0) == good && c.delay > 10 && c.transform.localScale.y >= 1);
			if (t != null)
				Tap(t.transform.position.x, t.transform.position.y + 150);
			Host.Step();
		}
		Assert.True(done());
	}

	[Fact]
	public void GoodHitsBringTheLabelToTenAndPopTheCheeseUp_WrongHitsTakeOneBackDownToZero()
	{
		Host.LoadLevel(1);
		LevelController game = Scenes.TargetGame();
		HitUntil(game, true, () => game.rightHits == 1);
		Assert.Equal("1/10", game.label.text);
		HitUntil(game, false, () => game.rightHits == 0);
		// With rightHits at zero, the next wrong tap is detected by click count, and the label
		// must stay 0/10.
		int taps = CustomMouseManager.clickAmount;
		HitUntil(game, false, () => CustomMouseManager.clickAmount > taps);
		Host.Step();
		Assert.Equal("0/10", game.label.text);
		HitUntil(game, true, () => game.cheeseTarget.activeSelf);
		Host.Step();
		Assert.Equal("10/10", game.label.text);
	}
}
