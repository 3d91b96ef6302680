using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The battle's loaders: the statuses and skills from the battle data under Resources/Battle, and the models,
/// effects and camera motions from their prefabs there. Each loader does its work on its first step.
/// </summary>
public partial class BattleStateMachine : MonoBehaviour
{
    protected const string B_Se_FieldAp = "bt_541";
    protected const string B_Se_SkillRelease = "bt_542";

    private const float LoadingGaugeAnimationSecond = 0.2f;

    private static BattleData battleData;

    /// <summary>The battle data: the players', the enemies' and the leader skills.</summary>
    private class BattleData
    {
        public PlayerStatus[] players;
        public EnemyStatus[] enemies;
        public LeaderSkillStatus[] leaderSkills;
    }

    private static BattleData Data
    {
        get
        {
            if (battleData == null)
            {
                battleData = new BattleData
                {
                    players = Table<PlayerStatus[]>("Players"),
                    enemies = Table<EnemyStatus[]>("Enemies"),
                    leaderSkills = Table<LeaderSkillStatus[]>("LeaderSkills"),
                };
            }
            return battleData;
        }
    }

    private static T Table<T>(string name)
    {
        return JsonMapper.ToObject<T>(((TextAsset)Resources.Load("Battle/Data/" + name)).text);
    }

    private static T Find<T>(T[] table, Func<T, bool> match, string id)
    {
        foreach (T entry in table)
        {
            if (match(entry))
            {
                return entry;
            }
        }
        throw new KeyNotFoundException(typeof(T).Name + " " + id);
    }

    protected PlayerStatus GetPlayerStatus(string id)
    {
        return Find(Data.players, p => p.id == id, id);
    }

    protected EnemyStatus GetEnemyStatus(string id)
    {
        return Find(Data.enemies, e => e.id == id, id);
    }

    /// <summary>The skill's status, read anew: each battle gets its own, with its own effects.</summary>
    protected SkillStatus GetSkillStatus(string id)
    {
        return Find(Table<SkillStatus[]>("Skills"), s => s.skillId == id, id);
    }

    protected LeaderSkillStatus GetLeaderSkillStatus(string id)
    {
        return Find(Data.leaderSkills, l => l.id == id, id);
    }

    protected CharacterDatas GetCharacterData(string prefabId)
    {
        return new CharacterDatas { prefabId = prefabId };
    }

    protected CharacterStateControl LoadCharacterStateControl(BattleCharacterStatus status, LeaderSkillStatus leaderSkillStatus)
    {
        return new CharacterStateControl(status, leaderSkillStatus);
    }

    protected Sprite GetCharacterThumbnail(string thumbnailId)
    {
        return Resources.Load<Sprite>("Battle/Thumbnails/" + thumbnailId);
    }

    /// <summary>A copy of the prefab at path under Resources/Battle, under the root given.</summary>
    private T Instantiate<T>(string path, Transform root) where T : Component
    {
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Battle/" + path));
        go.transform.SetParent(root);
        return go.GetComponent<T>();
    }

    /// <summary>Moves the loading gauge from one value to another on the scale of max.</summary>
    private IEnumerator LoadingGaugeAnimation(int from, int to, int max)
    {
        float start = Time.realtimeSinceStartup;
        float rate = 0;
        while (rate < 1)
        {
            rate = Mathf.Clamp01((Time.realtimeSinceStartup - start) / LoadingGaugeAnimationSecond);
            ApplyLoadingGauge(Mathf.RoundToInt(Mathf.Lerp(from, to, rate)), max);
            yield return null;
        }
    }

    /// <summary>The loading screen's picture, over the battle while it loads.</summary>
    protected virtual void SetLoadingImage(bool isShow)
    {
        if (isShow)
        {
            Loading.Display();
        }
        else
        {
            Loading.Invisible();
        }
    }

    /// <summary>Whether memory is short; then it is collected, and the caller waits a step.</summary>
    protected bool IfFullMemoryCallGC()
    {
        bool isFull = GC.GetTotalMemory(false) > GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / 2;
        if (isFull && !previousFullMemory)
        {
            GC.Collect();
        }
        previousFullMemory = isFull;
        return isFull;
    }

    protected IEnumerator LoadBattleInternalResources(string id, Action<GameObject> onLoaded)
    {
        onLoaded(Instantiate<Transform>("Internal/" + id, BattleInternalResourcesRoot).gameObject);
        yield break;
    }

    protected IEnumerator LoadStage()
    {
        battleStateData.stageSpawnPoint = Instantiate<Transform>("Stages/Stage", stageRoot);
        yield break;
    }

    /// <summary>The places of the characters when a wave has as many enemies as the spawn point holds.</summary>
    protected IEnumerator LoadSpawnPoint(string id)
    {
        battleStateData.spawnPoints.Add(Instantiate<Transform>("SpawnPoints/" + id, spawnPointRoot));
        if (battleStateData.stageSpawnPoint == null)
        {
            battleStateData.stageSpawnPoint = spawnPointRoot;
        }
        yield break;
    }

