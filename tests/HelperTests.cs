/*
 * Unit tests for standalone helpers: guidance sorting and flags, text formatting, master data
 * table names, a seeded battle random generator and egg paths. They then drive small components
 * frame by frame with the runner and fake touches: pinch, the loading-text wave, scale cancelling,
 * objects kept across a clear, real-time waits and a test cube. GuidanceTests and TextAndDataTests
 * do not derive from EngineTest, so they leave the runner alone. SmallBehaviourTests does derive
 * from it, so each of its tests starts on a cleared scene with no touches.
 */
using System;
using System.Collections;
using System.Linq;
using GuidanceMaster;
using UnityEngine;
using UnityExtension;
using Xunit;

public class GuidanceTests
{
    [Fact]
    public void GuidanceSortsByPriorityThenId()
    {
        // The two added entries share priority 1 and differ only by id, so their places in the
        // expected order 1, 0, 2, 3 check the id tie-break against the list's own entries.
        GuidanceInfo[] list = GuidanceParam.guidanceList.Concat(new[]
        {
            new GuidanceInfo { id = 3, priority = 1 },
            new GuidanceInfo { id = 0, priority = 1 },
        }).ToArray();
        Array.Sort(list, new GuidancePriorityComparer());
        Assert.Equal(new[] { 1, 0, 2, 3 }, list.Select(g => g.id));
    }

    [Fact]
    public void FlagSetIsReadBackByEnumAndByName()
    {
        GuidanceFlag.FlagON(GuidanceFlag.FlagName.BATTLE_LOSING);
        // Turning the same flag on twice must be harmless.
        GuidanceFlag.FlagON(GuidanceFlag.FlagName.BATTLE_LOSING);
        // Afterwards the flag can be read back through the enum, through the key of
        // guidanceList[1], and through the string "1". FIRST_PLAY has not been set, so it reads
        // false.
        Assert.True(GuidanceFlag.IsFlag(GuidanceFlag.FlagName.BATTLE_LOSING));
        Assert.True(GuidanceFlag.IsFlag(GuidanceParam.guidanceList[1].key));
        Assert.True(GuidanceFlag.IsFlag("1"));
        Assert.False(GuidanceFlag.IsFlag("FIRST_PLAY"));
    }
}

public class TextAndDataTests
{
    [Fact]
    public void TextsAreFormatted()
    {
        Assert.Equal("12/50", PartyLocalize.MaxLevelFormat("12", "50"));
        // The current level is wrapped in an NGUI colour tag that [-] closes, and the result is
        // padded with three trailing spaces.
        Assert.Equal("[ff0000]12[-]/50   ", PartyLocalize.MaxLevelFormatForReinForcement("ff0000", "12", "50"));
        Assert.Equal("あと120EXPでLv.UP", PartyLocalize.NextLevelFormat("120"));
        Assert.Equal("10001_", Property.SaveVersion());
        Assert.Equal(17, UILocalizeString.campaignIconTitles.Count);
    }

    [Fact]
    public void EveryMasterDataIdHasItsTableName()
    {
        Assert.Equal("monster_m", MasterDataMng.MASTER_DATA_ID.MONSTERG.GetTableName());
        Assert.Equal("monster_evolution_m", MasterDataMng.MASTER_DATA_ID.MONSTER_EVOLUTION.GetTableName());
        Assert.Equal("world_dungeon_reward_m", MasterDataMng.MASTER_DATA_ID.WORLD_DUNGEON_REWARD.GetTableName());
        // Besides the three named mappings, every value of the enum must map to a table name
        // ending in "_m".
        Assert.All(Enum.GetValues<MasterDataMng.MASTER_DATA_ID>(), id => Assert.EndsWith("_m", id.GetTableName()));
    }

    [Fact]
    public void BattleRandomReplaysItsRollsFromTheSeed()
    {
        // After 20 rolls and one value, _seed still gives back 1234, because setting seed from it
        // replays the same rolls and the same value. So _seed holds the seed as it was set and
        // does not advance with the rolls.
        BattleRandom.seed = 1234;
        int[] first = Enumerable.Range(0, 20).Select(i => BattleRandom.Range(1, 6)).ToArray();
        float value = BattleRandom.value;
        BattleRandom.seed = BattleRandom._seed;
        Assert.Equal(first, Enumerable.Range(0, 20).Select(i => BattleRandom.Range(1, 6)));
        Assert.Equal(value, BattleRandom.value);
        // Range(1, 6) yields 1 to 5, leaving out the upper bound.
        Assert.All(first, r => Assert.InRange(r, 1, 5));
    }

    [Fact]
    public void EggPathsFollowTheEggId()
    {
        Assert.Equal("Cutscenes/Egg_Blue", EggManager.GetEggPath("10002"));
        Assert.Equal("Cutscenes/Egg_Green", EggManager.GetEggPath("10003"));
        // An id unlike the other two, 99999, gets the red egg path.
        Assert.Equal("Cutscenes/Egg_Red", EggManager.GetEggPath("99999"));
    }
}

public class SmallBehaviourTests : EngineTest
{
    private static Touch At(float x, TouchPhase phase)
    {
        // Every touch sits on y 0, so the distance between two touches is simply the difference of
        // their x values.
        return new Touch { position = new Vector2(x, 0), phase = phase };
    }

