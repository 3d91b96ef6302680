using System;
using System.IO;
using System.Linq;
using BattleStateMachineInternal;
using LitJson;
using UnityEngine;

// The battle: the scene's part (a camera, a light, the battle object with its settings), then BattleTrigger and
// frames until the battle asks to reload its scene. ConsoleBattle is the battle's screen in text.
public static class Battle
{
    public static T Create<T>(string settingsJson) where T : BattleStateMachine
    {
        Application.LoadLevel(0);
        Camera camera = Scene.Add<Camera>("Camera3D");
        camera.transform.localPosition = new Vector3(0, 3, -12);
        BattleStateHierarchyData settings = JsonMapper.ToObject<BattleStateHierarchyData>(settingsJson);
        settings.camera3D = camera;
        settings.sunLight = Scene.Add<Light>("SunLight");
        settings.sunLightColorChanger = settings.sunLight.gameObject.AddComponent<Light>();
        T battle = Scene.Add<T>("Battle");
        Scene.Set(battle, "_hierarchyData", settings);
        return battle;
    }

    public static int Run(string[] args)
    {
        Property.debugLog = false;
        string file = (args.Length > 0) ? args[0] : Path.Combine(Resources.root, "Battle", "BattleSetting.json");
        BattleRandom.seed = (args.Length > 1) ? int.Parse(args[1]) : Environment.TickCount;
        ConsoleBattle battle = Create<ConsoleBattle>(File.ReadAllText(file));
        battle.BattleTrigger();
        Runner.RunUntil(() => Application.loadedLevelName == BattleStateMachine.reloadBattleSceneName || Runner.coroutineCount == 0);
        bool reloaded = Application.loadedLevelName == BattleStateMachine.reloadBattleSceneName;
        Console.WriteLine(reloaded ? "reload scene " + Application.loadedLevelName : "the battle stopped in " + battle.currentBattleState);
        return reloaded ? 0 : 2;
    }
}

/// <summary>The battle shown as text: each state as it comes, and every character's HP at each round.</summary>
public class ConsoleBattle : BattleStateMachine
{
    public System.Collections.Generic.List<BattleState> states = new System.Collections.Generic.List<BattleState>();

    protected override void ApplySetBattleState(BattleState previousState, BattleState nextState)
    {
        if (previousState != nextState)
        {
            states.Add(nextState);
            Console.WriteLine("state " + nextState);
        }
    }

    protected override void ApplyWaveAndRound(int wave, int round)
    {
        Console.WriteLine("wave {0} round {1}: {2}", wave, round, string.Join(", ",
            battleStateData.GetTotalCharacters().Select(c => c.name + " " + c.hp + "/" + c.maxHp + " ap " + c.ap)));
    }

    public BattleStateData data
    {
        get { return battleStateData; }
    }
}