    /// <summary>One copy of a character's model; index is the copy for an enemy, the slot for a player.</summary>
    protected IEnumerator LoadCharacterParam(string prefabId, int index, Action<CharacterParams, int, string> onLoaded)
    {
        CharacterParams characterParams = Instantiate<CharacterParams>("Characters/" + prefabId, characterRoot);
        if (!isLayerGetted)
        {
            characterlayer = characterParams.gameObject.layer;
            isLayerGetted = true;
        }
        characterParams.gameObject.SetActive(false);
        previousLoadCharacter = characterParams.gameObject;
        previousLoadCharacterId = prefabId;
        onLoaded(characterParams, index, prefabId);
        yield break;
    }

    /// <summary>One copy of a hit effect for the slot index.</summary>
    protected IEnumerator LoadHitEffect(string id, int index, Action<HitEffectParams, int> onLoaded, bool useCache)
    {
        HitEffectParams effect = Instantiate<HitEffectParams>("HitEffects/" + id, hitEffectRoot);
        effect.gameObject.SetActive(false);
        if (useCache)
        {
            previousLoadHitEffect = effect.gameObject;
            previousLoadHitEffectId = id;
            hitEffectObjectTotal[id] = effect;
            if (!effectSe.Contains(effect.seId) && effect.seId.Length > 0)
            {
                effectSe.Add(effect.seId);
            }
        }
        onLoaded(effect, index);
        yield break;
    }

    /// <summary>The hit effect of an affect against a strength, one copy for each character on the field.</summary>
    protected IEnumerator LoadHitEffects(string id, AffectEffect affect, Strength strength, bool useCache)
    {
        HitEffectParams[] effects = new HitEffectParams[Math.Max(1, battleStateData.maxCharacterLength)];
        for (int i = 0; i < effects.Length; i++)
        {
            IEnumerator load = LoadHitEffect(id, i, (h, index) => effects[index] = h, useCache);
            while (load.MoveNext())
            {
            }
        }
        hitEffectObject[HitEffectKey(affect, strength)] = battleStateData.hitEffects[HitEffectKey(affect, strength)] = effects;
        if (affect == AffectEffect.Damage && strength == Strength.None)
        {
            battleStateData.defaultHitEffect = effects[0];
        }
        yield break;
    }

    protected IEnumerator LoadHitEffects(string id, AffectEffect affect, bool useCache)
    {
        return LoadHitEffects(id, affect, Strength.None, useCache);
    }

    /// <summary>One copy of an effect that stays, for the slot index, under parent (the effect root when null).</summary>
    protected IEnumerator LoadAlwaysEffect(string id, int index, Action<AlwaysEffectParams, int> onLoaded, Transform parent)
    {
        AlwaysEffectParams effect = Instantiate<AlwaysEffectParams>("AlwaysEffects/" + id, parent ?? alwaysEffectRoot);
        effect.gameObject.SetActive(false);
        previousLoadAlwaysEffect = effect.gameObject;
        previousLoadAlwaysEffectId = id;
        onLoaded(effect, index);
        yield break;
    }

    /// <summary>A camera motion, one for each id.</summary>
    protected IEnumerator LoadCameraMotion(string id, Action<CameraParams, string> onLoaded)
    {
        CameraParams cameraParams;
        if (!cameraParamsObject.TryGetValue(id, out cameraParams))
        {
            cameraParams = Instantiate<CameraParams>("CameraMotions/" + id, cameraMotionRoot);
            cameraParamsObject.Add(id, cameraParams);
        }
        onLoaded(cameraParams, id);
        yield break;
    }

    /// <summary>A skill's cut-in; the camera motion it runs is added to cameraMotionIds. "none" is no cut-in.</summary>
    protected IEnumerator LoadInvocationEffect(List<string> cameraMotionIds, string id, Action<InvocationEffectParams, string> onLoaded)
    {
        if (id == "none")
        {
            yield break;
        }
        InvocationEffectParams effect = Instantiate<InvocationEffectParams>("InvocationEffects/" + id, skillEffectRoot);
        effect.gameObject.SetActive(false);
        if (!cameraMotionIds.Contains(effect.cameraMotionId))
        {
            cameraMotionIds.Add(effect.cameraMotionId);
        }
        onLoaded(effect, id);
    }

    /// <summary>An inherited skill's effects. "none" is none.</summary>
    protected IEnumerator LoadPassiveEffect(string id, Action<PassiveEffectParams[], string> onLoaded)
    {
        if (id == "none")
        {
            yield break;
        }
        PassiveEffectParams effect = Instantiate<PassiveEffectParams>("PassiveEffects/" + id, skillEffectRoot);
        effect.gameObject.SetActive(false);
        previousLoadPassiveEffect = effect.gameObject;
        previousLoadPassiveEffectId = id;
        onLoaded(new[] { effect }, id);
    }

    protected void LoadPreloadAudio(string[] paths, string[] ids)
    {
        for (int i = 0; i < paths.Length; i++)
        {
            soundManager.PreLoadAudio(paths[i], ids[i]);
        }
    }

    /// <summary>The loading is over: the pool checks its objects again.</summary>
    protected virtual void InitializeEnd()
    {
        BattleObjectPooler.isCheckEnable = true;
    }
}