    [Fact]
    public void PinchIsPositiveWhilePartingNegativeWhileClosingZeroWhileStillOrWithOneFinger()
    {
        // The value is the change in distance between the two touches since the last frame. It
        // counts only when a touch moved: 100 to 130 gives 30, then 130 to 100 gives -30, the
        // stationary frame gives 0, and 100 to 140 with only one touch moving gives 40. A single
        // touch gives 0.
        PinchInOut pinch = new PinchInOut();
        Input.SetTouches(At(0, TouchPhase.Began), At(100, TouchPhase.Began));
        Assert.Equal(0f, pinch.Value);
        Input.SetTouches(At(0, TouchPhase.Moved), At(130, TouchPhase.Moved));
        Assert.Equal(30f, pinch.Value);
        Input.SetTouches(At(10, TouchPhase.Moved), At(110, TouchPhase.Moved));
        Assert.Equal(-30f, pinch.Value);
        Input.SetTouches(At(10, TouchPhase.Stationary), At(110, TouchPhase.Stationary));
        Assert.Equal(0f, pinch.Value);
        Input.SetTouches(At(10, TouchPhase.Stationary), At(150, TouchPhase.Moved));
        Assert.Equal(40f, pinch.Value);
        Input.SetTouches(At(10, TouchPhase.Moved));
        Assert.Equal(0f, pinch.Value);
    }

    [Fact]
    public void LoadingLettersRiseInAWaveAndStop()
    {
        LoadingScript loading = new GameObject("Loading").AddComponent<LoadingScript>();
        GameObject original = new GameObject("Label");
        original.transform.localPosition = new Vector3(0, 10, 0);
        Transform[] labels = Enumerable.Range(0, 3).Select(i => new GameObject("L" + i).transform).ToArray();
        // The original label sits at y 10, which is the floor that every wave position must stay
        // at or above.
        Set(loading, "originalLabel", original);
        Set(loading, "labels", labels);
        loading.Initialize("abc");
        loading.StartLoading();
        for (int i = 0; i < 6; i++)
        {
            Runner.Step();
        }
        // Six steps after starting, the first letter is higher than the second and the second is
        // at least as high as the third, so the rise travels along the letters.
        Assert.True(labels[0].localPosition.y > labels[1].localPosition.y);
        Assert.True(labels[1].localPosition.y >= labels[2].localPosition.y);
        Assert.All(labels, l => Assert.True(l.localPosition.y >= 10));
        loading.StopLoading();
        // Positions captured right after StopLoading must not change over two further frames.
        float[] stopped = labels.Select(l => l.localPosition.y).ToArray();
        Runner.Step();
        Runner.Step();
        Assert.Equal(stopped, labels.Select(l => l.localPosition.y));
    }

    [Fact]
    public void StayScaleCancelsTheParentScale()
    {
        GameObject parent = new GameObject("Parent");
        // A parent x scale of 2 gives the child 0.5, so x is inverted. The zero y scale leaves the
        // child's y at 1 rather than dividing by zero.
        parent.transform.localScale = new Vector3(2, 0, 1);
        UIStayScale stay = new GameObject("Child").AddComponent<UIStayScale>();
        stay.transform.SetParent(parent.transform);
        Runner.Step();
        Assert.Equal(new Vector3(0.5f, 1, 1), stay.transform.localScale);
    }

    [Fact]
    public void DontDestroyKeepsTheObjectThroughASceneChangeFromStart()
    {
        UIDontDestroy kept = new GameObject("Kept").AddComponent<UIDontDestroy>();
        GameObject other = new GameObject("Other");
        // The step lets UIDontDestroy's start run before the scene is cleared.
        Runner.Step();
        Runner.Clear(false);
        // Destroyed engine objects compare as false, so "other" is gone while the kept object
        // survives.
        Assert.True(kept.gameObject);
        Assert.False(other);
    }

    [Fact]
    public void WaitForSecondsWaitsRealTimeWhateverTheTimeScale()
    {
        // With a time scale of 0, a scaled wait would never end, so finishing at all shows the
        // wait counts real time.
        Time.timeScale = 0;
        // MaterialController only serves here as a component that can host the coroutine.
        MonoBehaviour host = new GameObject("Host").AddComponent<MaterialController>();
        bool done = false;
        host.StartCoroutine(Wait(() => done = true));
        int frames = 0;
        Runner.RunUntil(() => done || ++frames > 100);
        Time.timeScale = 1;
        Assert.True(done);
        // A one-second wait that ends after 29 to 31 frames matches frames of about a thirtieth of
        // a second each in the runner.
        Assert.InRange(frames, 29, 31);
    }

    private static IEnumerator Wait(Action then)
    {
        yield return IEnumeratorExtension.WaitForSeconds(1f);
        then();
    }

    [Fact]
    public void TestCubeStartsHiddenAndShowsTheShaderSpeeds()
    {
        GameObject cube = new GameObject("Cube");
        Renderer renderer = cube.AddComponent<Renderer>();
        MaterialController controller = cube.AddComponent<MaterialController>();
        cube.AddComponent<TestCube>();
        // After the first frame the cube's renderer and its MaterialController are both disabled.
        Runner.Step();
        Assert.False(renderer.enabled);
        Assert.False(controller.enabled);
        controller.enabled = true;
        // After one frame, the x speed of 20 is brought to 10 and the y speed of 3 is written to
        // the material's _VAnimSpeed.
        controller.uvScroll = new Vector2(20, 3);
        Runner.Step();
        Assert.Equal(10f, controller.uvScroll.x);
        Assert.Equal(3f, renderer.material.GetFloat("_VAnimSpeed"));
    }
}
