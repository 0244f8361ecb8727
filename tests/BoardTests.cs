using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
	[Fact]
	public void EachClearTakesOneJellyLayerAndTheCountFollowsTheCoveredCells()
	{
		Cell thick = new GameObject("Cell1").AddComponent<Cell>();
		Cell thin = new GameObject("Cell2").AddComponent<Cell>();
		thick.AddJelly(3);
		thin.AddJelly(1);
		AbstractJelly cleared = thin.jelly;
		// Clearing the thin cell's only layer leaves the count at 1, because the thick cell is
		// still covered.
		thin.jelly.ClearContent();
		Assert.Equal(1, The.gameLogic.jellyCount);
		// The count stays 1 while the thick cell keeps any layer, and three kills strip its three
		// layers.
		for (int layer = 1; layer <= 3; layer++)
		{
			Assert.Equal(1, The.gameLogic.jellyCount);
			thick.jelly.OnCandyKilled();
		}
		Assert.Null(thick.jelly);
		Assert.Equal(0, The.gameLogic.jellyCount);
		// Destruction lands at the end of the frame. After it, the destroyed jelly compares equal
		// to null.
		PlayerLoop.Frame();
		Assert.True(cleared == null);
		Assert.Empty(Object.FindObjectsOfType<Jelly>());
	}

	[Theory]
	[InlineData(false, ColorKind.Red, true)]
	[InlineData(true, ColorKind.Random, true)]
	[InlineData(true, ColorKind.Red, false)]
	public void NormalCandyIsReplacedOnShuffleUnlessItsStartColourIsFixed(bool configured, ColorKind startColor, bool replaced)
	{
		Cell cell = new GameObject("Cell").AddComponent<Cell>();
		NormalCandy candy = new GameObject("Candy").AddComponent<NormalCandy>();
		// No config, or a Random start colour, means the colour is not fixed, so the candy is
		// replaced. A fixed Red keeps it.
		candy.ManualStart(cell, ColorKind.Red, configured ? new CellConfig { startColor = startColor } : null);
		Assert.Equal(replaced, candy.ReplaceOnShuffle());
		Assert.Same(cell, candy.cell);
		Assert.Equal(ItemKind.Normal, candy.GetKind());
		// The estimate (10) differs from the kill score, which follows ScoresSetup.
		Assert.Equal(10, candy.GetEstimatedScore());
		Assert.Equal(ScoresSetup.normalCandyKill, candy.GetScore());
	}

	[Fact]
	public void SectionReadsAndWritesTheLevelOpenInTheEditor()
	{
		LevelConfigAbstract level;
		The.setup.DeserializeLevelConfig("{\"name\":\"Level 2\",\"offsetX\":1,\"offsetY\":2,\"numberOfColumns\":3,\"numberOfRows\":2,"
			+ "\"rows\":[{\"cells\":[\"Red\",\"Random\",\"Blue\"]},{\"cells\":[\"Green\",\"Green\",\"Yellow\"]}]}", new GameObject("Level"), out level);
		The.editorGui.level = level;
		// Section reads from the level open in the editor, and its setters write back into that
		// same LevelConfig.
		Section section = new Section();
		Assert.Equal(new[] { 1, 2, 3, 2 }, new[] { section.offsetX, section.offsetY, section.numberOfColumns, section.numberOfRows });
		Assert.Equal(new[] { ColorKind.Red, ColorKind.Random, ColorKind.Blue }, section.rows[0].cells.Select(cell => cell.startColor));
		Assert.Equal(ColorKind.Yellow, section.rows[1].cells[2].startColor);
		section.offsetX = 5;
		section.offsetY = 6;
		section.numberOfRows = 7;
		LevelConfig open = (LevelConfig)The.editorGui.level;
		Assert.Equal(new[] { 5, 6, 7 }, new[] { open.offsetX, open.offsetY, open.numberOfRows });
		Assert.Equal("Level 2", open.Name);
	}

	[Fact]
	public void BonusSetupGivesTheSameBonusesEveryTime()
	{
		BonusSetup setup = new BonusSetup();
		VipBonus vip = (VipBonus)setup.GetBonus(BonusKind.VipBonusRubies);
		Assert.Equal(new object[] { RewardType.RUBIES, 100 }, new object[] { vip.reward.type, vip.reward.amount });
		ChainedBonus chained = (ChainedBonus)setup.GetBonus(BonusKind.ChainedBonus);
		Assert.Equal(7, chained.count);
		// Each reward reads as type and amount, plus the spell for boosters only.
		Assert.Equal(new[] { "BOOSTER1Shuffle", "BOOSTER1Joker", "BOOSTER1Mega", "RUBIES20", "BOOSTER1Killer", "BOOSTER3Shuffle", "RUBIES50" },
			chained.rewards.Select(reward => reward.type + reward.amount.ToString() + (reward.type == RewardType.BOOSTER ? reward.spell.ToString() : "")));
		OneTimeBonus registration = (OneTimeBonus)setup.GetBonus(BonusKind.RegistrationBonus);
		Assert.Equal(new object[] { RewardType.RUBIES, 10 }, new object[] { registration.reward.type, registration.reward.amount });
		// A second BonusSetup hands out the same instance, so bonuses are shared between setups.
		Assert.Same(vip, new BonusSetup().GetBonus(BonusKind.VipBonusRubies));
	}
}
