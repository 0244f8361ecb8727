/*
 * Keeps one shared table that maps each BonusKind to a single preconfigured Bonus object. The
 * static constructor fills the table once, before any instance is used, and GetBonus looks entries
 * up in it, so every BonusSetup instance hands out the same Bonus objects.
 */
using System.Collections.Generic;

public class BonusSetup : BonusSetupAbstract
{
    private static Dictionary<BonusKind, Bonus> bonuses;

    public override Bonus GetBonus(BonusKind bonusKind)
    {
        // Only the three kinds added in the static constructor are present, so any other kind
        // makes the indexer throw KeyNotFoundException.
        return bonuses[bonusKind];
    }


    static BonusSetup()
    {
        // Dictionary.Add throws on a duplicate key, so each kind can be registered only once
        // below.
        bonuses = new Dictionary<BonusKind, Bonus>();

            bonuses.Add(
                BonusKind.VipBonusRubies,
                new VipBonus("vipBonusRubies", new Reward(RewardType.RUBIES, 100))
            );

            bonuses.Add(
                BonusKind.ChainedBonus,
                new ChainedBonus("chainedBonus", new List<Reward>()
                {
                    new Reward(RewardType.BOOSTER, 1, SpellKind.Shuffle),
                    new Reward(RewardType.BOOSTER, 1, SpellKind.Joker),
                    new Reward(RewardType.BOOSTER, 1, SpellKind.Mega),
                    new Reward(RewardType.RUBIES, 20),
                    new Reward(RewardType.BOOSTER, 1, SpellKind.Killer),
                    new Reward(RewardType.BOOSTER, 3, SpellKind.Shuffle),
                    new Reward(RewardType.RUBIES, 50),
                }, 7)
            );

            bonuses.Add(
                BonusKind.RegistrationBonus,
                new OneTimeBonus("registrationBonus", new Reward(RewardType.RUBIES, 10))
            );            
    }
}
