/*
 * Plays battles with no screen, each from a JSON setting and a fixed random seed, and checks what
 * the state machine and its characters end up with. Start creates the battle and triggers it, and
 * the tests then advance it with Runner, either to a given round or until the battle scene is
 * reloaded or no coroutine is left. TestBattle opens the protected battle data to the tests and
 * lets them call the revival, continue and auto-play handlers at a moment they choose. A few tests
 * build CharacterStateControl objects straight from statuses to check speed order, enemy patterns
 * and damage without a battle.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using SufferType = SufferStateProperty.SufferType;

public class BattleTests : EngineTest
{
    /// <summary>
    /// Exposes the protected battle data and settings, and lets a test call protected handlers
    /// directly.
    /// </summary>
    public class TestBattle : ConsoleBattle
    {
        public CharacterStateControl[] players { get { return battleStateData.playerCharacters; } }
        public CharacterStateControl[] enemies { get { return battleStateData.enemies; } }
        public int stones { get { return hierarchyData.digiStoneNumber; } }

        /// <summary>
        /// Runs auto-play's choice of skill and target for one character at once, whatever the
        /// battle's state; the result shows in currentSkillStatus, isSelectSkill and
        /// targetCharacter.
        /// </summary>
        public void Auto(CharacterStateControl character)
        {
            AutoPlayCharacterAndSkillSelectFunction(character);
        }

        /// <summary>
        /// Picks the character at index for revival and then confirms the choice, in that order; in
        /// the revival test this costs one stone, 6 to 5.
        /// </summary>
        public void ReserveRevival(int index)
        {
            OnCharacterRevival(index);
            OnDecisionCharacterRevival();
        }

        /// <summary>
        /// Answers the continue prompt by paying stones; the revival test calls it only once the
        /// state is Continue.
        /// </summary>
        public void ContinueWithStones()
        {
            OnDeathEndRevival();
        }
    }

    /// <summary>
    /// Builds the settings JSON by text. players is a comma list of quoted ids and waves a comma
    /// list of wave objects; extra is put just before the waves key, so it must end in a comma, as
    /// "digiStoneNumber": 6, does. Leader index 0 and random values off are fixed here, and tests
    /// change them with Replace on this exact text.
    /// </summary>
    private static string Settings(string players, string waves, string extra = "")
    {
        return "{ \"usePlayerCharactersId\": [" + players + "], \"leaderCharacter\": 0, \"onAutoPlay\": true, \"onEnableRandomValue\": false, "
            + extra + " \"batteWaves\": [" + waves + "] }";
    }

    /// <summary>
    /// The seed is set before Create so the battle's random values repeat from run to run.
    /// </summary>
    private static TestBattle Start(string settings, int seed = 1)
    {
        Property.debugLog = false;
        BattleRandom.seed = seed;
        TestBattle battle = Battle.Create<TestBattle>(settings);
        battle.BattleTrigger();
        return battle;
    }

    private static void RunToRound(TestBattle battle, int round)
    {
        // Fails the test if the round is not reached within the limit of 20000 given to RunUntil.
        Assert.True(Runner.RunUntil(() => battle.data.currentRoundNumber == round, 20000));
    }

    private static bool RunToEnd(TestBattle battle)
    {
        // RunUntil stops on either condition, but only the reload of the battle scene counts as an
        // end: a battle whose coroutines all stop without that reload, as with the refused leader,
        // gives false.
        return Runner.RunUntil(() => Application.loadedLevelName == BattleStateMachine.reloadBattleSceneName || Runner.coroutineCount == 0, 100000)
            && Application.loadedLevelName == BattleStateMachine.reloadBattleSceneName;
    }

    [Fact]
    public void SampleBattleRunsFromItsTriggerToTheReloadOfItsScene()
    {
        TestBattle battle = Start(File.ReadAllText(Path.Combine(Resources.root, "Battle", "BattleSetting.json")), 7);
        Assert.True(RunToEnd(battle));
        Assert.Equal(new[] { BattleStateMachine.BattleState.Initialize, BattleStateMachine.BattleState.StartAction, BattleStateMachine.BattleState.RoundStart }, battle.states.Take(3));
        Assert.Contains(BattleStateMachine.BattleState.NextBattle, battle.states);
        Assert.Contains(BattleStateMachine.BattleState.BossStartAction, battle.states);
        // The state just before the last one logged, Fadeout, must be the win or the loss.
        BattleStateMachine.BattleState end = battle.states[battle.states.Count - 2];
        Assert.True(end == BattleStateMachine.BattleState.PlayerWinner || end == BattleStateMachine.BattleState.PlayerFailed);
        Assert.Equal(BattleStateMachine.BattleState.Fadeout, battle.states.Last());
        Assert.All(battle.data.GetTotalCharacters(), c => Assert.InRange(c.hp, 0, c.maxHp));
        // Waves count from 0, so 1 means the battle reached its second wave.
        Assert.Equal(1, battle.data.currentWaveNumber);
    }

    [Fact]
    public void MuchStrongerEnemiesWinAndALeaderOutsideThePartyIsRefused()
    {
        TestBattle battle = Start(Settings("\"p1\", \"p2\"", "{ \"useEnemiesId\": [\"e_titan\"] }"));
        Assert.True(RunToEnd(battle));
        Assert.Contains(BattleStateMachine.BattleState.PlayerFailed, battle.states);
        Assert.DoesNotContain(BattleStateMachine.BattleState.PlayerWinner, battle.states);
        Assert.True(battle.players.All(p => p.isDied));

        Runner.Clear();
        // A single player with leader index 3 points outside the party: the battle never leaves
        // Initialize and no enemies are made, so RunToEnd gives false.
        battle = Start(Settings("\"p1\"", "{ \"useEnemiesId\": [\"e_slime\"] }").Replace("\"leaderCharacter\": 0", "\"leaderCharacter\": 3"));
        Assert.False(RunToEnd(battle));
        Assert.Equal(BattleStateMachine.BattleState.Initialize, battle.currentBattleState);
        Assert.Empty(battle.data.enemies);
    }

    [Fact]
    public void TurnsGoByRandomedSpeedWithEnemiesFirstOnTies()
    {
        CharacterStateControl slow = new CharacterStateControl(new PlayerStatus { speed = 50, skillIds = new string[0] }, null);
        CharacterStateControl fast = new CharacterStateControl(new PlayerStatus { speed = 90, skillIds = new string[0] }, null);
        CharacterStateControl enemy = new CharacterStateControl(new EnemyStatus { speed = 50, skillIds = new string[0] }, null) { isEnemy = true };
        foreach (CharacterStateControl c in new[] { slow, fast, enemy })
        {
            c.SpeedRandomize(false);
        }
        // fast, at 90, goes first; slow and the enemy tie at 50, and the enemy comes before the
        // player.
        Assert.Equal(new[] { fast, enemy, slow }, CharacterStateControl.SortedSpeedEnemyPriority(new[] { slow, fast, enemy }));
        // SpeedUp with upPower 100 on slow lifts it above fast's 90 once it is randomized again.
        slow.currentSufferState.SetSufferState(new SufferStateProperty(new AffectEffectProperty { type = AffectEffect.SpeedUp, upPower = 100 }), null);
        slow.SpeedRandomize(false);
        Assert.Equal(slow, CharacterStateControl.SortedSpeedEnemyPriority(new[] { slow, fast, enemy })[0]);
    }

    [Fact]
    public void StunnedSleepingAndDeadCharactersSkipTheirChoice()
    {
        TestBattle battle = Start(Settings("\"p1\", \"p2\", \"p3\"", "{ \"useEnemiesId\": [\"e_golem\"] }"));
        RunToRound(battle, 1);
        // Three ways to lose a turn: stun, sleep and death.
        battle.players[0].currentSufferState.SetSufferState(new SufferStateProperty(new AffectEffectProperty { type = AffectEffect.Stun }), null);
        battle.players[1].currentSufferState.SetSufferState(new SufferStateProperty(new AffectEffectProperty { type = AffectEffect.Sleep, turnCount = 5, occurrenceRate = 0 }), null);
        battle.players[2].Kill();
        RunToRound(battle, 2);
        // When round 2 begins, none of the three players has chosen a skill (-1), while the enemy
        // has.
        Assert.Equal(new[] { -1, -1, -1 }, battle.players.Select(p => p.isSelectSkill));
        // Stun is gone after one round, so player 0 chooses again in round 3; the sleep of 5 turns
        // stays.
        Assert.False(battle.players[0].currentSufferState.FindSufferState(SufferType.Stun));
        Assert.True(battle.players[1].currentSufferState.FindSufferState(SufferType.Sleep));
        Assert.True(battle.enemies[0].isSelectSkill >= 0);
        RunToRound(battle, 3);
        Assert.True(battle.players[0].isSelectSkill >= 0);
    }

    [Fact]
    public void ASingleTargetHitLeavesTheTargetsSleepingAllyAsleep()
    {
        TestBattle battle = Start(Settings("\"p1\"", "{ \"useEnemiesId\": [\"e_slime\", \"e_golem\"] }"));
        RunToRound(battle, 1);
        // Takes p1's AP away before its choice; it then hits enemy 0, and enemy 1, asleep beside
        // it, must stay asleep.
        battle.players[0].ap = 0;
        battle.enemies[1].currentSufferState.SetSufferState(new SufferStateProperty(new AffectEffectProperty { type = AffectEffect.Sleep, turnCount = 5, occurrenceRate = 1 }), null);
        RunToRound(battle, 2);
        Assert.True(battle.enemies[0].hp < battle.enemies[0].maxHp);
        Assert.True(battle.enemies[1].currentSufferState.FindSufferState(SufferType.Sleep));
    }

    [Fact]
    public void ASpeedOverItsLimitIsRecordedAsFraud()
    {
        TestBattle battle = Start(Settings("\"p1\"", "{ \"useEnemiesId\": [\"e_slime\", \"e_golem\"] }"));
        RunToRound(battle, 1);
        // upPower 1000 pushes the golem's speed over its limit.
        battle.enemies[1].currentSufferState.SetSufferState(new SufferStateProperty(new AffectEffectProperty { type = AffectEffect.SpeedUp, upPower = 1000, turnCount = 5 }), null);
        // The wait's result is not asserted; Assert.Single below fails if no OverflowMaxSpeed
        // entry was logged, or more than one.
        Runner.RunUntil(() => battle.data.fraudDataLogs.Count > 0, 20000);
        BattleStateMachineInternal.FraudDataLog fraud = Assert.Single(battle.data.fraudDataLogs, f => f.dataType == BattleStateMachineInternal.FraudDataType.OverflowMaxSpeed);
        Assert.Equal(battle.enemies[1].name, fraud.characterName);
    }

    [Fact]
    public void AutoPlayTakesTheCostliestCheapDamageSkillOnlyWithFullApOnTheWeakestEnemy()
    {
        TestBattle battle = Start(Settings("\"p1\"", "{ \"useEnemiesId\": [\"e_slime\", \"e_golem\"] }"));
        RunToRound(battle, 1);
        CharacterStateControl p1 = battle.players[0];
        // hp 100 makes the golem the weakest enemy, so it becomes the target.
        battle.enemies[1].hp = 100;
        p1.ap = p1.maxAp;
        battle.Auto(p1);
        Assert.Equal("flare_burst", p1.currentSkillStatus.skillId);
        Assert.Same(battle.enemies[1], p1.targetCharacter);

        // One AP short of full, auto-play falls back to skill 0; SkillLock below does the same
        // even at full AP.
        p1.ap = p1.maxAp - 1;
        battle.Auto(p1);
        Assert.Equal(0, p1.isSelectSkill);
        p1.ap = p1.maxAp;
        p1.currentSufferState.SetSufferState(new SufferStateProperty(new AffectEffectProperty { type = AffectEffect.SkillLock }), null);
        battle.Auto(p1);
        Assert.Equal(0, p1.isSelectSkill);
    }

    [Fact]
    public void EnemyPatternGoesRoundByRoundWithinItsHpRange()
    {
        // Two entries share the upper half of hp, 0.5 to 1, and one covers 0 to 0.5.
        Enemy.AI.EnemyAIPattern pattern = new Enemy.AI.EnemyAIPattern
        {
            aiActionPattern = new[]
            {
                Pattern("a", 0.5f, 1f), Pattern("b", 0.5f, 1f), Pattern("low", 0f, 0.5f),
            },
        };
        CharacterStateControl enemy = new CharacterStateControl(new EnemyStatus { hp = 100, skillIds = new string[0] }, null);
        // At full hp, rounds 0, 1 and 2 give a, b, a: the entries that fit the hp ratio are taken
        // in turn by round.
        Assert.Equal(new[] { "a", "b", "a" }, Enumerable.Range(0, 3).Select(r => pattern.GetCurrentActionPattern(enemy, r).aiActionClip[0].useSkillId));
        enemy.hp = 30;
        // hp 30 of 100 gives 0.3, which lies only inside the low entry's range.
        Assert.Equal("low", pattern.GetCurrentActionPattern(enemy, 1).aiActionClip[0].useSkillId);
    }

    private static Enemy.AI.AIActionPattern Pattern(string skill, float min, float max)
    {
        return new Enemy.AI.AIActionPattern { minHpRange = min, maxHpRange = max, aiActionClip = new[] { new Enemy.AI.AIActionClip { useSkillId = skill } } };
    }

    [Fact]
    public void DamageAndHealsKeepHpWithinItsBounds()
    {
        SkillStatus skill = new SkillStatus { attribute = SkillAttribute.Red };
        skill.affectEffect.Add(new AffectEffectProperty { type = AffectEffect.Damage, power = 100 });
        CharacterStateControl attacker = new CharacterStateControl(new PlayerStatus { hp = 100, attackPower = 100, skillIds = new string[0] }, null);
        CharacterStateControl target = new CharacterStateControl(new EnemyStatus { hp = 200, defencePower = 100, skillIds = new string[0] }, null);
        // Attack 100 against defence 100 with power 100 takes 50 off, so hp goes from 200 to 150.
        Assert.Equal(50, skill.OnAttack(0, attacker, target, true, false).attackPower);
        Assert.Equal(150, target.hp);
        // Being weak to red gives 100, twice the 50 above.
        target.tolerance.red = Strength.Weak;
        Assert.Equal(100, skill.OnAttack(0, attacker, target, false, false).attackPower);
        Assert.Equal(50, skill.OnAttack(0, attacker, target, true, false).attackPower);
        // The hits have brought hp to 0 and no lower; a further attack on the dead target is
        // flagged onIgnoreTarget.
        Assert.Equal(0, target.hp);
        Assert.True(skill.OnAttack(0, attacker, target, true, false).onIgnoreTarget);
        attacker.hp -= 30;
        attacker.hp += 500;
        // hp 100 less 30 is 70; adding 500 stops at maxHp, 100.
        Assert.Equal(100, attacker.hp);
    }

    [Fact]
    public void ReservedRevivalAndContinueBringPlayersBackForStones()
    {
        TestBattle battle = Start(Settings("\"p1\", \"p2\"", "{ \"useEnemiesId\": [\"e_golem\"] }", "\"digiStoneNumber\": 6,"));
        RunToRound(battle, 1);
        battle.players[1].Kill();
        battle.ReserveRevival(1);
        // Reserving the revival spends one stone at once, 6 to 5, and by round 2 player 1 is back
        // at maxHp.
        Assert.Equal(5, battle.stones);
        RunToRound(battle, 2);
        Assert.Equal(battle.players[1].maxHp, battle.players[1].hp);

        foreach (CharacterStateControl player in battle.players)
        {
            // hp 1 with poison of power 10 kills every player, which brings the battle to
            // Continue.
            player.hp = 1;
            player.currentSufferState.SetSufferState(new SufferStateProperty(new AffectEffectProperty { type = AffectEffect.Poison, power = 10, turnCount = 3 }), null);
        }
        Assert.True(Runner.RunUntil(() => battle.currentBattleState == BattleStateMachine.BattleState.Continue, 20000));
        battle.ContinueWithStones();
        // Continuing spends all 5 remaining stones and restores each player to maxHp; the battle
        // resumes at RoundStartActions.
        Assert.Equal(0, battle.stones);
        Assert.True(battle.players.All(p => p.hp == p.maxHp));
        Assert.Equal(BattleStateMachine.BattleState.RoundStartActions, battle.currentBattleState);
    }
}
