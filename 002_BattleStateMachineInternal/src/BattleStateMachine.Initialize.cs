/*
 * Runs the whole battle loading sequence as one Unity coroutine, from a hidden scene behind a
 * loading image to the start of WaveController. It fades out the playing BGM, creates the scene
 * roots and reads the battle setup from hierarchyData. It then loads in fixed phases: internal
 * resources and spawn points, player and enemy characters with their effects, camera motions,
 * skill effects, hit effects, and finally BGM and SE. Each phase queues loader coroutines, mostly
 * wrapped in InitDataStore, and polls them once per frame until every one reports done, calling
 * Loading() between phases to advance the gauge. Later phases depend on earlier ones: skill flags
 * come from the loaded characters' skills, and skill camera ids come from invocation-effect
 * loading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityExtension;

public partial class BattleStateMachine : MonoBehaviour
{
    /// <summary>
    /// Must be started as a coroutine on this MonoBehaviour. It yields frames while loaders run and
    /// only ends after WaveController, which it starts last and waits on, has ended. Many
    /// battleStateData arrays sized here are filled later by loader callbacks, so their slots hold
    /// default values until the wait loop that covers the matching loads has finished.
    /// </summary>
    private IEnumerator Initialize(){

        //初期化処理
        InitializeMulti();
        
        // Object generate pool instance function for Battle
        BattleObjectPooler.CallInitialize();
        // isCheckEnable is switched off right after CallInitialize, and nothing later in this
        // method turns it back on.
        BattleObjectPooler.isCheckEnable = false;
        TextureTimeScrollRealTime.TimeReset();  //テクスチャアニメーションの管理クラスが使う時間リセット
            
        //ローディンググェージ関係の変数
        int maxLoading = 12;
        int interval = 10000;
        int currentLoading = 1;  //最初の1ロードは認識しない(遷移の速さによって全体の表示割合がずれるのを防ぐため)

        #region Bgm and Audio Release
        bool endedBGM = false;  //BGMが終わったかどうか調べる変数
        // Passed to StopBGM as its completion callback. Its int argument is ignored; it only sets
        // endedBGM, which the wait loop after the hit-effect phase polls before audio is released
        // a second time.
        Action<int> StopBGMEnd = ( int i ) =>
        {
            endedBGM = true;
        };
        // When no BGM is playing, StopBGM is never called and StopBGMEnd never fires. The
        // IsPlayingBGM check before the wait loop sets endedBGM itself in that case, so the wait
        // cannot hang.
        if ( soundManager.IsPlayingBGM )
        {
            //再生中のBGMを停止する
            soundManager.StopBGM( 1.5f, StopBGMEnd );
        }
        // Runs here while the 1.5 second fade started above may still be in progress, and runs
        // again once endedBGM has turned true.
        soundManager.ReleaseAudio();
        #endregion

        #region FunctionsReference
        // Each call draws the gauge at the current position, then moves it forward by `interval`
        // and animates from the old position to the new one. The full scale of both is
        // maxLoading * interval = 120000. On the first call the gauge is drawn at 1 out of 120000,
        // and the animation runs from 1 to 10001 out of 120000.
        Action Loading = () =>
        {
            //ロード前処理
            ApplyLoadingGauge( currentLoading, maxLoading * interval );
            currentLoading += interval;  //ロード前に割合計算し、ロード完了後に割合更新

            //ロードゲージアニメーション
            StartCoroutine( LoadingGaugeAnimation( currentLoading - interval, currentLoading, maxLoading * interval ) );
        };
        #endregion

        // The loading image goes up before the scene's lights and camera are switched off. It
        // comes down only at the very end, after they have been switched back on.
        SetLoadingImage( true );
        // Toggles the sun light colour changer, the sun light and the 3D camera together. It is
        // called with false here and with true just before the last Loading(), so the scene is not
        // rendered while it is being built.
        Action<bool> OnHierarcyRendering = ( bool enable ) =>
        {
            hierarchyData.sunLightColorChanger.enabled = enable;
            hierarchyData.sunLight.enabled = enable;
            hierarchyData.camera3D.enabled = enable;
        };

        //最初は見えないようにしておく
        OnHierarcyRendering( false );
        // Hides the current-selection arrow; the position passed is the zero vector.
        ApplyCurrentSelectArrow( false, new Vector3() );

        //ロード前に表示するUI
        BattleDebug.Log( "ロード開始前UI初期化: 開始" );
        // BeforeInitializeUI is stepped by hand instead of through StartCoroutine. Each MoveNext
        // runs it to its next yield, and this method then waits one frame with yield return null.
        // Whatever the inner routine yields, such as a wait instruction, is therefore dropped and
        // never interpreted by Unity.
        IEnumerator initializeUI = BeforeInitializeUI();
        while ( initializeUI.MoveNext() ){ 
            yield return null; 
        }
        // The scale passed here is maxLoading rather than maxLoading * interval, but with a value
        // of 0 the bar is drawn empty either way.
        ApplyLoadingGauge( 0, maxLoading );  //バーの表示が見えないとつまらないので、最初でなしにバーを表示する
        // Waits for the end of the frame so the empty bar is rendered before the recovery check
        // and the loads below.
        yield return new WaitForEndOfFrame();
        BattleDebug.Log( "ロード開始前UI初期化: 完了" );

        //通信エラーのチェック
        yield return StartCoroutine( CheckRecover( ( bool callback ) => { isMustLoad = callback; } ) );

        #region Root Create
        // Each root is a new empty GameObject named by its matching RootName field. All eight
        // roots exist before hierarchyData.Initialize runs and before any loader below is queued.
        characterRoot = new GameObject( characterRootName ).transform;
        skillEffectRoot = new GameObject( skillEffectRootName ).transform;
        alwaysEffectRoot = new GameObject( alwaysEffectRootName ).transform;
        stageRoot = new GameObject( stageRootName ).transform;
        spawnPointRoot = new GameObject( spawnPointRootName ).transform;
        cameraMotionRoot = new GameObject( cameraMotionRootName ).transform;
        hitEffectRoot = new GameObject( hitEffectRootName ).transform;
        BattleInternalResourcesRoot = new GameObject( BattleInternalResourcesRootName ).transform;
        Loading();
        #endregion

        #region Initialize
        //バトルの前情報をインスペクタから得る
        yield return StartCoroutine( hierarchyData.Initialize() );
        // Every hierarchyData field read from here on (player ids, waves, leader index, stage and
        // play flags) is read only after hierarchyData.Initialize has finished, because that
        // coroutine is awaited just above.
        Loading();
        #endregion

        #region Check DigiStone;
        // Stores the digi stone number as it stands before the battle begins.
        battleStateData.beforeConfirmDigiStoneNumber = hierarchyData.digiStoneNumber;
        #endregion

        #region Load BattleCharcters
        //ロード処理
        List<IEnumerator> LoadObjectStore = new List<IEnumerator>();

        //今使われるプレイヤーキャラクタ(ユーザーが使うユニットのこと(キャラクタと誤解されないように))のリーダースキルをここから読み込んでおく
        LeaderSkillStatus leaderSkillStatus = null;
        // hierarchyData.leaderCharacter indexes usePlayerCharactersId here, so it must lie within
        // the player list. The same index later picks battleStateData.leaderCharacter and the
        // leader HUD button.
        PlayerStatus getStatusLeader = GetPlayerStatus( hierarchyData.usePlayerCharactersId[ hierarchyData.leaderCharacter ] );
        if ( getStatusLeader.isHavingLeaderSkill ){
            // leaderSkillStatus stays null when the leader has no leader skill. This single value
            // is passed to LoadCharacterStateControl for every player unit, while enemies always
            // get null.
            leaderSkillStatus = GetLeaderSkillStatus( getStatusLeader.leaderSkillId );
        }

        // Character data is looked up by the leader's prefab id, not by its unit id.
        CharacterDatas CharacterData = GetCharacterData( getStatusLeader.prefabId );

        // リーダースキルリザルトのページを作成する前に、リーダー情報を作る
        LeaderSkillResult.leaderCharacterData = CharacterData;

        // 戦闘中内部演出で使うオブジェクトのロード
        LoadObjectStore.Add( LoadBattleInternalResources( "WinCameraMotion", ( GameObject g ) =>
        {
            // Runs when LoadBattleInternalResources delivers the object. The camera switcher has
            // following turned off and is bound to the 3D camera before Initialize is called on
            // it.
            battleStateData.winCameraMotionInternalResources = g.GetComponent<CameraSwitcher2>();
            battleStateData.winCameraMotionInternalResources.isFollowing = false;
            battleStateData.winCameraMotionInternalResources.camera = hierarchyData.camera3D;
            battleStateData.winCameraMotionInternalResources.Initialize();
        }));
        // The gauge advances as soon as the loader is queued. The queued routines are first
        // stepped in the wait loop further down.
        Loading();
        LoadObjectStore.Add( LoadBattleInternalResources( "CommandSelectCameraMotion", ( GameObject g ) =>
        {
            // Same pattern for the command-select camera tween: follow-up is turned off, then it
            // is initialized with the 3D camera.
            battleStateData.commandSelectTweenTargetCamera = g.GetComponent<TweenCameraTargetFunction>();
            battleStateData.commandSelectTweenTargetCamera.isFoolowUp = false;
            battleStateData.commandSelectTweenTargetCamera.Initialize( hierarchyData.camera3D );
        }));
        Loading();

        //戦闘でも有効になっているステージの背景画像を表示する
        if ( hierarchyData.onInstanceStage )
        {
            // The stage is loaded only when hierarchyData.onInstanceStage is set; otherwise the
            // list holds just the internal resources and spawn points.
            LoadObjectStore.Add( LoadStage() );
        }

        //戦闘で使われるスポーンポイントをロードしておく
        LoadObjectStore.Add( LoadSpawnPoint( "0001_enemiesOne_small" ) );
        // All three spawn-point ids are queued for every battle, whatever the number of enemies in
        // the waves.
        LoadObjectStore.Add( LoadSpawnPoint( "0002_enemiesTwo_small" ) );
        LoadObjectStore.Add( LoadSpawnPoint( "0003_enemiesThree_small" ) );
        Loading();

        //全ステージ(戦闘)の背景画像、内部用リソースを読み込む
        BattleDebug.Log( "ステージ / 内部リソースのロード: 開始" );
        bool isCompleted = false;
        while ( !isCompleted )
        {
            // Each pass steps every queued routine once and counts those whose MoveNext returns
            // false. A finished C# iterator keeps returning false, so the count grows only as
            // routines end. Example: with five routines and one still running, the count is 4 of
            // 5, so the loop yields a frame and steps all five again.
            int count = 0;
            foreach ( IEnumerator l in LoadObjectStore )
            {
                // When IfFullMemoryCallGC returns true, the routine is neither stepped nor counted
                // on this pass. That keeps the count below the total and forces at least one more
                // frame.
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( l.MoveNext() ){ continue; }
                count++;
            }
            // This list is never empty, because it always holds the two internal resources and the
            // three spawn points.
            if ( count >= LoadObjectStore.Count )
            {
                isCompleted = true;
            }
            else
            {
                yield return null;
            }
        }
        BattleDebug.Log( "ステージ / 内部リソースのロード: 完了" );

        //今使われる敵キャラクタの数を求める
        int maxEnemiesLength = 0;
        int maxBossLength = 0;
        // Example: waves holding 3, 1 and 2 enemies, with boss flags {F,F,T}, {T} and {F,F}, give
        // maxEnemiesLength 3 and maxBossLength 1. The boss figure is the largest count within one
        // wave, not a total across waves.
        for ( int i = 0; i < hierarchyData.batteWaves.Length; i++ )
        {
            maxEnemiesLength = Mathf.Max( maxEnemiesLength, hierarchyData.batteWaves[ i ].useEnemiesId.Length );
            int currentBossLength = 0;
            foreach ( bool boss in hierarchyData.batteWaves[ i ].enemiesBossFlag )
            {
                if ( boss ){ currentBossLength++; }
            }
            maxBossLength = Mathf.Max( maxBossLength, currentBossLength );
        }

        //演出で使われることになる敵キャラクタのエフェクト
        battleStateData.enemiesDeathEffect = new HitEffectParams[ maxEnemiesLength ];
        battleStateData.enemiesLastDeadEffect = new HitEffectParams[ maxEnemiesLength ];
        battleStateData.droppingItemNormalEffect = new AlwaysEffectParams[ maxEnemiesLength ];
        battleStateData.droppingItemRareEffect = new AlwaysEffectParams[ maxEnemiesLength ];
        List<InitDataStore> hitEffectStore = new List<InitDataStore>();
        List<InitDataStore> lastDeadEffectStore = new List<InitDataStore>();
        List<InitDataStore> droppingItemNormalStore = new List<InitDataStore>();
        List<InitDataStore> droppingItemRareStore = new List<InitDataStore>();
        for ( int i = 0; i < maxEnemiesLength; i++ )
        {
            // Each loader receives its slot index i and hands it back as index in the callback.
            // Results therefore land in their own slot whatever order the loads finish in.
            hitEffectStore.Add( new InitDataStore( "EFF_COM_DEATH",  LoadHitEffect( "EFF_COM_DEATH", i, ( HitEffectParams h, int index ) =>
            {
                battleStateData.enemiesDeathEffect[ index ] = h;
            }, true ) ) );
            lastDeadEffectStore.Add( new InitDataStore( "EFF_COM_BOSSDEATH", LoadHitEffect( "EFF_COM_BOSSDEATH", i, ( HitEffectParams h, int index ) =>
            {
                battleStateData.enemiesLastDeadEffect[ index ] = h;
            }, true ) ) );
            // Normal and rare drop effects are queued once per enemy slot, one of each kind per
            // slot.
            droppingItemNormalStore.Add( new InitDataStore( "droppingItemEffectNormal", LoadAlwaysEffect( "droppingItemEffectNormal", i, ( AlwaysEffectParams a, int index ) => 
            {
                battleStateData.droppingItemNormalEffect[ index ] = a;
            }, null ) ) );
            droppingItemRareStore.Add( new InitDataStore( "droppingItemEffectRare", LoadAlwaysEffect( "droppingItemEffectRare", i, ( AlwaysEffectParams a, int index ) =>
            {
                battleStateData.droppingItemRareEffect[ index ] = a;
            }, null ) ) );
        }

        //Wave毎の敵キャラクタを読み込み、プレファブ毎の最大登場数を求めてパラメータをプレロードしておく
        Dictionary<string, int> characterParamsIdListBattleWave = new Dictionary<string, int>();
        // preloadEnemies is jagged, with one row per wave and one CharacterStateControl per enemy
        // in that wave. myIndex is the enemy's position within its own wave.
        battleStateData.preloadEnemies = new CharacterStateControl[ hierarchyData.batteWaves.Length ][];
        for ( int i = 0; i < battleStateData.preloadEnemies.Length; i++ )
        {
            battleStateData.preloadEnemies[ i ] = new CharacterStateControl[ hierarchyData.batteWaves[ i ].useEnemiesId.Length ];
            Dictionary<string, int> characterParamsIdListBattleWaveCurrent = new Dictionary<string, int>();
            for ( int j = 0; j < battleStateData.preloadEnemies[ i ].Length; j++ )
            {
                //キャラクタ内のスキルの有無をロードしておく
                EnemyStatus getStatus = GetEnemyStatus( hierarchyData.batteWaves[ i ].useEnemiesId[ j ] );
                // Enemies are built with null as the leader skill; only player units receive
                // leaderSkillStatus.
                battleStateData.preloadEnemies[ i ][ j ] = LoadCharacterStateControl( getStatus, null );
                battleStateData.preloadEnemies[ i ][ j ].myIndex = j;
                battleStateData.preloadEnemies[ i ][ j ].isEnemy = true;

                //プレロード用リストに追加する(プレファブの登場人数が多くなってしまっても、戦闘中にプレロードされて少しだけガタっとなるよりはいいか)
                string prefabId = getStatus.prefabId;
                // Counts how many times each prefab appears within the current wave only.
                if ( !characterParamsIdListBattleWaveCurrent.ContainsKey( prefabId ) )
                {
                    characterParamsIdListBattleWaveCurrent.Add( prefabId, 1 );
                }
                else
                {
                    characterParamsIdListBattleWaveCurrent[ prefabId ]++;
                }
            }
            // Merges this wave into the overall table, keeping for each prefab the largest count
            // seen in any single wave. Example: wave 1 with prefabs A, A, B and wave 2 with A, B,
            // B give A→2 and B→2, so four parameter objects are preloaded instead of six.
            foreach ( KeyValuePair<string, int> element in characterParamsIdListBattleWaveCurrent )
            {
                if ( !characterParamsIdListBattleWave.ContainsKey( element.Key ) )
                {
                    // A new key is added with this wave's count, so the comparison right after it
                    // is false for that key.
                    characterParamsIdListBattleWave.Add( element.Key, element.Value );
                }
                if ( characterParamsIdListBattleWave[ element.Key ] < element.Value )
                {
                    //登場人数が多い方を入力する
                    characterParamsIdListBattleWave[ element.Key ] = element.Value;
                }
            }
        }
        Loading();
        List<InitDataStore> enemiesIds = new List<InitDataStore>();
        // One CharacterParams load is queued per copy. For A→2 the loads use indices 0 and 1, and
        // each result is stored in preloadEnemiesParams under the prefab id and the index as a
        // string.
        foreach ( KeyValuePair<string, int> element in characterParamsIdListBattleWave )
        {
            for ( int i = 0; i < element.Value; i++ )
            {
                enemiesIds.Add( new InitDataStore( element.Key, LoadCharacterParam( element.Key, i,  ( CharacterParams c, int index, string id ) =>
                {
                    battleStateData.preloadEnemiesParams.Add( id, index.ToString(), c );
                } ) ) );
            }
        }

        // The player-side arrays all take the player count as their length, so index i in each of
        // them refers to the same unit.
        battleStateData.playerCharacters = new CharacterStateControl[ hierarchyData.usePlayerCharactersId.Length ];
        battleStateData.revivalReservedEffect = new AlwaysEffectParams[ battleStateData.playerCharacters.Length ];  //復活予約のエフェクト
        battleStateData.isRevivalReservedCharacter = new bool[ battleStateData.playerCharacters.Length ];  //復活予約されているかどうか
        battleStateData.revivalEffect = new HitEffectParams[ battleStateData.playerCharacters.Length ];  //復活エフェクト
        
        //Wave交代時にHPを回復するエフェクト
        battleStateData.waveChangeHpRevivalEffect = new HitEffectParams[ battleStateData.playerCharacters.Length ];

        // Insert effects can be needed for players or enemies, so this array covers both. With 3
        // players and a largest wave of 3 enemies it has 6 slots, while the boss insert array has
        // maxBossLength slots.
        int currentMaxCharacter = battleStateData.playerCharacters.Length + maxEnemiesLength;
        battleStateData.insertCharacterEffect = new AlwaysEffectParams[ currentMaxCharacter ];
        battleStateData.insertBossCharacterEffect = new AlwaysEffectParams[ maxBossLength ];
        List<InitDataStore> CharacterIds = new List<InitDataStore>();
        List<InitDataStore> revivalEffects = new List<InitDataStore>();
        List<InitDataStore> insertCharacter = new List<InitDataStore>();
        List<InitDataStore> insertBossCharacter = new List<InitDataStore>();
        for ( int i = 0; i < battleStateData.playerCharacters.Length; i++ )
        {
            //キャラクタ内のスキルの有無をロードしておく
            PlayerStatus getStatus = GetPlayerStatus( hierarchyData.usePlayerCharactersId[ i ] );
            // Every player state is built with the same leader skill status, taken from the
            // leader, not from the unit itself.
            battleStateData.playerCharacters[ i ] = LoadCharacterStateControl( getStatus, leaderSkillStatus );
            // The callback links both ways by the index passed in: the state gets its
            // CharacterParams, and the params get a back reference to that state.
            CharacterIds.Add( new InitDataStore( getStatus.prefabId, LoadCharacterParam( getStatus.prefabId, i,  ( CharacterParams c, int index, string id ) =>
            {
                battleStateData.playerCharacters[ index ].CharacterParams = c;
                // 更新時に使われる
                c.characterStateControl = battleStateData.playerCharacters[ index ];
            } ) ) );
            revivalEffects.Add( new InitDataStore( "revivalReservationEffect", LoadAlwaysEffect( "revivalReservationEffect", i, ( AlwaysEffectParams a, int id ) =>
            {
                battleStateData.revivalReservedEffect[ id ] = a;
            }, null ) ) );
            battleStateData.playerCharacters[ i ].myIndex = i;
            battleStateData.playerCharacters[ i ].isEnemy = false;

            // A player that has its own leader skill also gets that status stored on its state,
            // separately from the shared value passed when the state was built.
            if ( getStatus.isHavingLeaderSkill ){
                battleStateData.playerCharacters[ i ].leaderSkillStatus = GetLeaderSkillStatus( getStatus.leaderSkillId );
            }
            // InitializeAp runs at creation, before the leader is chosen and before any parameter
            // load has finished.
            battleStateData.playerCharacters[ i ].InitializeAp();
            battleStateData.isRevivalReservedCharacter[ i ] = false;
        }
        // The leader is marked and LeaderInitialize is called only after every player state
        // exists.
        battleStateData.leaderCharacter = battleStateData.playerCharacters[ hierarchyData.leaderCharacter ];
        battleStateData.leaderCharacter.isLeader = true;
        battleStateData.leaderCharacter.LeaderInitialize();
        Loading();
        // The insert effect loads are queued here but waited on in the enemy phase. The boss
        // insert loads queued next are waited on in the player phase.
        for ( int i = 0; i < battleStateData.insertCharacterEffect.Length; i++ )
        {
            insertCharacter.Add( new InitDataStore( "insertCharacterEffect", LoadAlwaysEffect( "insertCharacterEffect", i, ( AlwaysEffectParams res, int index ) =>
            {
                battleStateData.insertCharacterEffect[ index ] = res;
            }, null ) ) );

        }
        for ( int i = 0; i < battleStateData.insertBossCharacterEffect.Length; i++ )
        {
            insertBossCharacter.Add( new InitDataStore( "insertBossCharacterEffect", LoadAlwaysEffect( "insertBossCharacterEffect", i, ( AlwaysEffectParams res, int index ) =>
            {
                battleStateData.insertBossCharacterEffect[ index ] = res;
            }, null ) ) );
        }

        //HPが0になったプレイヤーキャラクタのステータスのエフェクトはここである程度引数を入れなければならないので、
        //ここからロードしておく
        List<InitDataStore> playersDeadEffectStore = new List<InitDataStore>();
        List<InitDataStore> playersRevivalEffectStore = new List<InitDataStore>();
        List<InitDataStore> waveHpRevivalEffectStore = new List<InitDataStore>();
        // The death-effect callback appends to playersDeadEffectTemp and ignores index, so the
        // list is in completion order. Later, the i-th player receives the i-th effect to finish.
        List<HitEffectParams> playersDeadEffectTemp = new List<HitEffectParams>();
        for ( int i = 0; i < battleStateData.playerCharacters.Length; i++ )
        {
            playersDeadEffectStore.Add( new InitDataStore( "EFF_COM_DEATH", LoadHitEffect( "EFF_COM_DEATH", i, ( HitEffectParams h, int index ) =>
            {
                playersDeadEffectTemp.Add( h );
            }, true ) ) );
            // Revival and wave-change healing both load EFF_COM_L_HEAL, one of each per player,
            // into separate arrays.
            playersRevivalEffectStore.Add( new InitDataStore( "EFF_COM_L_HEAL", LoadHitEffect( "EFF_COM_L_HEAL", i,  ( HitEffectParams h, int index ) =>
            {
                battleStateData.revivalEffect[ index ] = h;
            }, true ) ) );
            waveHpRevivalEffectStore.Add( new InitDataStore( "EFF_COM_L_HEAL", LoadHitEffect( "EFF_COM_L_HEAL", i, ( HitEffectParams h, int index ) =>
            {
                battleStateData.waveChangeHpRevivalEffect[ index ] = h;
            }, true ) ) );
        }

        //ラウンド開始時のHP回復フラグの初期化
        battleStateData.isRoundStartHpRevival = new bool[ battleStateData.playerCharacters.Length ];

        //ラウンド開始時にAPを回復するエフェクト
        List<InitDataStore> roundChangeApRevivalEffectStore = new List<InitDataStore>();
        // AP recovery covers the players plus the enemy slots, the same total as
        // currentMaxCharacter. For example, 3 players and 3 enemy slots give 6 EFF_COM_APUP loads.
        int totalLength = battleStateData.playerCharacters.Length + maxEnemiesLength;
        battleStateData.roundChangeApRevivalEffect = new HitEffectParams[ totalLength ];

        //ラウンド開始時のAP回復フラグの初期化
        battleStateData.isRoundStartApRevival = new bool[ totalLength ];
        for ( int i = 0; i < totalLength; i++ )
        {
            roundChangeApRevivalEffectStore.Add( new InitDataStore( "EFF_COM_APUP", LoadHitEffect( "EFF_COM_APUP", i, ( HitEffectParams h, int index ) =>
            {
                battleStateData.roundChangeApRevivalEffect[ index ] = h;
            }, true ) ) );
        }

        //プレイヤーキャラクタのロード
        BattleDebug.Log( "プレイヤーキャラクタ / 関連エフェクトのロード: 開始" );
        // This phase waits on only part of what has been queued; enemy params, drop effects, enemy
        // death effects, insert effects and AP effects are checked in the next phase. Unlike the
        // first wait loop, these loops do not step the routines; they only poll
        // IsRunningCoroutine.
        isCompleted = false;
        while ( !isCompleted )
        {
            int count1 = 0;
            int count2 = 0;
            int count3 = 0;
            int count4 = 0;
            int count5 = 0;
            int count6 = 0;
            int count7 = 0;
            foreach ( InitDataStore r in revivalEffects )
            {
                // As in the first loop, an entry is skipped and left uncounted whenever
                // IfFullMemoryCallGC returns true, which delays completion by a frame.
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( r.IsRunningCoroutine() ){ continue; }
                count1++;
            }
            foreach ( InitDataStore r in CharacterIds )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( r.IsRunningCoroutine() ){ continue; }
                count2++;
            }
            foreach ( InitDataStore r in lastDeadEffectStore )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( r.IsRunningCoroutine() ){ continue; }
                count3++;
            }
            foreach ( InitDataStore r in playersDeadEffectStore )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( r.IsRunningCoroutine() ){ continue; }
                count4++;
            }
            foreach ( InitDataStore r in playersRevivalEffectStore )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( r.IsRunningCoroutine() ){ continue; }
                count5++;
            }
            foreach ( InitDataStore r in insertBossCharacter )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( r.IsRunningCoroutine() ){ continue; }
                count6++;
            }
            foreach ( InitDataStore r in waveHpRevivalEffectStore )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( r.IsRunningCoroutine() ){ continue; }
                count7++;
            }
            // Some counts are compared with their list's Count, others with the lengths used to
            // build those lists (maxEnemiesLength, player count, maxBossLength). The boss insert
            // and wave-heal counts must match exactly rather than reach at least.
            if ( count1 >= revivalEffects.Count && count2 >= CharacterIds.Count && count3 >= maxEnemiesLength && count4 >= battleStateData.playerCharacters.Length && count5 >= battleStateData.playerCharacters.Length && count6 == maxBossLength && count7 == battleStateData.playerCharacters.Length )
            {
                isCompleted = true;
            }
            else
            {
                yield return null;
            }
        }
        // Called once more after the wait, with its result ignored.
        IfFullMemoryCallGC();
        BattleDebug.Log( "プレイヤーキャラクタ / 関連エフェクトのロード: 完了" );
        // Gauge step for the finished player phase.
        Loading();

        //敵キャラクタのロード
        BattleDebug.Log( "敵キャラクタ / 関連エフェクトのロード: 開始" );
        isCompleted = false;
        while ( !isCompleted )
        {
            int count1 = 0;
            int count2 = 0;
            int count3 = 0;
            int count4 = 0;
            int count5 = 0;
            int count6 = 0;
            foreach ( InitDataStore r in enemiesIds )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( r.IsRunningCoroutine() ){ continue; }
                count1++;
            }
            foreach ( InitDataStore r in droppingItemNormalStore )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( r.IsRunningCoroutine() ){ continue; }
                count2++;
            }
            foreach ( InitDataStore r in droppingItemRareStore )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( r.IsRunningCoroutine() ){ continue; }
                count3++;
            }
            foreach ( InitDataStore r in hitEffectStore )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( r.IsRunningCoroutine() ){ continue; }
                count4++;
            }
            foreach ( InitDataStore r in insertCharacter )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( r.IsRunningCoroutine() ){ continue; }
                count5++;
            }
            foreach ( InitDataStore r in roundChangeApRevivalEffectStore )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( r.IsRunningCoroutine() ){ continue; }
                count6++;
            }
            if ( count1 >= enemiesIds.Count && count2 >= maxEnemiesLength && count3 >= maxEnemiesLength && count4 >= maxEnemiesLength && count5 == currentMaxCharacter && count6 == totalLength )
            {
                isCompleted = true;
            }
            else
            {
                yield return null;
            }
        }
        // hitEffectStore is emptied here and reused below for the skill hit effects. The enemy
        // death effects already loaded stay reachable through battleStateData, where their
        // callbacks stored them.
        hitEffectStore.Clear();
        IfFullMemoryCallGC();
        for ( int i = 0; i < battleStateData.playerCharacters.Length; i++ )
        {
            //ロードしてあるProgress非同期フェーズでリーダースキルなどを反映させなければならない場合にそなえる
            if ( battleStateData.playerCharacters[ i ].CharacterParams != null )
            {
                // Re-binds each player's params to its state, then replaces any dead effect with
                // the entry at the same index in playersDeadEffectTemp. This relies on that list
                // holding at least as many entries as there are players.
                battleStateData.playerCharacters[ i ].CharacterParams.characterStateControl = battleStateData.playerCharacters[ i ];
                battleStateData.playerCharacters[ i ].CharacterParams.ClearDeadEffect();
                battleStateData.playerCharacters[ i ].CharacterParams.AddDeadEffect( playersDeadEffectTemp[ i ] );
            }
        }
        Loading();
        BattleDebug.Log( "敵キャラクタ / 関連エフェクトのロード: 完了" );

        //戦闘中に使われる可能性が持たれている、内部で使われるエフェクトを読みこんでおく
        //UpdateデータでCameraMotionでコールされるエフェクトは、CameraMotionのロード完了を待つ
        List<string> skillList = new List<string>();

        // publicAttackSkillId always comes first. Player and enemy skills are then appended
        // without duplicates, so each id appears in skillList exactly once.
        skillList.Add( publicAttackSkillId );
        for ( int i = 0; i < battleStateData.playerCharacters.Length; i++ )
        {
            for ( int j = 0; j < battleStateData.playerCharacters[ i ].GetSkillLength(); j++ )
            {
                if ( !skillList.Contains( battleStateData.playerCharacters[ i ].skillIds[ j ] ) )
                {
                    skillList.Add( battleStateData.playerCharacters[ i ].skillIds[ j ] );
                }
            }
        }
        for ( int i = 0; i < battleStateData.preloadEnemies.Length; i++ )
        {
            for ( int j = 0; j < battleStateData.preloadEnemies[ i ].Length; j++ )
            {
                for ( int k = 0; k < battleStateData.preloadEnemies[ i ][ j ].GetSkillLength(); k++ )
                {
                    if ( !skillList.Contains( battleStateData.preloadEnemies[ i ][ j ].skillIds[ k ] ) )
                    {
                        skillList.Add( battleStateData.preloadEnemies[ i ][ j ].skillIds[ k ] );
                    }
                }
            }
        }
        // These lists collect, without duplicates, the invocation effect ids, passive effect ids
        // and SE ids needed across all collected skills. skillStatusTemp keeps the SkillStatus
        // objects in skillList order.
        List<string> skillInvocation = new List<string>();
        List<string> skillPassive = new List<string>();
        List<SkillStatus> skillStatusTemp = new List<SkillStatus>();
        List<string> skillSe = new List<string>();
        for ( int i = 0; i < skillList.Count; i++ )
        {
            //アクションスキルかインヘリットスキルかでロードするエフェクトを使い分ける
            SkillStatus skillStatus = GetSkillStatus( skillList[ i ] );
            skillStatusTemp.Add( skillStatus );
            string invocationId = "none";
            string passiveId = "none";
            switch ( skillStatus.skillType )
            {
            case SkillType.Deathblow:
                invocationId = skillStatus.prefabId;
                passiveId = "none";
                break;
            case SkillType.InheritanceTechnique:
                invocationId = "EFF_COM_SKILL";
                passiveId = skillStatus.prefabId;
                break;
            }
            // Each skill id reaches Add only once, because skillList holds no duplicates.
            battleStateData.skillStatus.Add( skillList[ i ], skillStatus );

            //キャラクタが持つスキルの演出のエフェクトは被りがあるので、演出に個人差がでたくないので、被りを消す処理
            if ( !skillInvocation.Contains( invocationId ) ){
                skillInvocation.Add( invocationId );
            }

            //パッシブに使われるエフェクトのロード
            if ( !skillPassive.Contains( passiveId ) ){
                skillPassive.Add( passiveId );
            }

            //スキルのSEのロード
            if ( !skillSe.Contains( skillStatus.seId ) && !skillStatus.seId.Equals( string.Empty ) )
            {
                skillSe.Add( skillStatus.seId );
            }
        }

        //スキルの効果がどんなものになっているか調べる
        bool skillUseDrain = false;
        bool skillPowerCharge = false;
        bool skillProtect = false;
        bool skillDestruct = false;
        bool skillPoison = false;
        bool skillHitSimple = false;  //単体攻撃スキルがあるか
        bool skillHitAll = false;
        bool skillCounter = false;
        bool skillReflection = false;
        bool skillDamage = false;
        bool skillAttackUp = false;
        bool skillAttackDown = false;
        bool skillDefenceUp = false;
        bool skillDefenceDown = false;
        bool skillSAttackUp = false;
        bool skillSDefenceUp = false;
        bool skillSAttackDown = false;
        bool skillSDefenceDown = false;
        bool skillConfusion = false;
        bool skillCorrectionDown = false;
        bool skillCorrectionUp = false;
        bool skillHateUp = false;
        bool skillHateDown = false;
        bool skillHitRateUp = false;
        bool skillHitRateDown = false;
        bool skillHpRevival = false;
        bool skillInstantDeath = false;
        bool skillParalysis = false;
        bool skillStun = false;
        bool skillsufferStatusClear = false;
        bool skillSpeedDown = false;
        bool skillSpeedUp = false;
        bool skillSleep = false;
        bool skillSkillLock = false;
        bool skillSatisfactionDown = false;
        bool skillSatisfactionUp = false;
        // A single pass over every affect effect of every collected skill sets each flag the first
        // time its type is seen. These flags decide which camera motions and hit effects are
        // queued below.
        foreach ( SkillStatus s in skillStatusTemp )
        {
            foreach ( AffectEffectProperty a in s.affectEffect )
            {
                // Simple and All are tested on effectNumbers, so one entry can set a target flag
                // and a type flag at the same time.
                if ( !skillHitSimple && a.effectNumbers == EffectNumbers.Simple )
                {
                    skillHitSimple = true;
                }
                if ( !skillHitAll && a.effectNumbers == EffectNumbers.All )
                {
                    skillHitAll = true;
                }
                if ( !skillDamage && a.type == AffectEffect.Damage )
                {
                    skillDamage = true;
                }
                if ( !skillAttackUp && a.type == AffectEffect.AttackUp )
                {
                    skillAttackUp = true;
                }
                if ( !skillAttackDown && a.type == AffectEffect.AttackDown )
                {
                    skillAttackDown = true;
                }
                if ( !skillSAttackUp && a.type == AffectEffect.SpAttackUp )
                {
                    skillSAttackUp = true;
                }
                if ( !skillSAttackDown && a.type == AffectEffect.SpAttackDown )
                {
                    skillSAttackDown = true;
                }
                if ( !skillDefenceUp && a.type == AffectEffect.DefenceUp )
                {
                    skillDefenceUp = true;
                }
                if ( !skillDefenceDown && a.type == AffectEffect.DefenceDown )
                {
                    skillDefenceDown = true;
                }
                if ( !skillSDefenceUp && a.type == AffectEffect.SpDefenceUp )
                {
                    skillSDefenceUp = true;
                }
                if ( !skillSDefenceDown && a.type == AffectEffect.SpDefenceDown )
                {
                    skillSDefenceDown = true;
                }
                // Drain is flagged only once a Damage entry has been seen. The Damage check runs
                // earlier in the same pass, so an entry that is both Damage and useDrain sets both
                // flags. A useDrain entry met before any Damage entry does not set the drain flag.
                if ( skillDamage && !skillUseDrain && a.useDrain )
                {
                    skillUseDrain = true;
                }
                if ( !skillPowerCharge && a.type == AffectEffect.PowerCharge )
                {
                    skillPowerCharge = true;
                }
                if ( !skillProtect && a.type == AffectEffect.Protect )
                {
                    skillProtect = true;
                }
                if ( !skillDestruct && a.type == AffectEffect.Destruct )
                {
                    skillDestruct = true;
                }
                if ( !skillPoison && a.type == AffectEffect.Poison )
                {
                    skillPoison = true;
                }
                if ( !skillCounter && a.type == AffectEffect.Counter )
                {
                    skillCounter = true;
                }
                if ( !skillReflection && a.type == AffectEffect.Reflection )
                {
                    skillReflection = true;
                }
                if ( !skillConfusion && a.type == AffectEffect.Confusion )
                {
                    skillConfusion = true;
                }
                if ( !skillCorrectionUp && a.type == AffectEffect.CorrectionUpReset )
                {
                    skillCorrectionUp = true;
                }
                if ( !skillCorrectionDown && a.type == AffectEffect.CorrectionDownReset )
                {
                    skillCorrectionDown = true;
                }
                if ( !skillHateUp && a.type == AffectEffect.HateUp )
                {
                    skillHateUp = true;
                }
                if ( !skillHateDown && a.type == AffectEffect.HateDown )
                {
                    skillHateDown = true;
                }
                if ( !skillHitRateUp && a.type == AffectEffect.HitRateUp )
                {
                    skillHitRateUp = true;
                }
                if ( !skillHitRateDown && a.type == AffectEffect.HitRateDown )
                {
                    skillHitRateDown = true;
                }
                if ( !skillHpRevival && a.type == AffectEffect.HpRevival )
                {
                    skillHpRevival = true;
                }
                if ( !skillInstantDeath && a.type == AffectEffect.InstantDeath )
                {
                    skillInstantDeath = true;
                }
                if ( !skillParalysis && a.type == AffectEffect.Paralysis )
                {
                    skillParalysis = true;
                }
                if ( !skillStun && a.type == AffectEffect.Stun )
                {
                    skillStun = true;
                }
                if ( !skillsufferStatusClear && a.type == AffectEffect.SufferStatusClear )
                {
                    skillsufferStatusClear = true;
                }
                if ( !skillSpeedDown && a.type == AffectEffect.SpeedDown )
                {
                    skillSpeedDown = true;
                }
                if ( !skillSpeedUp && a.type == AffectEffect.SpeedUp )
                {
                    skillSpeedUp = true;
                }
                if ( !skillSleep && a.type == AffectEffect.Sleep )
                {
                    skillSleep = true;
                }
                if ( !skillSkillLock && a.type == AffectEffect.SkillLock )
                {
                    skillSkillLock = true;
                }
                if ( !skillSatisfactionDown && a.type == AffectEffect.SatisfactionRateDown )
                {
                    skillSatisfactionDown = true;
                }
                if ( !skillSatisfactionUp && a.type == AffectEffect.SatisfactionRateUp )
                {
                    skillSatisfactionUp = true;
                }
            }
        }

        // 戦闘中に発生する、スキルを使用する際のカメラモーションを読み込んでおく
        List<InitDataStore> cameraMotions = new List<InitDataStore>();
        // The fixed camera motions are queued for every battle. Several share an id such as
        // 0002_command, skillA or skillF, and each result goes into its own battleStateData field
        // through its callback.
        cameraMotions.Add( new InitDataStore( "0002_roundStart", LoadCameraMotion( "0002_roundStart", ( CameraParams result, string id ) =>
        {
            battleStateData.battleStartCameraMotion = result;
        } ) ) );
        cameraMotions.Add( new InitDataStore( "skillA", LoadCameraMotion( "skillA", ( CameraParams result, string id ) =>
        {
            battleStateData.battleStartPlayerInsertCameraMotion = result;
        } ) ) );
        cameraMotions.Add( new InitDataStore( "skillA", LoadCameraMotion( "skillA", ( CameraParams result, string id ) =>
        {
            battleStateData.battleStartEnemyInsertCameraMotion = result;
        } ) ) );
        cameraMotions.Add( new InitDataStore( "0001_bossStart", LoadCameraMotion( "0001_bossStart", ( CameraParams result, string id ) =>
        {
            battleStateData.bossBattleStartCameraMotion = result;
        } ) ) );
        cameraMotions.Add( new InitDataStore( "0002_command", LoadCameraMotion( "0002_command", ( CameraParams result, string id ) =>
        {
            battleStateData.battleFailedCameraMotion = result;
        } ) ) );
        cameraMotions.Add( new InitDataStore( "skillF", LoadCameraMotion( "skillF", ( CameraParams result, string id ) =>
        {
            battleStateData.playerWinnerCameraMotion = result;
        } ) ) );
        cameraMotions.Add( new InitDataStore( "0002_command", LoadCameraMotion( "0002_command", ( CameraParams result, string id ) =>
        {
            battleStateData.roundStartCameraMotion = result;
        } ) ) );
        cameraMotions.Add( new InitDataStore( "0002_command", LoadCameraMotion( "0002_command", ( CameraParams result, string id ) =>
        {
            battleStateData.enemyTurnCameraMotion = result;
        } ) ) );
        cameraMotions.Add( new InitDataStore( "0002_command", LoadCameraMotion( "0002_command", ( CameraParams result, string id ) =>
        {
            battleStateData.nextWaveCameraMotion = result;
        } ) ) );
        cameraMotions.Add( new InitDataStore( "0002_command", LoadCameraMotion( "0002_command", ( CameraParams result, string id ) =>
        {
            battleStateData.commandSelectCameraMotion = result;
        } ) ) );
        cameraMotions.Add( new InitDataStore( "0002_command_ally", LoadCameraMotion( "0002_command_ally", ( CameraParams result, string id ) =>
        {
            battleStateData.commandSelectPlayerCameraMotion = result;
        } ) ) );
        // Conditional motions are queued only when some collected skill carries the matching
        // effect.
        if ( skillPoison )
        {
            cameraMotions.Add( new InitDataStore( "0002_command", LoadCameraMotion( "0002_command", ( CameraParams result, string id ) =>
            {
                battleStateData.poisonHitCameraMotion = result;
            } ) ) );
        }
        cameraMotions.Add( new InitDataStore( "0006_behIncap", LoadCameraMotion( "0006_behIncap", ( CameraParams result, string id ) =>
        {
            battleStateData.behavioralIncapacitationCameraMotion = result;
        } ) ) );
        cameraMotions.Add( new InitDataStore( "skillF", LoadCameraMotion( "skillF", ( CameraParams result, string id ) =>
        {
            battleStateData.revivalCharacterSimpleCameraMotion = result;
        } ) ) );
        cameraMotions.Add( new InitDataStore( "skillA", LoadCameraMotion( "skillA", ( CameraParams result, string id ) =>
        {
            battleStateData.revivalCharacterAllCameraMotion = result;
        } ) ) );
        cameraMotions.Add( new InitDataStore( "0002_command", LoadCameraMotion( "0002_command", ( CameraParams result, string id ) =>
        {
            battleStateData.continueCameraMotion = result;
        } ) ) );
        cameraMotions.Add( new InitDataStore( "0007_commandCharaView", LoadCameraMotion( "0007_commandCharaView", ( CameraParams result, string id ) =>
        {
            battleStateData.commandSelectCharacterViewCameraMotion = result;
        } ) ) );
        if ( skillPowerCharge )
        {
            cameraMotions.Add( new InitDataStore( "skillF", LoadCameraMotion( "skillF", ( CameraParams result, string id ) =>
            {
                battleStateData.attackerPowerChargeCameraMotion = result;
            } ) ) );
        }
        // A single motion serves both counter and reflection.
        if ( skillCounter || skillReflection )
        {
            cameraMotions.Add( new InitDataStore( "skillF", LoadCameraMotion( "skillF", ( CameraParams result, string id ) =>
            {
                battleStateData.targetCounterReflectionCameraMotion = result;
            } ) ) );
        }
        cameraMotions.Add( new InitDataStore( "skillF", LoadCameraMotion( "skillF", ( CameraParams result, string id ) =>
        {
            battleStateData.skillAttackDefaultCameraMotion = result;
        } ) ) );
        if ( skillHitSimple )
        {
            cameraMotions.Add( new InitDataStore( "skillF", LoadCameraMotion( "skillF", ( CameraParams result, string id ) =>
            {
                battleStateData.skillHitSimpleCameraMotion = result;
            } ) ) );
        }
        if ( skillHitAll )
        {
            cameraMotions.Add( new InitDataStore( "skillA", LoadCameraMotion( "skillA", ( CameraParams result, string id ) =>
            {
                battleStateData.skillHitAllCameraMotion = result;
            } ) ) );
        }
        if ( skillProtect )
        {
            cameraMotions.Add( new InitDataStore( "skillA", LoadCameraMotion( "skillA", ( CameraParams result, string id ) =>
            {
                battleStateData.targetProtectCameraMotion = result;
            } ) ) );
        }
        if ( skillDestruct )
        {
            cameraMotions.Add( new InitDataStore( "skillF", LoadCameraMotion( "skillF", ( CameraParams result, string id ) =>
            {
                battleStateData.attackerDestructCameraMotion = result;
            } ) ) );
        }
        if ( skillUseDrain )
        {
            cameraMotions.Add( new InitDataStore( "skillF", LoadCameraMotion( "skillF", ( CameraParams result, string id ) =>
            {
                battleStateData.attackerDrainCameraMotion = result;
            } ) ) );
        }

        //同じIDのカメラモーションは同時に読み込まないよう、最初に読み込むものと後で読み込むものに分ける
        List<string> fastLoadCameraMotionIds = new List<string>();
        // Example: ids 0002_roundStart, skillA, skillA, 0001_bossStart put the first skillA in the
        // fast batch and the second in the second batch. Every repeat of an id, however many there
        // are, goes to the second batch.
        List<InitDataStore> fastLoadCameraMotions = new List<InitDataStore>();
        List<InitDataStore> secondLoadCameraMotions = new List<InitDataStore>();
        foreach ( InitDataStore c in cameraMotions ){
            if ( !fastLoadCameraMotionIds.Contains( c.key ) ){
                fastLoadCameraMotions.Add( c );
                fastLoadCameraMotionIds.Add( c.key );
            } else {
                secondLoadCameraMotions.Add( c );
            }
        }
        BattleDebug.Log( "スキルカメラ演出のロード: 開始" );
        bool isCompletedFast = false;
        bool isCompletedSecond = false;
        // The fast batch is polled first. The second batch is polled only once the fast one is
        // done, possibly in the same pass, and any pass that finds either batch unfinished yields
        // a frame. The second batch's loop has no memory check.
        while( !isCompletedFast || !isCompletedSecond )
        {
            int count = 0;
            if ( !isCompletedFast )
            {
                for ( int i = 0; i < fastLoadCameraMotions.Count; i++ )
                {
                    if ( IfFullMemoryCallGC() ){ continue; }
                    if ( fastLoadCameraMotions[ i ].IsRunningCoroutine() ){ continue; }
                    count++;
                }
                if ( count < fastLoadCameraMotions.Count )
                {
                    yield return null;
                }
                else
                {
                    isCompletedFast = true;
                }
            }
            if ( isCompletedFast && !isCompletedSecond )
            {
                count = 0;
                for ( int i = 0; i < secondLoadCameraMotions.Count; i++ )
                {
                    if ( secondLoadCameraMotions[ i ].IsRunningCoroutine() ){ continue; }
                    count++;
                }
                if ( count < secondLoadCameraMotions.Count )
                {
                    yield return null;
                }
                else
                {
                    isCompletedSecond = true;
                }
            }
        }
        // Gauge step for the finished fixed camera motions.
        Loading();
        BattleDebug.Log( "スキルカメラ演出のロード: 完了" );

        //スキル演出で使われているカメラモーション用データを読みこむ
        List<string> cameraMotionList = new List<string>();
        List<InitDataStore> invocationEffectStore = new List<InitDataStore>();
        // Temporary stores keyed by id: callbacks add each loaded effect under its id, and
        // GetObject reads it back by the same id when the skills are wired below.
        UnityObjectPooler<InvocationEffectParams> invocationEffectParamsTemp = new UnityObjectPooler<InvocationEffectParams>();
        for ( int i = 0; i < skillInvocation.Count; i++ )
        {
            invocationEffectStore.Add( new InitDataStore( skillInvocation[ i ], LoadInvocationEffect( cameraMotionList, skillInvocation[ i ], ( InvocationEffectParams p, string id ) =>
            {
                invocationEffectParamsTemp.Add( id, p );
            } ) ) );
        }
        List<InitDataStore> passiveEffectStore = new List<InitDataStore>();
        UnityObjectPooler<PassiveEffectParams[]> passiveEffectParamsTemp = new UnityObjectPooler<PassiveEffectParams[]>();
        for ( int i = 0; i < skillPassive.Count; i++ )
        {
            passiveEffectStore.Add( new InitDataStore( skillPassive[ i ], LoadPassiveEffect( skillPassive[ i ], ( PassiveEffectParams[] p, string id ) =>
            {
                passiveEffectParamsTemp.Add( id, p );
            } ) ) );
        }
        BattleDebug.Log( "スキルエフェクト演出のロード: 開始" );
        isCompleted = false;
        while ( !isCompleted )
        {
            int count1 = 0;
            int count2 = 0;
            foreach ( InitDataStore s in invocationEffectStore )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( s.IsRunningCoroutine() ){ continue; }
                count1++;
            }
            foreach ( InitDataStore s in passiveEffectStore )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( s.IsRunningCoroutine() ){ continue; }
                count2++;
            }
            // Both effect lists are waited on together; an empty list passes at once.
            if ( count1 >= invocationEffectStore.Count && count2 >= passiveEffectStore.Count )
            {
                isCompleted = true;
            }
            else
            {
                yield return null;
            }
        }
        IfFullMemoryCallGC();
        Loading();
        BattleDebug.Log( "スキルエフェクト演出のロード: 完了" );

        //データに追加していく
        for ( int i = 0; i < skillStatusTemp.Count; i++ )
        {
            // Repeats the type switch from the collection pass to rebuild each skill's ids, so the
            // two switches must stay in step or lookups will use ids that were never loaded.
            string invocationId = "none";
            string passiveId = "none";
            switch ( skillStatusTemp[ i ].skillType )
            {
            case SkillType.Deathblow:
                invocationId = skillStatusTemp[ i ].prefabId;
                passiveId = "none";
                break;
            case SkillType.InheritanceTechnique:
                invocationId = "EFF_COM_SKILL";
                passiveId = skillStatusTemp[ i ].prefabId;
                break;
            }
            // Skills that share an invocation or passive id receive the same stored params object.
            skillStatusTemp[ i ].invocationEffectParams = invocationEffectParamsTemp.GetObject( invocationId );
            skillStatusTemp[ i ].passiveEffectParams = passiveEffectParamsTemp.GetObject( passiveId );
        }
        
        for ( int i = 0; i < battleStateData.playerCharacters.Length; i++ )
        {
            for ( int j = 0; j < battleStateData.playerCharacters[ i ].skillIds.Length; j++ )
            {
                // Each character's skillStatus slot is filled by id from the shared
                // battleStateData.skillStatus, so characters with the same skill share one
                // SkillStatus object.
                battleStateData.playerCharacters[ i ].skillStatus[ j ] = battleStateData.skillStatus.GetObject( battleStateData.playerCharacters[ i ].skillIds[ j ] );
            }
        }
        for ( int i = 0; i < battleStateData.preloadEnemies.Length; i++ )
        {
            for ( int j = 0; j < battleStateData.preloadEnemies[ i ].Length; j++ )
            {
                for ( int k = 0; k < battleStateData.preloadEnemies[ i ][ j ].GetSkillLength(); k++ )
                {
                    battleStateData.preloadEnemies[ i ][ j ].skillStatus[ k ] = battleStateData.skillStatus.GetObject( battleStateData.preloadEnemies[ i ][ j ].skillIds[ k ] );
                }
            }
        }
        // cameraMotions is reused. The fixed motions already loaded are dropped from the list and
        // replaced by one load per skill camera id, whose results go into skillManualCameraMotion
        // under that id.
        cameraMotions.Clear();
        for ( int i = 0; i < cameraMotionList.Count; i++ )
        {
            cameraMotions.Add( new InitDataStore( cameraMotionList[ i ], LoadCameraMotion( cameraMotionList[ i ], ( CameraParams result, string id ) =>
            {
                battleStateData.skillManualCameraMotion.Add( id, result );
            } ) ) );
        }
        //カメラモーションデータのロード
        fastLoadCameraMotionIds.Clear();
        fastLoadCameraMotions.Clear();
        secondLoadCameraMotions.Clear();
        foreach ( InitDataStore c in cameraMotions ){
            if ( !fastLoadCameraMotionIds.Contains( c.key ) ){
                fastLoadCameraMotions.Add( c );
                fastLoadCameraMotionIds.Add( c.key );
            } else {
                secondLoadCameraMotions.Add( c );
            }
        }

        //スキルエフェクトを読み込めるところまで読み込んでおく
        Loading();
        // hitEffectObject is emptied before the LoadHitEffects calls below, and again after all
        // loading has finished.
        hitEffectObject.Clear();
        
        //ダメージ
        if ( skillDamage )
        {
            // Damage queues four variants chosen by strength: None uses NORMAL, Strong and Invalid
            // both use WEAK, and Weak uses CRITICAL.
            hitEffectStore.Add( new InitDataStore( "EFF_COM_HIT_NORMAL", LoadHitEffects( "EFF_COM_HIT_NORMAL", AffectEffect.Damage, Strength.None, false ) ) );
            hitEffectStore.Add( new InitDataStore( "EFF_COM_HIT_WEAK", LoadHitEffects( "EFF_COM_HIT_WEAK", AffectEffect.Damage, Strength.Strong, false ) ) );
            hitEffectStore.Add( new InitDataStore( "EFF_COM_HIT_CRITICAL", LoadHitEffects( "EFF_COM_HIT_CRITICAL", AffectEffect.Damage, Strength.Weak, false ) ) );
            hitEffectStore.Add( new InitDataStore( "EFF_COM_HIT_WEAK", LoadHitEffects( "EFF_COM_HIT_WEAK", AffectEffect.Damage, Strength.Invalid, false ) ) );
        }
        if ( skillAttackDown )
        {
            // Each remaining flag queues one entry, many of them sharing EFF_COM_UP or
            // EFF_COM_DOWN. Only poison passes true as the last argument.
            hitEffectStore.Add( new InitDataStore( "EFF_COM_DOWN", LoadHitEffects( "EFF_COM_DOWN", AffectEffect.AttackDown, false ) ) );
        }
        if ( skillAttackUp )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_UP", LoadHitEffects( "EFF_COM_UP", AffectEffect.AttackUp, false ) ) );
        }
        if ( skillConfusion )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_CONFUSIONATTACK", LoadHitEffects( "EFF_COM_CONFUSIONATTACK", AffectEffect.Confusion, false ) ) );
        }
        if ( skillCorrectionDown )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_UP", LoadHitEffects( "EFF_COM_UP", AffectEffect.CorrectionDownReset, false ) ) );
        }
        if ( skillCorrectionUp )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_DOWN", LoadHitEffects( "EFF_COM_DOWN", AffectEffect.CorrectionUpReset, false ) ) );
        }
        if ( skillCounter )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_COUNTER_P", LoadHitEffects( "EFF_COM_COUNTER_P", AffectEffect.Counter, false ) ) );
        }
        if ( skillDestruct )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_DEATH", LoadHitEffects( "EFF_COM_DEATH", AffectEffect.Destruct, false ) ) );
        }
        if ( skillDefenceDown )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_DOWN", LoadHitEffects( "EFF_COM_DOWN", AffectEffect.DefenceDown, false ) ) );
        }
        if ( skillDefenceUp )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_UP", LoadHitEffects( "EFF_COM_UP", AffectEffect.DefenceUp, false ) ) );
        }
        if ( skillHateDown )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_UP", LoadHitEffects( "EFF_COM_UP", AffectEffect.HateDown, false ) ) );
        }
        if ( skillHateUp )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_DOWN", LoadHitEffects( "EFF_COM_DOWN", AffectEffect.HateUp, false ) ) );
        }
        if ( skillHitRateDown )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_DOWN", LoadHitEffects( "EFF_COM_DOWN", AffectEffect.HitRateDown, false ) ) );
        }
        if ( skillHitRateUp )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_UP", LoadHitEffects( "EFF_COM_UP", AffectEffect.HitRateUp, false ) ) );
        }
        if ( skillHpRevival )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_M_HEAL", LoadHitEffects( "EFF_COM_M_HEAL", AffectEffect.HpRevival, false ) ) );
        }
        if ( skillInstantDeath )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_DEATHATTACK", LoadHitEffects( "EFF_COM_DEATHATTACK", AffectEffect.InstantDeath, false ) ) );
        }
        if ( skillParalysis )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_PARALYSISATTACK", LoadHitEffects( "EFF_COM_PARALYSISATTACK", AffectEffect.Paralysis, false ) ) );
        }
        if ( skillProtect )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_GUARD", LoadHitEffects( "EFF_COM_GUARD", AffectEffect.Protect, false ) ) );
        }
        if ( skillReflection )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_COUNTER_M", LoadHitEffects( "EFF_COM_COUNTER_M", AffectEffect.Reflection, false ) ) );
        }
        if ( skillStun )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_BUGATTACK", LoadHitEffects( "EFF_COM_BUGATTACK", AffectEffect.Stun, false ) ) );
        }
        if ( skillsufferStatusClear )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_UP", LoadHitEffects( "EFF_COM_UP", AffectEffect.SufferStatusClear, false ) ) );
        }
        if ( skillSAttackDown )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_DOWN", LoadHitEffects( "EFF_COM_DOWN", AffectEffect.SpAttackDown, false ) ) );
        }
        if ( skillSAttackUp )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_UP", LoadHitEffects( "EFF_COM_UP", AffectEffect.SpAttackUp, false ) ) );
        }
        if ( skillSDefenceDown )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_DOWN", LoadHitEffects( "EFF_COM_DOWN", AffectEffect.SpDefenceDown, false ) ) );
        }
        if ( skillSDefenceUp )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_UP", LoadHitEffects( "EFF_COM_UP", AffectEffect.SpDefenceUp, false ) ) );
        }
        if ( skillSpeedDown )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_DOWN", LoadHitEffects( "EFF_COM_DOWN", AffectEffect.SpeedDown, false ) ) );
        }
        if ( skillSpeedUp )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_UP", LoadHitEffects( "EFF_COM_UP", AffectEffect.SpeedUp, false ) ) );
        }
        if ( skillSleep )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_SLEEPATTACK", LoadHitEffects( "EFF_COM_SLEEPATTACK", AffectEffect.Sleep, false ) ) );
        }
        if ( skillSkillLock )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_CRYSTALATTACK", LoadHitEffects( "EFF_COM_CRYSTALATTACK", AffectEffect.SkillLock, false ) ) );
        }
        if ( skillSatisfactionUp )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_UP", LoadHitEffects( "EFF_COM_UP", AffectEffect.SatisfactionRateUp, false ) ) );
        }
        if ( skillSatisfactionDown )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_DOWN", LoadHitEffects( "EFF_COM_DOWN", AffectEffect.SatisfactionRateDown, false ) ) );
        }
        if ( skillPoison )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_POISONATTACK", LoadHitEffects( "EFF_COM_POISONATTACK", AffectEffect.Poison, true ) ) );
        }
        // Splits the hit-effect loads into groups so that no group holds the same id twice. Each
        // entry joins the first group that lacks its id, and a new group is opened when the last
        // group already has it. Example: ids DOWN, UP, DOWN, UP, DOWN give the groups {DOWN, UP},
        // {DOWN, UP}, {DOWN}.
        List<List<InitDataStore>> SortedList = new List<List<InitDataStore>>();
        List<List<string>> SortedListId = new List<List<string>>();
        SortedList.Add( new List<InitDataStore>() );
        SortedListId.Add( new List<string>() );
        foreach ( InitDataStore s in hitEffectStore )
        {
            bool isFind = false;
            int count = 0;
            while( !isFind )
            {
                //同じIDのエフェクトは同じグループに入れず、次のグループに回す
                if ( !SortedListId[ count ].Contains( s.key ) )
                {
                    SortedList[ count ].Add( s );
                    SortedListId[ count ].Add( s.key );
                    isFind = true;
                }
                else
                {
                    // A new group is appended only when count is at the last group, so the index
                    // after count++ always points at an existing group.
                    if ( count >= SortedListId.Count - 1 )
                    {
                        SortedList.Add( new List<InitDataStore>() );
                        SortedListId.Add( new List<string>() );
                    }
                    count++;
                }
            }
        }
        BattleDebug.Log( "スキルエフェクトカメラのロード: 開始" );
        isCompleted = isCompletedFast = isCompletedSecond = false;
        // current indexes the hit-effect group being waited on. With no hit effects, the single
        // empty group counts as done on the first pass.
        int current = 0;
        // This loop advances three things at once: the hit-effect groups one after another
        // (through `current`), the first camera-motion batch, and after it the second batch. It
        // yields a frame on every pass and exits only when all three are finished.
        while ( !isCompleted || !isCompletedFast || !isCompletedSecond )
        {
            int count1 = 0;
            if ( !isCompleted )
            {
                // A group is done when none of its entries reports a running coroutine. current
                // then moves on, and the next group is checked on the following pass, so groups
                // are waited on strictly in order.
                int count = 0;
                foreach ( InitDataStore s in SortedList[ current ] )
                {
                    if ( !s.IsRunningCoroutine() )
                    {
                        count++;
                    }
                }
                if ( count >= SortedList[ current ].Count )
                {
                    current++;
                }
                if ( current >= SortedList.Count )
                {
                    isCompleted = true;
                }
            }
            if ( !isCompletedFast )
            {
                for ( int i = 0; i < fastLoadCameraMotions.Count; i++ )
                {
                    if ( IfFullMemoryCallGC() ){ continue; }
                    // Unlike the earlier camera wait, these routines are stepped here by calling
                    // MoveNext on routine directly, once per pass.
                    if ( fastLoadCameraMotions[ i ].routine.MoveNext() ){ continue; }
                    count1++;
                }
                if ( count1 >= fastLoadCameraMotions.Count )
                {
                    isCompletedFast = true;
                }
            }
            else
            {
                // The second batch is stepped only after the fast batch has finished on an earlier
                // pass. count1 is still zero in that case, so it is reused for this batch.
                if ( !isCompletedSecond )
                {
                    for ( int i = 0; i < secondLoadCameraMotions.Count; i++ )
                    {
                        if ( secondLoadCameraMotions[ i ].routine.MoveNext() ){ continue; }
                        count1++;
                    }
                    if ( count1 >= secondLoadCameraMotions.Count )
                    {
                        isCompletedSecond = true;
                    }
                }
            }
            // Yields on every pass, including the one that finishes all three, so this phase
            // always lasts at least one frame.
            yield return null;
        }
        Loading();
        BattleDebug.Log( "スキルエフェクトカメラのロード: 完了" );
        hitEffectStore.Clear();

        //破壊エフェクトをプレロードしておく
        if ( skillDestruct )
        {
            // The destruct, drain and power-charge effects are single shared instances loaded with
            // index 0, each only when some skill uses it.
            hitEffectStore.Add( new InitDataStore( "EFF_COM_DEATH", LoadHitEffect( "EFF_COM_DEATH", 0, ( HitEffectParams h, int index ) =>
            {
                battleStateData.destructEffect = h;
            }, true ) ) );
        }

        //ドレインエフェクトをプレロードしておく
        if ( skillUseDrain )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_S_HEAL", LoadHitEffect( "EFF_COM_S_HEAL", 0, ( HitEffectParams h, int index ) =>
            {
                battleStateData.drainEffect = h;
            }, true ) ) );
        }

        //気力溜めエフェクトをプレロードしておく
        if ( skillPowerCharge )
        {
            hitEffectStore.Add( new InitDataStore( "EFF_COM_SPIRIT", LoadHitEffect( "EFF_COM_SPIRIT", 0, ( HitEffectParams h, int index ) =>
            {
                battleStateData.powerChargeEffect = h;
            }, true ) ) );
        }
        BattleDebug.Log( "ヒットエフェクトのロード: 開始" );
        isCompleted = false;
        while ( !isCompleted )
        {
            int count = 0;
            foreach ( InitDataStore s in hitEffectStore )
            {
                if ( IfFullMemoryCallGC() ){ continue; }
                if ( s.IsRunningCoroutine() ){ continue; }
                count++;
            }
            if ( count >= hitEffectStore.Count )
            {
                isCompleted = true;
            }
            else
            {
                yield return null;
            }
        }
        IfFullMemoryCallGC();
        BattleDebug.Log( "ヒットエフェクトのロード: 完了" );
        #endregion

        // If the BGM has already stopped, or none was playing at the start, endedBGM is set here
        // so the wait below ends at once. Otherwise the wait lasts until StopBGM's callback fires.
        if ( !soundManager.IsPlayingBGM )
        {
            endedBGM = true;
        }
        while ( !endedBGM )
        {
            //BGMの停止が終わるまで待つ
            yield return null;
        }
        // Runs only after the fade-out has finished, so the stopped BGM's audio is released before
        // the battle BGM and SE are preloaded.
        soundManager.ReleaseAudio();  //BGM終了後に参照を切る

        #region SoundLoad
        List<string> preloadAudioPathList = new List<string>();
        List<string> preloadAudioList = new List<string>();

        //Wave毎のBGMをプレロード対象に追加する
        for ( int i = 0; i < hierarchyData.batteWaves.Length; i++ )
        {
            // Each wave's BGM id is collected once, and empty ids are skipped.
            if ( !preloadAudioList.Contains( hierarchyData.batteWaves[ i ].bgmId ) && !hierarchyData.batteWaves[ i ].bgmId.Equals( string.Empty ) )
            {
                preloadAudioList.Add( hierarchyData.batteWaves[ i ].bgmId );
            }

            // The changed BGM is collected only when BoolExtension.AllMachValue(false, ...)
            // reports false for that wave's boss flags, on top of the same duplicate and empty
            // checks.
            if ( !preloadAudioList.Contains( hierarchyData.batteWaves[ i ].changedBgmId ) && !hierarchyData.batteWaves[ i ].changedBgmId.Equals( string.Empty ) 
                && !BoolExtension.AllMachValue( false, hierarchyData.batteWaves[ i ].enemiesBossFlag ) )
            {
                preloadAudioList.Add( hierarchyData.batteWaves[ i ].changedBgmId );
            }
        }
        for ( int i = 0; i < preloadAudioList.Count; i++ )
        {
            // Each path is built from the segments BGM, the id and sound. The path and id arrays
            // given to LoadPreloadAudio stay index-aligned.
            preloadAudioPathList.Add( ResourcesPath.CreatePath( new string[] { "BGM", preloadAudioList[ i ], "sound" } ) );
        }
        // LoadPreloadAudio is called without a yield, so this coroutine continues in the same
        // frame.
        LoadPreloadAudio( preloadAudioPathList.ToArray(), preloadAudioList.ToArray() );

        //SE関連のプレロード
        preloadAudioList = skillSe;
        // The ids from effectSe are appended without a duplicate check, unlike the fixed ids that
        // follow.
        foreach ( string s in effectSe ){
            preloadAudioList.Add( s );
        }
        // Each fixed or field SE id is added only if it is not already present.
        if ( !"bt_207".Equals( string.Empty ) && !preloadAudioList.Contains( "bt_207" ) )
        {
            preloadAudioList.Add( "bt_207" );
        }
        if ( !"bt_010".Equals( string.Empty ) && !preloadAudioList.Contains( "bt_010" ) )
        {
            preloadAudioList.Add( "bt_010" );
        }
        if ( !B_Se_FieldAp.Equals( string.Empty ) && !preloadAudioList.Contains( B_Se_FieldAp ) )
        {
            preloadAudioList.Add( B_Se_FieldAp );
        }
        if ( !B_Se_SkillRelease.Equals( string.Empty ) && !preloadAudioList.Contains( B_Se_SkillRelease ) )
        {
            preloadAudioList.Add( B_Se_SkillRelease );
        }

        //パス付きの状態にしてロード処理を呼び出す
        preloadAudioPathList.Clear();
        for ( int i = 0; i < preloadAudioList.Count; i++ )
        {
            preloadAudioPathList.Add( ResourcesPath.CreatePath( new string[] { "SE", preloadAudioList[ i ], "sound" } ) );
        }
        BattleDebug.Log( "BGM / SEのロード: 開始" );
        LoadPreloadAudio( preloadAudioPathList.ToArray(), preloadAudioList.ToArray() );
        BattleDebug.Log( "BGM / SEのロード: 完了" );

        #endregion

        //ロードに使ったキャッシュメモリをすべて破棄
        previousLoadAlwaysEffect = null;
        previousLoadHitEffect = null;
        previousLoadAlwaysEffect = null;
        cameraParamsObject.Clear();
        hitEffectObjectTotal.Clear();
        hitEffectObject.Clear();
        preloadAudioPathList.Clear();
        preloadAudioList.Clear();
        effectSe.Clear();

        #region AfterTreatment
        // The chip and exp displays start from the amounts already held in battleStateData.
        ApplyChipNumber( battleStateData.currentGettedChip );
        ApplyExpNumber( battleStateData.currentGettedExp );
        InitializeMultiAfter();
        BattleDebug.Log( "ロード完了後UI初期化: 開始" );
        // AfterInitializeUI is stepped by hand in the same way as BeforeInitializeUI, one frame
        // per step.
        initializeUI = AfterInitializeUI();
        while ( initializeUI.MoveNext() ){ 
            yield return null; 
        }
        BattleDebug.Log( "ロード完了後UI初期化: 完了" );
        #endregion

        //ユーザーが操作できるキャラクタのHUDのボタンにアイコンをつける
        for ( int i = 0; i < hierarchyData.usePlayerCharactersId.Length; i++ )
        {
            bool isLeader = false;
            // The leader button is the one at hierarchyData.leaderCharacter, the same index used
            // to choose the leader state.
            if ( i == hierarchyData.leaderCharacter )
            {
                isLeader = true;
            }
            ApplyMonsterButtonIcon( i, GetCharacterThumbnail( battleStateData.playerCharacters[ i ].playerStatus.thumbnailId ), battleStateData.playerCharacters[i], isLeader );
        }
        // Loops over maxCharacterLength rather than the player count, hiding the recovery marker
        // at every index from 0 to maxCharacterLength - 1.
        for ( int i = 0; i < battleStateData.maxCharacterLength; i++ )
        {
            //最初は復活予約前なので消しておく
            ApplyHUDRecoverMulti( i, false, false, 0 );
        }
        ApplyHideHitIcon();
        ApplyDroppedItemHide();

        //クエストがオートスキップを有効にしている場合
        ApplyAutoPlay( hierarchyData.onAutoPlay );

        //クエストが倍速を有効にしている場合
        Apply2xPlay( hierarchyData.on2xSpeedPlay );
        // InitializeEnd runs while the lights and 3D camera are still off.
        InitializeEnd();

        //非表示にしていたライトとカメラを有効にする
        OnHierarcyRendering( true );

        // The last gauge step is drawn before the loading image is removed and the area name is
        // shown.
        Loading();
        SetLoadingImage( false );


        // エリア名を表示する
        ApplyAreaName(hierarchyData.areaName);
        //戦闘開始
        yield return StartCoroutine( WaveController() );
    }
}
