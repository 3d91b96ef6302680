/*
 * Holds the fixed display text for the game's screens, mostly in Japanese, as members of one
 * static class that other code reads by name. Most members are const strings. The rest are static
 * readonly strings, string arrays looked up by a numeric index, and text-replacer patterns built
 * once when the type is initialised. Many strings carry composite-format placeholders such as {0}
 * or {1:D2}, so whoever formats them must pass at least as many arguments as the highest index
 * plus one. Members that reference other members reference only consts, so the order of fields in
 * the class never changes what they hold.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Being static, the class can't be instantiated or inherited, and every member is reached through
/// the type name. Its static readonly fields are set by the type initializer, in declaration order,
/// no later than the first read of one of them. Const members are not part of that step: the
/// compiler copies their values into every place that uses them, so code in another assembly
/// compiled against an older value keeps the older text until it is rebuilt.
/// </summary>
public static class UILocalizeString
{
    /// <summary>
    /// Title text with no placeholders, so it can be assigned to a label directly without
    /// string.Format.
    /// </summary>
    public const string titleDigiChat = "デジチャット";

    /// <summary>
    /// Referenced by Always__RetireDialogYesButtonTitle, so editing this text also changes the
    /// retire dialog's yes button. confirmArousalMessageYes and the tutorial YES members hold the
    /// same text as separate literals and won't follow a change here.
    /// </summary>
    public const string textConfirmYes = "はい";

    /// <summary>
    /// Referenced by Always__RetireDialogNoButtonTitle in the same way. The other "いいえ" literals
    /// further down are independent and would need their own edit.
    /// </summary>
    public const string textConfirmNo = "いいえ";

    public const string textConfirm = "確認";

    public const string textChat = "チャット";

    public const string textMenu = "メニュー";

    public const string textMultiRequest = "共闘依頼";

    public const string textFixedPhrase = "定型文";

    public const string textLastLogin = "最終ログイン";

    public const string textGroupCreaterBtn = "作成する";

    public const string textGroupModifyBtn = "変更する";

    public const string textJoining = "参加";

    public const string textNotJoining = "拒否";

    public const string textGroupName = "グループ名";

    public const string textCategory = "カテゴリ";

    public const string textApprovalTypeEdit = "承認可否";

    public const string textGreetingSentence = "挨拶文";

    public const string textDelete = "削除";

    public const string textExit = "退出";

    public const string textInvite = "勧誘";

    public const string textIdSearch = "ID検索";

    public const string textViewChange = "表示切替";

    public const string textRefine = "絞り込み";

    public const string textSorting = "並べ替え";

    public const string textPartyRecruiting = "パーティ募集";

    public const string textAllPrefRecruiting = "全国募集";

    public const string textPassword = "パスワード";

    public const string textChatRequestConfirm = "申請確認";

    public const string textChatRoomInConfirm = "参加確認";

    public const string textChatHandoverConfirm = "マスター委譲確認";

    public const string textChatExitConfirm = "退出確認";

    public const string textChatDeleteConfirm = "削除確認";

    public const string textChatInviteConfirm = "勧誘確認";

    public const string textChatInviteCancelConfirm = "勧誘取り消し";

    public const string textChatInviteList = "勧誘中一覧";

    /// <summary>
    /// Used by chatApprovalNames at index 2, which is the last entry of that array.
    /// </summary>
    public const string textChatApprovalOn = "承認制";

    /// <summary>
    /// Used by chatApprovalNames at index 1, so the "off" wording comes before the "on" wording in
    /// that array.
    /// </summary>
    public const string textChatApprovalOff = "非承認制";

    public const string textChatMemberWanted = "メンバー募集";

    public const string textChatMaster = "マスター";

    public const string textChatConfig = "チャット設定";

    public const string textChatMasterDelegate = "マスター委譲";

    public const string textChatMemberList = "メンバー一覧";

    public const string textChatGroupRequestList = "申請承認一覧";

    public const string textChatDelete = "チャット削除";

    public const string textChatExit = "チャット退出";

    public const string textChatId = "チャットID";

    public const string textChatIdSearch = "チャットID検索";

    public const string textChatGroupCreate = "グループ作成";

    /// <summary>
    /// Holds the same text as textMultiRecruitInputPlaceholder, but the two are separate constants,
    /// so changing one leaves the other as it is.
    /// </summary>
    public const string placeholderChatInput = "タップで入力";

    /// <summary>
    /// A custom DateTime format string, not a composite one: it goes to DateTime.ToString rather
    /// than string.Format. M and d are not padded, HH is a 24-hour hour padded to two digits, and
    /// mm is padded minutes. The kanji are not format letters and are copied literally. For
    /// example, month 3 gives "3" rather than "03", and 9:05 in the morning gives "09:05".
    /// </summary>
    public const string formatChatLogTime = "M月d日 HH:mm";

    /// <summary>
    /// Also a DateTime format string. Only HH:mm is replaced and the leading word is copied
    /// literally, so 21:30 formats as "今日 21:30". The text itself does not decide when the day
    /// counts as today.
    /// </summary>
    public const string formatChatLogToday = "今日 HH:mm";

    /// <summary>
    /// Same shape as formatChatLogToday with a different literal prefix. A time of 7:03 gives "昨日
    /// 07:03".
    /// </summary>
    public const string formatChatLogYesterday = "昨日 HH:mm";

    /// <summary>
    /// Ends with a colon and has no placeholder, so any member count has to be joined onto it
    /// rather than passed to string.Format.
    /// </summary>
    public const string labelChatGroupMemberNum = "参加人数:";

    /// <summary>
    /// The member name is kept as it is spelled, because every reference elsewhere depends on that
    /// spelling.
    /// </summary>
    public const string groupNonetDefaultMessage = "表示するチャットグループはありません";

    public const string multiRecruitNoneDefaultMessage = "パーティ募集はありません";

    public const string chatGroupJoinConfirmMessage = "このチャットグループに参加しますか？";

    public const string chatGroupRequestConfirmMessage = "このチャットグループに申請しますか？";

    public const string chatGroupJoinIsMaxMessage = "これ以上チャットグループに参加することはできません。";

    public const string chatGroupRequestCompleteMessage = "申請が完了しました。";

    public const string chatGroupAllreadyRequestMessage = "既に申請、または勧誘されています。";

    public const string chatIdSearchMessage = "チャットIDを入力してください。";

    public const string chatIdSearchNotFoundMessage = "チャットグループが見つかりませんでした。";

    public const string multiRequestNoneDefaultMessage = "現在共闘依頼は届いていません。";

    public const string chatLogNoneDefaultMessage = "メッセージがありません";

    public const string chatLogNgWordAlertMessege = "※不適切なワードが含まれているため表示されません";

    public const string chatLogBlockAlertMessege = "※ブロックしたユーザーの発言です";

    /// <summary>
    /// The single {0} sits directly before the honorific "さん", so the argument is the name alone.
    /// Passing "A" gives "※Aさんがグループに加入しました". Calling string.Format with no arguments throws
    /// FormatException.
    /// </summary>
    public const string chatLogNewMemberSystemMessege = "※{0}さんがグループに加入しました";

    /// <summary>
    /// Same shape as chatLogNewMemberSystemMessege: one name argument, followed directly by "さん".
    /// </summary>
    public const string chatLogExitMemberSystemMessege = "※{0}さんがグループを退出しました";

    /// <summary>
    /// Same shape again. The three system messages share the leading "※", which is literal text.
    /// </summary>
    public const string chatLogHandoverSystemMessege = "※{0}さんがグループマスターになりました";

    public const string chatReconnectionDialogMessage = "接続が切れました。再接続します。";

    public const string chatGroupCommentDefault = "よろしくお願いします。";

    /// <summary>
    /// Three string literals joined with + are folded by the compiler into one constant, with \n
    /// giving the line breaks. The limits 15 and 30 are fixed text, not placeholders, so they don't
    /// follow any limit value held elsewhere.
    /// </summary>
    public const string alertTooManyChatGroupMessage = "文字数がオーバーしています。\n"
                                                       + "グループ名は15文字以内\n"
                                                       + "コメントは30文字以内で入力してください。";

    /// <summary>
    /// {0} is joined directly onto "チャットグループ" with no space. Passing "A" yields
    /// "Aチャットグループを\n作成しました。", and an empty string leaves the message starting at the group word.
    /// </summary>
    public const string chatGroupCreateMessage = "{0}チャットグループを\n"
                                                 + "作成しました。";

    public const string chatGroupModifyMessage = "チャットグループ設定を\n"
                                                 + "更新しました。";

    /// <summary>
    /// Needs two arguments: {0} goes before "さんから" and {1} before "チャットグループ". Passing only one
    /// throws FormatException because index 1 has no matching argument.
    /// </summary>
    public const string chatGroupInviteConfirmMessage = "{0}さんから{1}チャットグループへの\n"
                                                        + "招待が届いています\n"
                                                        + "どうしますか？";

    public const string chatInviteJoinResultMessage = "{0}チャットグループに\n"
                                                      + "参加しました\n"
                                                      + "チャットから挨拶してみましょう。";

    public const string chatInviteNotJoinResultMessage = "{0}チャットグループからの招待を\n"
                                                         + "拒否しました。";

    public const string chatGroupRequestCancelConfirmMessage = "このチャットグループへの申請を\n"
                                                               + "取り消しますか？";

    /// <summary>
    /// Takes one argument placed before "チャットグループへの申請を". The misspelled member name is referenced
    /// as it stands.
    /// </summary>
    public const string chatRequestCanselResultMessage = "{0}チャットグループへの申請を\n"
                                                         + "取り消しました。";

    public const string chatGroupExitConfirmMessage = "このチャットグループから退出しますか？";

    public const string chatGroupDeleteConfirmMessage = "このチャットグループを削除しますか？\n"
                                                        + "※削除すると過去のデータは削除されます";

    public const string chatGroupDeleteResultMessage = "チャットグループを削除しました。";

    public const string chatGroupExitResultMessage = "チャットグループから退出しました。";

    public const string chatGroupMemberEmptyMessage = "対象のユーザーがいません";

    /// <summary>
    /// Two arguments: {0} before "の" and {1} before "チャットグループへの". The order matters, since swapping
    /// them swaps the two parts of the sentence.
    /// </summary>
    public const string chatInviteCancelConfirmMessage = "{0}の{1}チャットグループへの\n"
                                                         + "勧誘を取り消しますか？";

    public const string chatInviteFriendEmptyMessage = "勧誘できるフレンドがいません";

    public const string chatInviteConfirmMessage = "{0}を勧誘しますか？";

    /// <summary>
    /// {0} is a count followed by "名", so passing 3 gives "3名のフレンドを勧誘しますか？".
    /// </summary>
    public const string chatMenyInviteConfirmMessage = "{0}名のフレンドを勧誘しますか？";

    public const string chatInviteResultMessage = "{0}をチャットグループへ\n"
                                                  + "勧誘しました。";

    /// <summary>
    /// The success and fail counts use two separate strings, so a mixed result needs both
    /// formatted, for example 2 and 1 giving "2名を勧誘しました。" and "1名の勧誘ができませんでした。".
    /// </summary>
    public const string chatInviteManyResultMessage = "{0}名を勧誘しました。";

    public const string chatInviteFailResultMessage = "{0}の勧誘ができませんでした。";

    public const string chatInviteNotSelectMessage = "フレンドが選択されていません。";

    public const string chatInviteManyFailResultMessage = "{0}名の勧誘ができませんでした。";

    public const string chatHandoverConfirmMessage = "このユーザーにマスターを委譲しますか？";

    public const string chatHandoverResultMessage = "{0}にマスター権限を\n"
                                                    + "委譲しました。";

    /// <summary>
    /// One argument placed before "からの申請". chatRequestApplyDenialResultMessage below has the same
    /// shape, so both can be formatted with the same name value.
    /// </summary>
    public const string chatRequestReplyConfirmMessage = "{0}からの申請を承認しますか？";

    /// <summary>
    /// The \n splits the message into two lines after the formatted name.
    /// </summary>
    public const string chatRequestApplyResultMessage = "{0}を承認しました\n"
                                                        + "さっそくメッセージを送ってみましょう。";

    public const string chatRequestApplyDenialResultMessage = "{0}からの申請を拒否しました。";

    public const string chatInviteCancelResultMessage = "{0}への勧誘を取り消しました。";

    public const string chatNotificationText = "新着メッセージが届いています";

    public const string chatNotificationDefaultText = "チャットでみんなと遊ぼう！";


    /// <summary>
    /// Nine entries. Index 0 is string.Empty and the phrases sit at indices 1 to 8, so a lookup by
    /// a 1-based number reads the intended phrase, and 9 or more throws IndexOutOfRangeException.
    /// readonly fixes only the array reference: any code can still overwrite an element, and every
    /// reader would see the change.
    /// </summary>
    public static readonly string[] chatFixedsphrases = new[]
    {
        string.Empty,
        "おはよう",
        "こんばんは",
        "おやすみ",
        "はじめまして",
        "よろしく",
        "おつかれさま",
        "ありがとう",
        "ごめんなさい",
    };

    /// <summary>
    /// Five entries with an empty slot at index 0. Index 4 takes textOtherName, which is declared
    /// much further down. That works only because textOtherName is a const: a static readonly field
    /// declared later would still be null while this array is built.
    /// </summary>
    public static readonly string[] chatCategoryNames = new[]
    {
        string.Empty,
        "攻略",
        "雑談",
        "交流",
        textOtherName
    };

    /// <summary>
    /// Three entries: 0 empty, 1 the "off" text and 2 the "on" text, both taken from the constants
    /// above. So a value of 2 reads "承認制".
    /// </summary>
    public static readonly string[] chatApprovalNames = new[]
    {
        string.Empty,
        textChatApprovalOff,
        textChatApprovalOn
    };

    /// <summary>
    /// Three entries, with index 0 empty and the two sort orders at 1 and 2.
    /// </summary>
    public static readonly string[] chatSortNames = new[]
    {
        string.Empty,
        "メンバー多い順",
        "メンバー少ない順"
    };

    public const string textMultiRecruitPassMessage = "PASSを入力してください";

    public const string textMultiRecruitInputPlaceholder = "タップで入力";

    /// <summary>
    /// Used by multiRecruitSettingMoodBtns at index 3, the last entry.
    /// </summary>
    public const string textMultiRecruitMoodTypeBeginner = "初心者歓迎";

    public const string textMultiRecruitMoodTypeSenior = "上級者募集";

    /// <summary>
    /// Used by multiRecruitSettingMoodBtns at index 1. The three mood constants appear in that
    /// array in the reverse of their declaration order.
    /// </summary>
    public const string textMultiRecruitMoodTypeAll = "だれでも";

    /// <summary>
    /// Three entries. Index 0 is empty and indices 1 and 2 hold the two button captions.
    /// </summary>
    public static readonly string[] multiRecruitSettingPublishedBtns = new[]
    {
        string.Empty,
        "掲載する",
        "掲載しない"
    };

    /// <summary>
    /// Four entries: 0 empty, 1 textMultiRecruitMoodTypeAll, 2 textMultiRecruitMoodTypeSenior, 3
    /// textMultiRecruitMoodTypeBeginner. An index of 4 or more throws IndexOutOfRangeException.
    /// </summary>
    public static readonly string[] multiRecruitSettingMoodBtns = new[]
    {
        string.Empty,
        textMultiRecruitMoodTypeAll,
        textMultiRecruitMoodTypeSenior,
        textMultiRecruitMoodTypeBeginner
    };

    public const string multiRecruitSettingTitle = "募集板設定";

    public const string multiRecruitSettingPublishedTitle = "募集板掲載確認";

    public const string multiRecruitSettingMoodTitle = "雰囲気";

    public const string multiRecruitSettingDefaultMessage = "よろしくお願いします";

    public const string multiRecruitWaitStExchangeBtnText = "ステ切替";

    /// <summary>
    /// Both operands are constants, so the compiler folds them into one const that ends with the
    /// control character U+0003. Its length is one more than the visible text, and comparing it to
    /// the visible text alone returns false.
    /// </summary>
    public const string multiRecruitWaitPassWordEXP = "▼タップでコピー" + "\u0003";

    /// <summary>
    /// Same text as multiRecruitWaitBtnReadyText and textReady, but each is its own constant and
    /// can be changed on its own.
    /// </summary>
    public const string multiRecruitWaitReadyModalReadyTitle = "準備完了";

    public const string multiRecruitWaitReadyModalReadyInfo = "他のメンバーが揃うまで今しばらくお待ち下さい";

    public const string multiRecruitWaitReadyModalUnReadyTitle = "準備解除";

    public const string multiRecruitWaitReadyModalUnReadyInfo = "準備解除を実行しますか？";

    public const string multiRecruitWaitBtnReadyText = "準備完了";

    public const string multiRecruitWaitBtnUnReadyText = "準備解除";

    public const string multiRecruitWaitBattleStartConfirmTitle = "最終確認";

    public const string multiRecruitWaitBattleStartConfirmInfo = "バトルを開始してよろしいですか？";

    public const string multiRecruitWaitBattleStartConfirmMore = "メンバーをもう一人入れることができますが\n"
                                                                 + "このままでいきますか？";

    /// <summary>
    /// multiRecruitWaitRoomTimeoutTitle holds identical text, yet it stays separate, so the two
    /// dialog titles can diverge without touching callers.
    /// </summary>
    public const string multiRecruitWaitRoomBreakTitle = "ルーム解散";

    public const string multiRecruitWaitRoomTimeoutTitle = "ルーム解散";

    public const string multiRecruitWaitRoomBreakMessage = "オーナによってルームが解散されました";

    public const string multiRecruitWaitRoomTimeoutMessage = "ルームの期限が切れたため解散されました";

    public const string multiRecruitWaitDisconnectRoomOutMessage = "ルームから退室しました";

    public const string multiRecruitWaitRoomCodeCopyCompleteText = "コピー完了";

    /// <summary>
    /// The \n inside a single literal splits the message into two lines without any concatenation.
    /// </summary>
    public const string multiRecruitWaitRoomCodeCopyCompleteMessage = "ルームパスを\nクリップボードにコピーしました";

    public const string multiRecruitFriendListNoMember = "送信可能なフレンドがいません";

    public const string multiRecruitFriendListBtnSelectAll = "全選択";

    public const string multiRecruitFriendListBtnRecruit = "誘う";

    public const string multiRecruitFriendListRecruitTitle = "送信完了";

    public const string multiRecruitFriendListRecruitMessage = "参加依頼を送信しました";

    /// <summary>
    /// A single TextReplacerValue instance, created from a plain string by the type initializer.
    /// Every reader gets the same object.
    /// </summary>
    public static readonly TextReplacerValue Initialize__LoadingText = new TextReplacerValue("データロード中");

    public const string Always__RetireDialogTitle = "リタイア";

    /// <summary>
    /// Contains two \n line breaks, so the dialog body is three lines of fixed text with no
    /// placeholders.
    /// </summary>
    public const string Always__RetireDialogDescription = "リタイアすると獲得した経験値やクラスタ、\nアイテムは手に入りません。\nそれでもリタイアしますか？";

    /// <summary>
    /// A const built from another const is resolved at compile time. Changing textConfirmYes
    /// therefore needs a rebuild of everything that reads this member before the new text appears.
    /// </summary>
    public const string Always__RetireDialogYesButtonTitle = textConfirmYes;

    /// <summary>
    /// Resolved from textConfirmNo at compile time, in the same way as the yes button title.
    /// </summary>
    public const string Always__RetireDialogNoButtonTitle = textConfirmNo;

    /// <summary>
    /// A pattern of five slots in this order: a slot made from integer 0, the literal " / ", a slot
    /// made from integer 2, the literal " WAVE Round ", and a slot made from the two integers 1 and
    /// 2. The spaces around the literals are part of the literal text.
    /// </summary>
    public static readonly TextReplacer.TextReplacerSlotPattern Always__WaveAndRoundNumbers =
            new TextReplacer.TextReplacerSlotPattern(new[] { new TextReplacer.TextReplacerSlot(0), new TextReplacer.TextReplacerSlot(" / "), new TextReplacer.TextReplacerSlot(2), new TextReplacer.TextReplacerSlot(" WAVE Round "), new TextReplacer.TextReplacerSlot(1, 2) });

    public const string Always__MenuDialogTitle = "MENU";

    /// <summary>
    /// Built from exactly the same slots as Always__WaveAndRoundNumbers, but it is a separate
    /// instance. Changing one of the two initialisers leaves the other as it is.
    /// </summary>
    public static readonly TextReplacer.TextReplacerSlotPattern Always__MenuDialogWaveAndRoundNumbers =
            new TextReplacer.TextReplacerSlotPattern(new[] { new TextReplacer.TextReplacerSlot(0), new TextReplacer.TextReplacerSlot(" / "), new TextReplacer.TextReplacerSlot(2), new TextReplacer.TextReplacerSlot(" WAVE Round "), new TextReplacer.TextReplacerSlot(1, 2) });

    public const string Always__MenuDialogGetExpTitle = "獲得EXP";

    /// <summary>
    /// Holds the same text as questDetailGetCluster, declared separately.
    /// </summary>
    public const string Always__MenuDialogGetChipsTitle = "獲得";

    public const string Always__MenuDialogHelpButtonTitle = "ヘルプ";

    public const string Always__MenuDialogRetireButtonTitle = "リタイア";

    public const string BattleStartAction__LeaderSkillInvocationTitle = "リーダースキル発動!!";

    /// <summary>
    /// Seven patterns, each made from a one-element string array, indexed from 0. Index 5 takes
    /// textEvItemListTabSoul. gradeNames holds the same stage names two places later, so
    /// gradeNames[4] and this array's [2] both read "成長期". This array has one armor entry at index
    /// 6, while gradeNames has two.
    /// </summary>
    public static readonly TextReplacer.TextReplacerSlotPattern[] SkillSelect__PlayerMonsterDescription_EvolutionStepTitles =
            {
                new TextReplacer.TextReplacerSlotPattern(new[] { "幼年期 I" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "幼年期 II" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "成長期" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "成熟期" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "完全体" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { textEvItemListTabSoul }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "アーマー体" })
            };

    /// <summary>
    /// Eight patterns. Index 0 is the literal four-letter text "NULL", not a null reference.
    /// Indices 1 to 7 carry the same names as tribeNames[1] to tribeNames[7].
    /// </summary>
    public static readonly TextReplacer.TextReplacerSlotPattern[] SkillSelect__PlayerMonsterDescription_SpecieTitles =
            {
                new TextReplacer.TextReplacerSlotPattern(new[] { "NULL" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "幻生系" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "陽炎系" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "氷河系" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "電磁系" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "大地系" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "光芒系" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "深淵系" })
            };

    /// <summary>
    /// The stat labels from here down are plain consts. The short English ones such as HP and ATK
    /// are shared neither with the sortTypeName* members nor with each other.
    /// </summary>
    public const string SkillSelect__PlayerMonsterDescription_LevelTitle = "Lv";

    public const string SkillSelect__PlayerMonsterDescription_ToleranceTitle = "耐性";

    public const string SkillSelect__PlayerMonsterDescription_HpTitle = "HP";

    public const string SkillSelect__PlayerMonsterDescription_FriendshipLevelTitle = "友情度";

    public const string SkillSelect__PlayerMonsterDescription_AttackTitle = "ATK";

    public const string SkillSelect__PlayerMonsterDescription_DefenceTitle = "DEF";

    public const string SkillSelect__PlayerMonsterDescription_SpecialAttackTitle = "S-ATK";

    public const string SkillSelect__PlayerMonsterDescription_SpecialDefenceTitle = "S-DEF";

    public const string SkillSelect__PlayerMonsterDescription_SpeedTitle = "SPD";

    public const string SkillSelect__PlayerMonsterDescription_LuckTitle = "運";

    public const string SkillSelect__LeaderSkillTitle = "リーダースキル";

    public const string SkillSelect__DeathblowSkillTitle = "固有技";

    public const string SkillSelect__InheritanceTechniqueTitle = "継承技";

    /// <summary>
    /// Same content as SkillSelect__PlayerMonsterDescription_EvolutionStepTitles, but a separate
    /// array of separate instances, so the player and enemy lists can be edited independently.
    /// </summary>
    public static readonly TextReplacer.TextReplacerSlotPattern[] SkillSelect__EnemyMonsterDescription_EvolutionStepTitles =
            {
                new TextReplacer.TextReplacerSlotPattern(new[] { "幼年期 I" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "幼年期 II" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "成長期" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "成熟期" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "完全体" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { textEvItemListTabSoul }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "アーマー体" })
            };

    /// <summary>
    /// A copy of the player specie list, with "NULL" at index 0 and seven names at 1 to 7, held as
    /// its own array.
    /// </summary>
    public static readonly TextReplacer.TextReplacerSlotPattern[] SkillSelect__EnemyMonsterDescription_SpecieTitles =
            {
                new TextReplacer.TextReplacerSlotPattern(new[] { "NULL" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "幻生系" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "陽炎系" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "氷河系" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "電磁系" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "大地系" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "光芒系" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "深淵系" })
            };

    public const string SkillSelect__EnemyMonsterDescription_ToleranceTitle = "耐性";

    /// <summary>
    /// Two patterns. Index 0 is a literal "AP" slot followed by a slot made from integer 0. Index 1
    /// is plain text with no slots.
    /// </summary>
    public static readonly TextReplacer.TextReplacerSlotPattern[] SkillSelect__SkillButton_ApTitle =
            {
                new TextReplacer.TextReplacerSlotPattern(new[] { new TextReplacer.TextReplacerSlot("AP"), new TextReplacer.TextReplacerSlot(0) }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "AP不足" })
            };

    public const string SkillSelect__SkillDescription_HitRateTitle = "命中率";

    public const string SkillSelect__SkillDescription_PowerTitle = "威力";

    public const string SkillSelect__RevivalReserveDialog_Title = "復活";

    /// <summary>
    /// Two fixed sentences with no placeholders: the first at index 0 and the second at index 1.
    /// </summary>
    public static readonly TextReplacer.TextReplacerSlotPattern[] SkillSelect__RevivalReserveDialog_Description =
            {
                new TextReplacer.TextReplacerSlotPattern(new[] {"デジストーン1個消費して復活しますか？"}),
                new TextReplacer.TextReplacerSlotPattern(new[] { "デジストーンが足りないため復活できません" })
            };

    public const string SkillSelect__RevivalReserveDialog_HaveDigistoneTitle = "所有";

    public const string SkillSelect__RevivalReserveDialog_CloseButtonTitle = "閉じる";

    /// <summary>
    /// Two entries with the same text as Continue__RevivalOrGoShopButtonTitle. The arrays are
    /// distinct objects.
    /// </summary>
    public static readonly TextReplacer.TextReplacerSlotPattern[] SkillSelect__RevivalReserveDialog_RevivalOrGoShopButtonTitle =
            {
                new TextReplacer.TextReplacerSlotPattern(new[] { "復活する" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "ショップへ移動" })
            };

    /// <summary>
    /// Same text as Continue__SpecificTradeButtonTitle and legalSpecificNoticeText, declared as
    /// three separate constants.
    /// </summary>
    public const string SkillSelect__RevivalReserveDialog_SpecificTradeButtonTitle = "特定商取引法に基づく表記";

    /// <summary>
    /// Four patterns at indices 0 to 3. An index of 4 or more throws IndexOutOfRangeException.
    /// </summary>
    public static readonly TextReplacer.TextReplacerSlotPattern[] IsWarning__StateTitle =
            {
                new TextReplacer.TextReplacerSlotPattern(new[] { "マヒして行動できない！" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "スタンで行動できない！" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "眠っていて行動できない！" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "力を溜めている！" })
            };

    public const string RoundStart__ApUpTitle = "AP UP!!";

    public const string RoundStart__HpUpTitle = "HP回復!!";

    /// <summary>
    /// A one-element array whose only pattern is the literal "ROUND " followed by a slot made from
    /// integer 0. Any index other than 0 throws.
    /// </summary>
    public static readonly TextReplacer.TextReplacerSlotPattern[] RoundStart__RoundNumber = { new TextReplacer.TextReplacerSlotPattern(new[] { new TextReplacer.TextReplacerSlot("ROUND "), new TextReplacer.TextReplacerSlot(0) }) };

    public const string Continue__Title = "コンテニュー";

    public const string Continue__HaveDigistoneTitle = "所持";

    /// <summary>
    /// Both patterns start with a literal slot made from the textDigistone const, then a slot made
    /// from integer 0, then the rest of the sentence. Editing textDigistone changes both. Entry 1
    /// adds a second, \n-separated line.
    /// </summary>
    public static readonly TextReplacer.TextReplacerSlotPattern[] Continue__Description =
            {
                new TextReplacer.TextReplacerSlotPattern(new[] { new TextReplacer.TextReplacerSlot(textDigistone), new TextReplacer.TextReplacerSlot(0), new TextReplacer.TextReplacerSlot("個で復活させることができます") }),
                new TextReplacer.TextReplacerSlotPattern(new[] { new TextReplacer.TextReplacerSlot(textDigistone), new TextReplacer.TextReplacerSlot(0), new TextReplacer.TextReplacerSlot("個で残りのデジモンを復活させることができます\n※諦めた場合、デジストーンは消費されません") })
            };

    /// <summary>
    /// Two entries, built the same way as
    /// SkillSelect__RevivalReserveDialog_RevivalOrGoShopButtonTitle but kept as their own array.
    /// </summary>
    public static readonly TextReplacer.TextReplacerSlotPattern[] Continue__RevivalOrGoShopButtonTitle =
            {
                new TextReplacer.TextReplacerSlotPattern(new[] { "復活する" }),
                new TextReplacer.TextReplacerSlotPattern(new[] { "ショップへ移動" })
            };

    public const string Continue__GiveUpButtonTitle = "諦める";

    public const string Continue__SpecificTradeButtonTitle = "特定商取引法に基づく表記";

    public const string InitialInduction__Name = "ヒナ";

    #region 汎用

    /// <summary>
    /// From here on the members are general-purpose texts. They remain consts unless marked static
    /// readonly.
    /// </summary>
    public const string textDigimon = "デジモン";

    public const string textReturn = "戻る";

    public const string textClose = "閉じる";

    public const string textConfig = "設定";

    public const string textSelecting = "選択中";

    public const string textElementTypeBase = "ベース";

    public const string textElementTypePartner = "パートナー";

    public const string textNotApplicable = "なし";

    public const string textAgreement = "利用規約";

    public const string textChatAgreement = "チャットサービスに関する注意事項";

    public const string textRightExp = "権利表記";

    public const string textAttention = "注意事項";

    public const string textRegistComplete = "登録完了";

    public const string textRegistFailed = "登録失敗";

    public const string textFullScreen = "全画面";

    public const string textToUse = "使用する";

    public const string textDecision = "決定";

    public const string textEvolution = "進化";

    public const string textMeal = "食事";

    public const string textPartyEdit = "パーティ編成";

    public const string textParty = "パーティ";

    public const string textPictureBook = "図鑑";

    public const string textHelp = "ヘルプ";

    public const string textHistory = "履歴";

    public const string textList = "一覧";

    public const string textFarewell = "お別れ";

    public const string textProfile = "プロフィール";

    public const string textPlayHistory = "プレイ履歴";

    public const string textFriend = "フレンド";

    public const string textReinforcement = "強化";

    public const string textSuccession = "継承";

    public const string textVariableTolerance = "耐性変化";

    public const string textResearch = "研究";

    public const string textGarden = "ガーデン";

    public const string textHouse = "ハウス";

    public const string textQuest = "クエスト";

    public const string textShop = "ショップ";

    /// <summary>
    /// Holds the same text as textEvolution, but as a separate constant.
    /// </summary>
    public const string textGrowth = "進化";

    public const string textHatching = "ふ化";

    public const string textBringUp = "育成";

    public const string textBirth = "誕生";

    public const string textTakeover = "引き継ぎ";

    public const string textApplying = "申請中";

    public const string textUnapproved = "未承認";

    public const string textInformation = "お知らせ";

    /// <summary>
    /// Read by chatCategoryNames at index 4, so a change here also changes the last category name.
    /// </summary>
    public const string textOtherName = "その他";

    public const string textUpdate = "アップデート";

    public const string textReload = "更新";

    public const string textDataDownLoad = "データダウンロード";

    public const string textAuth = "認証";

    public const string textAccount = "アカウント";

    public const string textLogin = "ログイン";

    public const string textEvent = "イベント";

    public const string textStaminaCampaign = "スタミナ-";

    public const string textStaminaNotEnough = "スタミナ不足";

    /// <summary>
    /// Referenced by Continue__Description, L_DIGISTONE_POSESSION, L_NOT_ENOUGH_STAMINA,
    /// L_NOT_ENOUGH_STAMINA_QUESTION and L_DIGISTONE_USE_MESSAGE. One edit here changes all of them
    /// after a rebuild.
    /// </summary>
    public const string textDigistone = "デジストーン";

    public const string textDigistoneNotEnough = "デジストーン不足";

    public const string textLinkPoint = "リンクポイント";

    public const string textItem = "アイテム";

    public const string textGasha = "キャプチャ";

    public const string textRareGasha = "レアキャプチャ";

    public const string textLinkGasha = "リンクキャプチャ";

    public const string textChipName = "クラスタ";

    public const string textEvolutionMaterial = "進化素材";

    public const string textMealBait = "肉";

    public const string textPresentBox = "プレゼントBOX";

    public const string textDigitama = "デジタマ";

    public const string textDigitamaRed = "デジタマ(赤)";

    public const string textDigitamaBlue = "デジタマ(青)";

    public const string textDdigitamaGreen = "デジタマ(緑)";

    public const string textYear = "年";

    public const string textMonth = "月";

    public const string textTime = "時間";

    public const string textMinute = "分";

    public const string textSec = "秒";

    public const string textMax = "最大";

    public const string textMaxEng = "MAX";

    public const string textEvolveable = "進化可";

    public const string textUnevolveable = "進化不可";

    public const string textExpired = "期間切れ";

    public const string textFailed = "失敗";

    /// <summary>
    /// A single hyphen. textNotViewLineMulti below is two hyphens, and the two are chosen
    /// separately by their readers.
    /// </summary>
    public const string textNotViewLineSingle = "-";

    public const string textNotViewLineMulti = "--";

    public const string textTimeout = "タイムアウト";

    public const string textConnectFailure = "通信障害";

    public const string textDataMismatch = "データ不整合";

    public const string textBattleStart = "バトルスタート";

    public const string textRecruit = "募集";

    public const string textSend = "送信";

    public const string textReady = "準備完了";

    public const string textUnReady = "準備解除";

    public const string textEvolutionItemList = "進化素材一覧";

    /// <summary>
    /// Reused by both evolution-step pattern arrays at index 5 and by gradeNames at index 7.
    /// </summary>
    public const string textEvItemListTabSoul = "究極体";

    public const string textEvItemListPlugin = "プラグイン";

    /// <summary>
    /// Two arguments separated by a slash, so 3 and 10 give "3/10". Both arguments are written with
    /// their default ToString form.
    /// </summary>
    public const string fractionBase = "{0}/{1}";

    public const string labelLevel = "Lv.";

    /// <summary>
    /// The counter suffixes below differ by kind: "体" here, "枚" for suffixGashaTicket, and "個" for
    /// the rest. They are kept as separate consts so each can change alone.
    /// </summary>
    public const string suffixMonster = "体";

    public const string suffixDigistone = "個";

    public const string suffixItem = "個";

    public const string suffixGashaTicket = "枚";

    public const string suffixMultiItem = "個";

    public const string suffixSoul = "個";

    public const string suffixMealBait = "個";

    /// <summary>
    /// Ten entries. Indices 0 and 1 are both empty, the stage names run from 2 to 9, and index 7 is
    /// textEvItemListTabSoul. A grade of 10 or more throws IndexOutOfRangeException.
    /// gradeNameNotApplicable is a separate string and is not stored in this array.
    /// </summary>
    public static readonly string[] gradeNames = {
        string.Empty,
        string.Empty,
        "幼年期I",
        "幼年期II",
        "成長期",
        "成熟期",
        "完全体",
        textEvItemListTabSoul,
        "アーマー体1",
        "アーマー体2"
    };

    /// <summary>
    /// Eight entries, with index 0 empty and the seven names at 1 to 7, matching the specie pattern
    /// arrays from index 1 on.
    /// </summary>
    public static readonly string[] tribeNames = {
        string.Empty,
        "幻生系",
        "陽炎系",
        "氷河系",
        "電磁系",
        "大地系",
        "光芒系",
        "深淵系"
    };

    /// <summary>
    /// {0} fills the whole first line and the two fixed lines follow, so passing
    /// connectFailedMessage gives a three-line message. appliCloseMessageFormat below has the same
    /// shape with one fixed line.
    /// </summary>
    public const string reOperationMessageFormat = "{0}\n"
                                                   + "電波の良いところで\n"
                                                   + "再度操作を行ってください。";

    public const string appliCloseMessageFormat = "{0}\n"
                                                  + "一度アプリを落としてください。";

    public const string loginFailedMessage = "ログインに失敗しました。";

    public const string connectFailedMessage = "通信に失敗しました。";

    public const string authFailedMessage = "認証に失敗しました。";

    public const string updateCompleteText = "更新完了";

    public const string updateCompleteMessage = "更新が完了しました";

    public const string updateFailedText = "更新失敗";

    public const string updateFailedMessage = "更新に失敗しました。";

    public const string staminaRecoveryMessage = "スタミナを回復しました。";

    public const string digiStoneNotEnoughShopButtonText = "ショップへ";

    public const string connectErrorText = "通信エラー";

    /// <summary>
    /// Same text as tribeNameNotApplicable, declared separately.
    /// </summary>
    public const string gradeNameNotApplicable = "※該当なし";

    public const string tribeNameNotApplicable = "※該当なし";

    public const string confirmSaveSettingMainText = "設定の変更を保存しますか";

    public const string ageConfirmTitle = "年齢確認";

    public const string ageConfirmBirthdayText = "生年月日登録";

    public const string ageConfirmMessage = "あなたの年齢によって1ヶ月に購入できる金額が決まっています\n"
                                            + "必ず正しい生年月を入力してください。";

    public const string ageConfirmNoteText = "※後から変更することはできません";

    /// <summary>
    /// The age bands and amounts are fixed text, and the gaps are literal full-width spaces, not
    /// placeholders. Nothing in this string follows a limit value held in code.
    /// </summary>
    public const string ageConfirmLimitationText = "16歳未満　1ヶ月　5,000円まで\n"
                                                   + "20歳未満　1ヶ月　20,000円まで\n"
                                                   + "20歳以上　1ヶ月　制限なし";

    public const string confirmRegistContentsTitle = "登録内容の確認";

    /// <summary>
    /// {0} and {1} are inserted as passed, with no padding, so a month of 4 shows as "4", not "04".
    /// </summary>
    public const string confirmAgeInfoText = "【 {0}年 {1}月 】\n"
                                             + "ご覧の内容で登録します。\n"
                                             + "※一度登録すると変更することができません。";

    public const string alertRegistCompleteText = "登録が完了しました";

    public const string alertRegistFailedText = "登録に失敗しました。\n"
                                                + "お手数ですが、入力内容を確認のうえ\n"
                                                + "回線状態の良い場所でもう一度お試しください";

    public const string elementTypeTitleEvolve = "進化ベースデジモン選択";

    public const string elementTypeTitleMeal = "食事ベースデジモン選択";

    public const string elementTypeSetTitle = "研究{0}デジモン選択";

    public const string notHaveMeatTitle = "肉を所持していません";

    public const string notHaveMeatText = "「施設」から「肉畑」を建設して、肉を収穫しましょう";

    public const string notHaveButtonText = "施設へ";

    /// <summary>
    /// Four arguments, used out of order: {3} is the stone count to spend, {0} and {1} are the
    /// stamina values before and after, and {2} is the stones held. {0:D}, {1:D} and {2:D} need
    /// integer arguments, or FormatException is thrown. Passing 5, 105, 20, 1 gives
    /// "デジストーン1個使用して回復しますか？", then "スタミナ 5 -&gt; 105", then "デジストーン所持数:20".
    /// </summary>
    public const string confirmStaminaRecoveryMessage = "スタミナが足りません。\n"
                                                        + "デジストーン{3}個使用して回復しますか？\n"
                                                        + "スタミナ {0:D} -> {1:D}\n"
                                                        + "デジストーン所持数:{2:D}";

    /// <summary>
    /// Only one placeholder, placed inside the third line after "※".
    /// </summary>
    public const string confirmDigistoneNotEnoughMessage = "スタミナが足りません。\n"
                                                           + "デジストーンを所持していません。\n"
                                                           + "※デジストーン{0}個使用すると回復できます。";

    public const string cacheClearTitle = "キャッシュクリア";

    public const string successedCacheClear = "キャッシュクリアしました";

    public const string failedCacheClear = "キャッシュクリアに失敗しました";

    public const string digiDetailTitle = "デジモン詳細";

    public const string confirmGardenHatchng = "ふ化させますか？";

    public const string confirmGardenGrowth = "進化させますか？";

    public const string confirmMoveToGarden = "このデジモンをガーデンで育成させますか？";

    /// <summary>
    /// {0} is a stone count and {1} a remaining-time string on the second line. Both are needed.
    /// </summary>
    public const string gardenFastGrowthInfo = "デジストーン{0}個で今すぐ進化させますか？\n"
                                               + "残り時間：{1}";

    public const string digitamaStrokeMessage = "デジタマをなでよう";

    public const string digimonShininigMessage = "デジモンが光り輝きだした";

    public const string garderLaterGrowthText = "進化まであと";

    public const string gardenCautionText = "現在育成中の幼年期デジモンはいません。\n"
                                            + "一覧からデジモンを選ぶか、研究でデジタマにしましょう。";    

    public const string gardenListCautionText = "デジタマ・幼年期のデジモンはいません。\n"
                                                + "リンクキャプチャや研究をしましょう。";    

    public const string gardenGoodbyeWarning = "育成中";

    /// <summary>
    /// Two arguments. {0} precedes "しますか？" and {1} is appended after it, so passing textFarewell
    /// and an empty string gives "お別れしますか？".
    /// </summary>
    public const string farewellFormat = "{0}しますか？{1}";

    /// <summary>
    /// Starts with an ASCII space, so it can be appended to a level label without extra spacing.
    /// </summary>
    public const string facilityLeveMaxText = " (最大)";

    public const string friendshipStatusUpMessage = "友情度がアップしたので、{0}の\nステータスがアップしました。";

    public const string friendshipUpMessage = "友情度がアップしました。";

    public const string friendSearchTitle = "フレンド検索";

    public const string friendSearchIdErrMessage = "正しいIDではありません。\n再度入力してください。";

    public const string confirmFriendApplyMessage = "このユーザーに\nフレンド申請を出しますか？";

    public const string confirmFriendBlockMessage = "このユーザーはブロックされています\nプロフィール画面でブロックを解除しますか？";

    public const string confirmFriendDeleteMessage = "このフレンドを削除します。\n本当によろしいですか？";

    public const string confirmFriendApplyCancelMessage = "このフレンド申請を取り消します。\n本当によろしいですか？";

    public const string confirmFriendApplyConsentMessage = "このフレンドの申請を承諾します。\n本当によろしいですか？";

    public const string confirmFriendApplyNotConsentMessage = "このフレンドの申請を拒否します。\n本当によろしいですか？";

    public const string friendEmptyMessage = "フレンドはいません";

    public const string friendReqEmptyMessage = "申請中のユーザーはいません";

    public const string friendWaitingEmptyMessage = "未承認のユーザーはいません";

    public const string friendSelectMode = "まとめて選択";

    public const string friendReleaseTitle = "フレンド解除確認";

    /// <summary>
    /// The friend list counts here and below all take one number before "名". Passing 5 gives
    /// "5名のフレンドを解除しますか？".
    /// </summary>
    public const string friendReleaseMessage = "{0}名のフレンドを解除しますか？";

    public const string friendReleaseFinishTitle = "フレンド解除";

    public const string friendReleaseFinishMessage = "{0}名のフレンドを解除しました。";

    public const string friendApplyRelease = "申請取り消し";

    public const string friendApplyReleaseTitle = "申請取り消し確認";

    public const string friendApplyReleaseMessage = "{0}名への申請を取り消しますか？";

    public const string friendApplyReleaseFinishMessage = "{0}名への申請を取り消しました。";

    public const string friendAcceptTitle = "フレンド承認確認";

    public const string friendAcceptMessage = "{0}名からのフレンド申請を承認しますか？";

    public const string friendAcceptFinishTitle = "フレンド承認";

    public const string friendAcceptFinishMessage = "{0}名のフレンド申請を承認しました。";

    public const string friendRejectTitle = "フレンド拒否確認";

    public const string friendRejectMessage = "{0}名からのフレンド申請を拒否しますか？";

    public const string friendRejectFinishTitle = "フレンド拒否";

    public const string friendRejectFinishMessage = "{0}名のフレンド申請を拒否しました。";

    public const string textAccept = "承認";

    public const string textReject = "拒否";

    public const string textRelease = "解除";


    /// <summary>
    /// Three arguments: {0} a currency name, {1} an amount followed by "個", and {2} a count of
    /// draws. Passing textDigistone, 50 and 10 gives "デジストーン50個で、10回キャプチャしますか？".
    /// </summary>
    public const string confirmRunRareGashaMessage = "{0}{1}個で、{2}回キャプチャしますか？";

    /// <summary>
    /// Same as confirmRunRareGashaMessage but without "個" after {1}, so any unit must come with the
    /// argument itself.
    /// </summary>
    public const string confirmRunLinkGashaMessage = "{0}{1}で、{2}回キャプチャしますか？";

    /// <summary>
    /// Ends with a space, as does neededLinkPoint below, so a number appended directly is separated
    /// from the label.
    /// </summary>
    public const string neededDigistone = "必要デジストーン ";

    public const string neededLinkPoint = "必要リンクP ";

    public const string monsterAppearance = "出現デジモン";

    public const string relativeFrequency = "出現率";

    public const string digistoneNotEnoughMessage = "デジストーンが不足しています。";

    public const string tutorialRareGashaName = "チュートリアル限定キャプチャ";

    public const string leadReviewTitle = "才能メダル獲得おめでとうございます！";

    public const string leadReviewText = "研究で才能を付け替えて、\n"
                                         + "自分だけのデジモンを育てましょう！\n"
                                         + "才能メダルについて、レビューで自慢しませんか？";

    public const string digistoneBreakdownText = "デジストーン内訳";

    public const string presentHistoryText = "プレゼント履歴";

    public const string presentGetDateHead = "取得日:";

    public const string laboNotSelectedText = "ベースデジモン未選択";

    public const string laboSelectDigimonText = "ベースデジモンを選んでからパートナーデジモンを選んでください";

    public const string laboEmptyBaseSelectText = "ベースが選択されていません。";

    public const string confirmResearchText = "研究しますか？\n※2体のデジモンが1個のデジタマとなります";

    public const string laboNoUltimateText = "究極体未所持";

    public const string laboNoUltimateMessage = "研究には究極体が2体必要です";

    public const string laboMaxGardenMessage = "ガーデンが既に\n満員です。";

    public const string partnerAwakeing = "パートナーが覚醒済みです";

    public const string notOccurAnythingLabo = "メダルの付け替え、覚醒が発生しませんが";

    public const string confirmLaboratoryCheckTitle = "研究確認";

    public const string loginNaviMessageJoint = "と";

    /// <summary>
    /// Two entries, at index 0 and 1. Any other index throws IndexOutOfRangeException.
    /// </summary>
    public static readonly string[] loginNaviMessageHead = { "今日は", "次回は" };

    /// <summary>
    /// Also two entries. loginNaviMessageJoint holds the joining word that sits between items.
    /// </summary>
    public static readonly string[] loginNaviMessageTail = { "をＧＥＴ！", "が貰えますよ！" };

    public const string notEnoughMeatText = "肉不足";

    public const string notEnoughMeatMessage = "肉がありません";

    public const string maxLevelText = "最大レベル";

    public const string maxLevelMealMessage = "最大レベルのため、これ以上肉をあげられません。";
    
    public const string mealConsumptionText = "消費";

    /// <summary>
    /// One count before "件". For example, 7 gives "未受け取り7件".
    /// </summary>
    public const string presentNotReceiveNumText = "未受け取り{0}件";

    public const string presentNoneMessage = "プレゼントはありません。";

    public const string presentPossessionOverText = "所持数オーバー";

    public const string presentNotReceiveMessage = "所持数が上限に達していたためいくつかのプレゼントは\n受け取れませんでした";

    public const string presentNotReceiveAllMessage = "所持数が上限に達していたためプレゼントは\n受け取れませんでした";

    public const string presentReceiveMessage = "プレゼント受け取り";

    public const string presentUndefinedName = "???";

    public const string presentNotHistoryMessage = "プレゼント履歴はありません。";

    public const string presentReceiveLimitHead = "受取期限:";

    public const string modalSortTermText = "現在：";

    public const string newsTabTextAll = "全て";

    public const string newsTabTextEvent = "イベント";

    public const string newsTabTextManager = "運営";

    public const string optionEnvSettingText = "環境設定";

    public const string optionPushNoticeText = "プッシュ通知";

    /// <summary>
    /// Ends with a space, unlike textLastLogin, which holds the same words without it.
    /// </summary>
    public const string friendCheckLastLoginText = "最終ログイン ";

    public const string friendSearchDialogMessage = "友達のユーザーコードを入力して\n申請をおこなってください";

    public const string friendSearchBtnText = "検索する";

    public const string friendAdviceText = "ユーザーコード入力";

    public const string profileChangeTitle = "プロフィールの変更";

    public const string confirmpPofileChangeMessage = "プロフィール内容が変更されています。\n変更を保存しますか？";

    public const string commentChangeTitle = "コメントの変更";

    public const string confirmCommentChangeMessage = "コメントの内容が変更されています。\n変更を保存しますか？";

    public const string nicknameChangeTitle = "ニックネームの変更";

    public const string confirmNicknameChandeMessage = "ニックネームの内容が変更されています。\n変更を保存しますか？";

    public const string alertUnusableCharaMessage = "使用できない文字が含まれています";

    public const string alertUnusableMarkMessageDetail = "入力された文字の中に、絵文字、記号などの使用できない文字が含まれています。\n入力内容を確認の上、もう一度お試しください。";

    public const string alertTooManyCharaMessage = "文字数オーバー";

    /// <summary>
    /// The limits 10 and 30 are part of the text, and the group-name message at
    /// alertTooManyChatGroupMessage states different limits in its own text.
    /// </summary>
    public const string alertTooManyCharaMessageDetail = "文字数がオーバーしています。\nニックネームは10文字以内\nコメントは30文字以内で入力してください。";

    public const string userCodeCopyCompleteText = "コピー完了";

    public const string userCodeCopyCompleteMessage = "ユーザーコードを\nクリップボードにコピーしました";

    public const string getProfileInfoText = "プロフィール情報取得";

    public const string profileUpdateErrorTitle = "通信エラー";

    public const string profileUpdateErrorMassage = "通信エラーが発生しました。\n"
                                                    + "通信環境の良いところで\n"
                                                    + "再度アクセスしなおしてください。";

    public const string blockListTitle = "ブロック一覧";

    public const string questDetailGetExp = "獲得EXP";

    public const string questDetailGetCluster = "獲得";

    public const string questDetailGetStamina = "消費スタミナ";

    public const string digistoneShopName = "デジストーン・ショップ";

    public const string legalSpecificNoticeText = "特定商取引法に基づく表記";

    public const string legalFundsNoticeText = "資金決済法に基づく表記";

    public const string confirmReinforcementTitle = "強化確認";

    public const string confirmReinforcementMessage = "パートナーデジモンがいなくなりますが、{0}させますか？";

    public const string confirmMaxLvReinforcementMessage = "ベースデジモンのレベルが最大ですが{0}しますか？";

    /// <summary>
    /// Prefix fragment without placeholders. Joining warningExecText_F with warningExecText_B reads
    /// "※覚醒済みのデジモンが含まれています", and joining it with warningExecText_B2 reads "※以上のデジモンが含まれています".
    /// </summary>
    public const string warningReinforcementText_F = "※強化パートナーに";

    public const string warningExecText_F = "※";

    public const string warningExecText_B = "覚醒済みのデジモンが含まれています";

    public const string warningExecText_B2 = "以上のデジモンが含まれています";

    public const string confirmSaleCheckTitle = "お別れ確認";

    public const string confirmSaleCheckMessage = "上記デジモンとお別れします。よろしいですか？";

    public const string confirmSaleCheckClusterTitle = "取得";

    public const string inheritName = "継承名";

    public const string confirmInheritCheckTitle = "継承確認";

    public const string confirmInheritCheckMessage = "上記の継承技を継承します。\nよろしいですか？\n※パートナーデジモンはデータに戻ります。";

    public const string toleranceLabel = "耐性";

    public const string arousalPartnerLabel = "パートナーデジモン";

    public const string arousalExecText = "決定";

    public const string confirmArousalCheckTitle = "耐性変化確認";

    public const string confirmArousalMessage = "上記のデジモンで{0}します。\nよろしいですか？";

    /// <summary>
    /// Begins with \n, so appending it to another message puts the note on a new line without a
    /// separate break.
    /// </summary>
    public const string confirmArousalMessageAnnotation = "\n※パートナーデジモンはデータに戻ります。";

    public const string confirmArousalMessageYes = "はい";

    public const string confirmArousalMessageNo = "いいえ";

    public const string confirmEvolutionCheckTitle = "進化確認";

    public const string noEvolutionItemMessage = "究極体の進化素材を所持していません";

    public const string successionNotEnoughLevelMessage = "継承させるには、パートナーの\nデジモンのレベルが最大で\nある必要があります。";

    public const string successionSameSkillErrorMessage = "同一継承スキルのため\n実行できません。";

    public const string takeoverCopyedMessage = "引き継ぎコードを\nクリップボードにコピーしました";

    public const string takeoverCopyedCompleteText = "コピー完了";

    public const string takeoverExpireTimeHeadString = "有効期限:";

    public const string takeoverUserIdHeadString = "あなたのユーザーコード:";

    public const string successTakeoverTitle = "引き継ぎ成功";

    public const string successTakeoverText = "引き継ぎに成功しました。\nアプリを再起動します。";

    public const string takeoverFailedTitle = "引き継ぎ失敗";

    public const string takeoverFailedMessage = "引き継ぎに失敗しました。\n引き継ぎコード・ユーザーコードを\n確認の上、もう一度入力してください。";

    public const string partySettingShortageMessage = "空のパーティがあります。\n全部設定してください。";

    public const string confirmPartyChangeMessage = "パーティの内容に変更が\nありました。\n変更を保存しますか？";

    public const string partyNotApplicableText = "該当がありません";

    public const string gashaNotValidMessage = "現在、有効なキャプチャがありません。";

    public const string assetBundleDownload = "ダウンロード中";

    public const string screenDownloadText = "ダウンロード中・・・";

    public const string menuCampTop = "キャンプトップ";

    public const string menuMonsterList = "モンスター一覧";

    public const string clearingHouseTitle = "交換所";

    public const string limitTimeText = "【有効期限】";

    public const string unlimitText = "制限なし";

    public const string exchangeItemConfirmTitle = "交換確認";

    /// <summary>
    /// Three arguments: {0} the item given up, {1} the amount consumed and {2} the item received.
    /// Passing only two throws FormatException.
    /// </summary>
    public const string exchangeItemConfirmText = "{0}を{1}消費して\n{2}と交換しますか？";

    public const string exchangeItemRecievedText = "交換アイテム受け取り";

    public const string googlePlayGamesLogOutConfirmTitle = "ログアウト確認";

    public const string googlePlayGamesLogOutConfirmInfo = "ログアウトしますか？";

    public const string googlePlayGamesLogOutTitle = "ログアウト";

    public const string googlePlayGamesLogOutInfo = "ログアウトしました";

    public const string confirmEvolutionMessage = "進化させますか？";

    public const string confirmModeChangeMessge = "モードチェンジさせますか？\nモードチェンジしてもLV、最大LV、EXP、才能のステータスは変化しません";

    /// <summary>
    /// {0} is the action word and is followed directly by "させる". Passing textEvolution gives
    /// "進化させるためにはレベルを\n最大にする必要があります。".
    /// </summary>
    public const string warningNotEnoughLevelMessage = "{0}させるためにはレベルを\n最大にする必要があります。";

    public const string warningNotEnoughMoneyMessage = "クラスタが足りません。";

    public const string warningLockMessage = "ロックされているため、{0}できません";

    public const string evolutionQuestionText = "？？？？";

    /// <summary>
    /// A single {0} followed by "可能". evolutionImpossibleText below has the same shape with "不可".
    /// </summary>
    public const string evolutionPossibleText = "{0}可能";

    public const string evolutionImpossibleText = "{0}不可";

    public const string notEnoughLevelText = "レベル不足";

    public const string evolutionModeChangeText = "モードチェンジ";

    public const string evolutionModeChangeBtnText = "モード\nチェンジ";

    public const string L_INIT_STORE_ERROR_TITLE = "課金機能の初期化エラー";

    public const string L_INIT_STORE_ERROR_MESSAGE_1 = "購入済の商品の\n有効化に失敗しました。";

    public const string L_INIT_STORE_ERROR_MESSAGE_2 = "課金機能を利用できない状態です。\nご利用端末の設定を、ご確認ください。";

    public const string storeTitle = "デジストーン購入";

    /// <summary>
    /// Has no placeholder. Placed in front of a count and storeMessageSuccess_2, it reads as one
    /// message: with 100 in between it gives "デジストーンが100個\n増えました！".
    /// </summary>
    public const string storeMessageSuccess_1 = "デジストーンが";

    public const string storeMessageSuccess_2 = "個\n増えました！";

    public const string storeTitleRestore = "デジストーン反映";

    public const string storeMessageSuccess_Restore = "以前購入したデジストーンが反映されました。";

    public const string storeTitleError = "購入失敗";

    public const string storeMessageNotPermit = "端末の設定で課金が許可されていません。\n端末の設定をご確認ください。";

    /// <summary>
    /// Several of the store messages from here on hold identical text, yet each is a separate
    /// constant, so the messages for different error codes can be reworded independently.
    /// </summary>
    public const string storeMessageUnexpectedError = "予期せぬエラーが発生しました。\nアプリを再起動しても症状が改善しない場合は\nタイトルの「お問い合わせ」よりお問い合わせください。";

    public const string storeMessageBuyCancel = "購入がキャンセルされました。";

    public const string storeMessageBuyFailed = "購入処理中に通信エラーが発生しました。\n電波の良いところでもう一度お試しください。";

    public const string storeMessageAllreadyBuy = "このアイテムは既に購入済みです。";

    public const string storeMessageProductIdError = "データの不整合が発生しました。\nアプリを再起動しても解決しない場合は\nタイトルの「お問い合わせ」よりお問い合わせください。";

    public const string storeMessageStoreError = "ストアエラーが発生しました。\n時間を置いてもう一度お試しください。";

    public const string storeMessageStoreDetailError = "ストアエラーが発生しました。\n時間を置いてもう一度お試しください。";

    public const string storeMessageNoPermitByClient = "データの不整合が発生しました。\nアプリを再起動しても解決しない場合は\nタイトルの「お問い合わせ」よりお問い合わせください。";

    public const string storeMessagePaymentReqError = "データの不整合が発生しました。\nアプリを再起動しても解決しない場合は\nタイトルの「お問い合わせ」よりお問い合わせください。";

    public const string storeMessageAndroidConsumeError = "購入処理にエラーが発生しました。\nアイテムが付与されない場合は\nアプリを再起動してください。";

    public const string storeMessageGoogleAccountOut = "ログインしていないか、初期化に失敗しました。\nログインし直すか、アプリを再起動してください。";

    public const string storeMessageReceiptGetError = "購入処理にエラーが発生しました。\nアイテムが付与されない場合は\nアプリを再起動してください。";

    /// <summary>
    /// {0} sits right before the second line's instructions. Passing string.Empty gives the plain
    /// instruction, while passing L_UPPER_LIMIT_HOUSE_MESSAGE inserts its text, whose own trailing
    /// \n starts a further line.
    /// </summary>
    public const string L_UPPER_LIMIT_GASHA_MESSAGE = "ハウスのデジモン所持数が上限に達しているためキャプチャできません\n{0}強化・お別れをして所持数を空けてください";

    public const string L_UPPER_LIMIT_PRESENTS_MESSAGE = "ハウスのデジモン所持数が上限に達しているため受け取る事ができません\n{0}強化・お別れをして所持数を空けてください";

    public const string L_UPPER_LIMIT_QUEST_MESSAGE = "ハウスのデジモン所持数が上限に達しているためクエストに入れません\n{0}強化・お別れをして所持数を空けてください";

    /// <summary>
    /// Ends with a line break, so any text placed after it begins on the next line.
    /// </summary>
    public const string L_UPPER_LIMIT_HOUSE_MESSAGE = "ハウスをアップグレードするか\n";

    public const string L_DUNGEON_RESULT_NAME = "〜{0}〜";

    /// <summary>
    /// The three-minute rate is literal text, and only the total time is filled in through {0}.
    /// </summary>
    public const string L_STAMINA_RECOVER_TIME_MESSAGE = "1回復につき3分、全回復まで{0}";

    /// <summary>
    /// {1:D2} and {2:D2} pad to two digits and need integer arguments. Passing 1, 5 and 7 gives
    /// "1時05分07秒", while the hour in {0} is not padded.
    /// </summary>
    public const string L_STAMINA_RECOVER_TIME_HMS = "{0}時{1:D2}分{2:D2}秒";

    public const string L_STAMINA_RECOVER_TIME_MS = "{0:D2}分{1:D2}秒";

    public const string L_STAMINA_RECOVER_TIME_S = "{0:D2}秒";

    public const string L_STAMINA_MAX_MESSAGE = "スタミナＭＡＸです";

    public const string L_STAMINA_RECOVER_TIME_MESSAGE_QUEST = "1回復につき3分、全回復まで残り{0}";

    public const string L_STAMINA_NOT_ENOUGH_MESSAGE = "スタミナが足りません。";

    /// <summary>
    /// One argument for the facility name, placed before "の解放条件".
    /// </summary>
    public const string L_FACILITY_SHOP_CONDITION_TITLE = "{0}の解放条件";

    public const string L_FACILITY_SHOP_CONDITION_MESSAGE_UNKNOW = "？？？？？";

    public const string battleExpiredMessage = "期間が切れたのでバトルの報酬は受け取れませんでした";

    public const string battleFailedMessage = "バトルに敗北しました。ファームへ戻ります";

    public const string getDataFailedTitle = "データ取得";

    public const string assetDataConnectErrorMessage = "電波の良いところで\n再度実行してください。";

    public const string recoveryBattleTitle = "バトル復帰";

    public const string confirmRecoveryBattleMessage = "中断されたバトルがあります。\nバトルを再開しますか？\n※再開しない場合は、消費したデジストーンは戻りません";

    public const string RAMAIN_MESSAGE = "あと";

    public const string BATTLE_RESULT_LEVEL = "Lv.";

    public const string BATTLE_RESULT_LEVEL_MAX = "MAX";

    public const string firstClearMessageFormat = "初クリア報酬で\nデジストーン{0}個獲得しました";

    /// <summary>
    /// Three arguments: {0} an ordinal count, {1} an item name and {2} an amount.
    /// friendFirstLinkBonusMessageFormat below takes the same three in the same order.
    /// </summary>
    public const string firstLinkBonusMessageFormat = "初リンク{0}人目達成！ {1}{2}個獲得！";

    public const string friendFirstLinkBonusMessageFormat = "フレンド初リンク{0}人目達成！ {1}{2}個獲得！";

    public const string requestNow = "申請済み";

    public const string requestStay = "承認待ち";

    public const string L_CAMPAIGN_END_TITLE = "キャンペーン終了";

    public const string L_CAMPAIGN_END_MESSGE = "キャンペーン期間が終了しました。\nファームへ戻ります。";

    public const string L_CAMPAIGN_STARTED_MESSGE = "通信エラーが発生しました。\nファームへ戻ります。";

    public const string BANNER_TO_PAGE = "へ";

    public const string L_FACILITY_SELL_TITLE = "売却の確認";

    public const string L_FACILITY_SELL_MESSAGE = "{0}を売却しますか？\nクラスタ{1}";

    public const string L_FACILITY_UPGRADE_TITLE = "アップグレードの確認";

    /// <summary>
    /// Four arguments: {0} a facility name, {1} and {2} on the second line separated by a space,
    /// and {3} a number of seconds. Fewer than four throws FormatException.
    /// </summary>
    public const string L_FACILITY_UPGRADE_MESSAGE = "{0}をアップグレードしますか？\n{1} {2}\nアップグレード時間 {3}秒";

    public const string L_EDIT_CLOSE_TITLE = "終了確認";

    public const string L_EDIT_CLOSE_MESSAGE = "編集が完了していません。\n変更前の状態に戻りますが\nよろしいですか？";

    public const string L_EDIT_SAVE_TITLE = "保存確認";

    public const string L_EDIT_SAVE_MESSAGE = "編集した内容を保存しますか？";

    /// <summary>
    /// A level number joined straight after "Lv", so 3 gives "Lv3". L_EDIT_BUTTON_LEVEL_ZERO is a
    /// separate caption with no number.
    /// </summary>
    public const string L_EDIT_BUTTON_LEVEL = "Lv{0}";

    public const string L_EDIT_BUTTON_LEVEL_ZERO = "建設中";

    public const string L_EDIT_BUTTON_COUNT = "x{0}";

    public const string L_SHOP_MAX_NUM_TITLE = "最大建築数";

    public const string L_SHOP_MAX_NUM_MESSAGE = "この施設は、これ以上建てられません。";

    public const string L_SHOP_LIMIT_NUM_MESSAGE = "建設数が上限に達しています";

    public const string L_SHOP_BUILD_MAX_NUM_TITLE = "同時建築数";

    public const string L_SHOP_BUILD_MAX_NUM_MESSAGE = "これ以上、同時に建てられません。";

    public const string L_SHOP_BUILD_MAX_NUM_UPGRADE_MESSAGE = "これ以上、同時にアップグレードできません。";

    public const string L_FACILITY_INFO_TITLE = "{0}\u3000Lv.{1}";

    public const string L_FACILITY_BUTTON_LABEL = "{0}\u3000Lv.{1}";

    public const string L_SHOP_TITLE = "施設";

    public const string L_SHOP_TAB_1 = "施設";

    public const string L_SHOP_TAB_2 = "飾り";

    public const string L_UPGRADE_NAME = "{0}\u3000Lv.{1}";

    /// <summary>
    /// A bare "{0}", so formatting returns just the argument's default string form. For example,
    /// 1200 gives "1200". L_UPGRADE_COST has the same form.
    /// </summary>
    public const string L_UPGRADE_POSSESSION_DETAIL = "{0}";

    public const string L_UPGRADE_COST_INFO = "消費";

    public const string L_UPGRADE_COST = "{0}";

    /// <summary>
    /// The build-time formats from here to L_UPGRADE_BUILD_TIME_SECONDS insert numbers without
    /// padding, so 2 days and 5 hours gives "2日5時間".
    /// </summary>
    public const string L_UPGRADE_BUILD_TIME_DAY = "{0}日";

    public const string L_UPGRADE_BUILD_TIME_DAY_HOUR = "{0}日{1}時間";

    public const string L_UPGRADE_BUILD_TIME_HOUR = "{0}時間";

    public const string L_UPGRADE_BUILD_TIME_HOUR_MINUTES = "{0}時間{1}分";

    public const string L_UPGRADE_BUILD_TIME_MINUTES = "{0}分";

    public const string L_UPGRADE_BUILD_TIME_MINUTES_SECONDS = "{0}分{1}秒";

    public const string L_UPGRADE_BUILD_TIME_SECONDS = "{0}秒";

    /// <summary>
    /// Same format as L_SHORT_CUT_ERROR_TITLE, but declared separately. The argument is placed
    /// directly before "不足".
    /// </summary>
    public const string L_UPGRADE_ERROR_TITLE = "{0}不足";

    public const string L_UPGRADE_ERROR_MESSAGE = "アップグレードするための{0}が\n足りません。";

    public const string L_UPGRADE_HARVEST_ALERT_TITLE = "アップグレード確認";

    public const string L_UPGRADE_HARVEST_ALERT_MESSAGE = "肉の最大収穫数が最大所持数を超えますが\nアップグレードしますか？";

    public const string L_UPGRADE_HARVEST_ALERT_MESSAGE_LOSTMEAT = "アップグレードを行うと、\n収穫していない肉が消滅しますが\nよろしいですか？";

    public const string L_INFO_NAME = "{0}\u3000Lv.{1}";

    public const string L_FACILITY_SHORTENING_TITLE = "時間短縮";

    public const string L_FACILITY_SHORTENING_MESSAGE = "すでに建設が完了しています。\nデジストーンは消費されませんでした。";

    public const string L_SHORT_CUT_ERROR_TITLE = "{0}不足";

    public const string L_SHORT_CUT_ERROR_MESSAGE = "時間短縮するための{0}が\n足りません。";

    public const string L_SHORT_CUT_BUILD_TITLE = "建築の時間短縮";

    public const string L_SHORT_CUT_BUILD_MESSAGE = "{0}を使って\n建築を完了させますか？";

    public const string L_SHORT_CUT_UPGRADE_TITLE = "アップグレードの時間短縮";

    public const string L_SHORT_CUT_UPGRADE_MESSAGE = "{0}を使って\nアップグレードを完了させますか？";

    public const string L_CONSTRUCTION_TIME_MESSAGE = "残り";

    /// <summary>
    /// Unlike the L_STAMINA_RECOVER_TIME_* formats, these countdown formats have no D2 padding, so
    /// 2 hours 5 minutes shows "2時間5分".
    /// </summary>
    public const string L_CONSTRUCTION_TIME_COUNT_DAY = "{0}日";

    public const string L_CONSTRUCTION_TIME_COUNT_HOUR = "{0}時間{1}分";

    public const string L_CONSTRUCTION_TIME_COUNT_MINUTES = "{0}分{1}秒";

    public const string L_CONSTRUCTION_TIME_COUNT_SECONDS = "{0}秒";

    public const string L_CONSTRUCTION_TIME_COMPLETED = "タッチ";

    public const string L_MEAT_HARVEST_ALERT_TITLE = "肉の所持上限";

    public const string L_MEAT_HARVEST_ALERT_MESSAGE = "収穫できる肉の数が上限を超えています。\n倉庫のレベルを上げてください。";

    public const string L_MEAT_HARVEST_ALERT_MESSAGE_BUILD = "収穫できる肉の数が上限を超えています。\n倉庫を建てると肉の所持上限が増えます。";

    public const string L_MEAT_HARVEST_ALERT_MESSAGE_LVMAX = "収穫できる肉の数が上限を超えています。";

    public const string L_BUILD_NEWWORK_ERROR_TITLE = "通信エラー";

    public const string L_BUILD_NEWWORK_ERROR_MESSAGE = "建設に失敗しました。";

    public const string JSON_PARSE_ERROR_TITLE = "データエラー";

    public const string JSON_PARSE_ERROR_MESSAGE = "データの不整合が発生しました。\nアプリを再起動しても解決しない場合は\nタイトルの「お問い合わせ」よりお問い合わせください。";

    public const string NETWORK_TIMEOUT_ERROR_TITLE = "タイムアウト";

    public const string NETWORK_TIMEOUT_ERROR_MESSAGE = "接続がタイムアウトしました。";

    public const string NETWORK_RE_CONNECTION_MESSAGE = "再接続を行います。";

    public const string WWW_ERROR_TITLE = "データ取得失敗";

    public const string WWW_ERROR_MESSAGE = "データの取得に失敗しました。";

    /// <summary>
    /// {0} fills the first line and two fixed lines follow it, the same shape as
    /// reOperationMessageFormat but with different wording.
    /// </summary>
    public const string ERROR_MESSAGE_BASE = "{0}\n本体設定をお確かめの上、通信環境の良いところで\n再度アクセスしなおしてください。";

    public const string EXTEND_BUILD_ERROR_TITLE_0 = "クラスタ不足";

    public const string EXTEND_BUILD_ERROR_TITLE_1 = "建設上限数";

    public const string EXTEND_BUILD_ERROR_MESSAGE_0 = "クラスタが不足しているため\n建設できません。";

    public const string EXTEND_BUILD_ERROR_MESSAGE_1 = "この飾りの建設上限数のため\n建設できません。";

    public const string resultUpdateText = "リザルト更新";

    public const string resultUpdateMessage = "リザルト更新しました！";

    public const string PARTY_SELECT_TITLE = "パーティ選択";

    public const string PARTY_USING_WARNING = "パーティ\n編成中";

    public const string PARTY_USING_WARNING_2 = "";

    /// <summary>
    /// One EXP count placed after "あと". For example, 120 gives "あと120EXPでLv.UP".
    /// </summary>
    public const string LEVEL_UP_FORMAT = "あと{0}EXPでLv.UP";

    public const string LOCKED_TITLE = "ロック不可";

    public const string LOCKED_BASE_WARNING = "ベースとして選択されているためロックできません";

    public const string LOCKED_PARTNER_WARNING = "パートナーとして選択されているためロックできません";

    public const string LOCKED_FAREWELL_WARNING = "お別れの対象として選択されているためロックできません";

    /// <summary>
    /// The sort-order names from here to sortTypeNameTribe are independent consts. The ones built
    /// on stat labels repeat those labels' text rather than referencing them.
    /// </summary>
    public const string sortTypeNameDate = "入手順";

    public const string sortTypeNameRare = "覚醒順";

    public const string sortTypeNameLevel = "Lv順";

    public const string sortTypeNameHp = "HP順";

    public const string sortTypeNameAtk = "ATK順";

    public const string sortTypeNameDef = "DEF順";

    public const string sortTypeNameSAtk = "S-ATK順";

    public const string sortTypeNameSDef = "S-DEF順";

    public const string sortTypeNameSpd = "SPD順";

    public const string sortTypeNameLuck = "運順";

    public const string sortTypeNameFriendship = "友情値順";

    public const string sortTypeNameGrade = "進化順";

    public const string sortTypeNameTribe = "種族順";

    public const string L_MISSION_TITLE = "ミッション";

    public const string L_MISSION_TAB_1 = "デイリーミッション";

    public const string L_MISSION_TAB_2 = "累積ミッション";

    public const string COMPLETE = "COMPLETE!";

    public const string L_MISSION_CELL_AR = "達成状況";

    public const string L_MISSION_CELL_BTN_NOT_COMP = "未達成";

    public const string L_MISSION_CELL_BTN_NOT_REC = "達成";

    public const string L_MISSION_CELL_BTN_RECIEVED = "達成済み";

    public const string L_MISSION_CELL_BTN_QUEST = "クエスト";

    public const string L_MISSION_CELL_BTN_MEAT = "ファーム";

    public const string L_MISSION_CELL_BTN_REINFORCE = "強化";

    public const string L_MISSION_CELL_BTN_GASHA = "キャプチャ";

    public const string L_MISSION_CELL_BTN_MEAL = "食事";

    public const string L_MISSION_CELL_BTN_EVOLUTION = "進化";

    public const string L_MISSION_CELL_BTN_SUCCESSION = "継承";

    public const string L_MISSION_CELL_BTN_LABORATORY = "研究";

    public const string L_MISSION_CELL_BTN_FRIEND = "フレンド";

    public const string L_RECIEVED_POPUP_TITLE = "ミッション達成";

    /// <summary>
    /// Two arguments joined by "×". An item name and 3 give "&lt;name&gt;×3がプレゼントに贈られました".
    /// </summary>
    public const string L_RECIEVED_POPUP_FORMAT = "{0}×{1}がプレゼントに贈られました";

    /// <summary>
    /// The purchase messages from here to purchaseMessageUnexpectedError are plain text with no
    /// placeholders. Two of them read differently from the storeMessage* texts for similar cases.
    /// </summary>
    public const string purchaseMessageErrorNone = "Error None";

    public const string purchaseMessageNotPermit = "課金が許可されていない";

    public const string purchaseMessagePurchaseCancel = "課金処理がキャンセルされた";

    public const string purchaseMessageErrorRetutnApple = "APPLEのサーバにリクエストしたらエラーが返された";

    public const string purchaseMessageTransactionNotComplete = "未完了のトランザクションがある";

    public const string purchaseMessageAllreadyBuyItem = "対象の非消費のアイテム\u3000既に購入されている.";

    public const string purchaseMessageTrunsactionEndFailed = "トランザクションの終了(アイテムの消費処理)に失敗した";

    public const string purchaseMessageUnexpectedError = "予期せぬエラー";

    public const string FARM_EDIT_MESSAGE = "施設配置編成中。格納を選択すると、\nファーム内のすべての施設を画面下のエリアに一時的に格納できます。";

    public const string backKeyBackToTitle_Title = "";

    public const string backKeyBackToTitle_Msg = "タイトルへ戻りますか？";

    public const string backKeyAppQuit_Title = "";

    public const string backKeyAppQuit_Msg = "アプリを終了しますか？";

    public const string shopMaintenance_Title = "メンテナンス中";

    public const string shopMaintenance_Info = "現在は購入できません。";

    public const string L_TUTORIAL_SELECT_MONSTER_SUBMIT_MESSAGE = "このデジモンにする";

    public const string L_TUTORIAL_SELECT_MONSTER_POPUP_SUBMIT_TITLE = "デジモン決定";

    public const string L_TUTORIAL_SELECT_MONSTER_POPUP_SUBMIT_MESSAGE_RESULT = "{0}でゲームを始めますか？\nあとで変更することはできません";

    public const string L_TUTORIAL_SELECT_MONSTER_POPUP_SUBMIT_YES = "はい";

    public const string L_TUTORIAL_SELECT_MONSTER_POPUP_SUBMIT_NO = "いいえ";

    public const string L_TUTORIAL_NAME_INPUT_INPUT_DEFAULT_NAME = "リンクス";

    public const string L_TUTORIAL_NAME_INPUT_INPUT_ADVICE = "※名前は後からでも変更できます";

    public const string L_TUTORIAL_NAME_INPUT_INPUT_SUBMIT = "決定";

    public const string L_TUTORIAL_NAME_INPUT_POPUP_SUBMIT_TITLE = "名前決定";

    public const string L_TUTORIAL_NAME_INPUT_POPUP_SUBMIT_MESSAGE_RESULT = "{0}でゲームを始めますか？";

    public const string L_TUTORIAL_NAME_INPUT_POPUP_SUBMIT_YES = "はい";

    public const string L_TUTORIAL_NAME_INPUT_POPUP_SUBMIT_NO = "いいえ";

    public const string L_EVENT_TIME_COUNT_DOWN_HOUR = "終了まで残り {0}時間{1}分";

    /// <summary>
    /// Five arguments. {1} to {4} use D2, so they need integers and pad to two digits: month 4
    /// becomes "04" and minute 0 becomes "00", while {0} is written unpadded.
    /// </summary>
    public const string L_EVENT_TIME_LIMIT_DATE = "{0}年{1:D2}月{2:D2}日{3:D2}:{4:D2}まで";

    /// <summary>
    /// The minutes and seconds here are not padded, unlike L_STAMINA_RECOVER_TIME_MS, so 1 minute 5
    /// seconds gives "1分5秒".
    /// </summary>
    public const string L_EVENT_TIME_COUNT_DOWN_MINUTES = "終了まで 残り{0}分{1}秒";

    public const string L_EVENT_TIME_COUNT_DOWN_SECONDS = "終了まで 残り{0}秒";

    public const string L_EVENT_TIME_COUNT_DOWN_END = "イベント終了";

    public const string L_DATA_ERROR_TITLE = "データエラー";

    public const string L_DATA_ERROR_MESSAGE_IO = "データの書き込みに失敗しました。ストレージの空き容量をお確かめください。";

    public const string L_DATA_ERROR_MESSAGE_SECURITY = "データの書き込み権限が無いため失敗しました。権限をお確かめください。";

    public const string L_DATA_ERROR_MESSAGE_OTHER = "データの書き込みに失敗しました。";

    public const string multiContinueWaitTitle = "コンティニュー待機";

    public const string multiContinueWaitMessage = "オーナーのコンティニューの選択の待機中です。\nもうしばらくお待ち下さい。";

    /// <summary>
    /// One of the few English-only texts, with no placeholder.
    /// </summary>
    public const string multiWaitNetworking = "Thinking...";

    public const string multiGotoFarm = "通信が切断されたため、\nバトルを終了します。";

    public const string multiMonsterButtonYou = "あなた";

    public const string multiCountDown = "あと";

    public const string multiX2Warning = "オーナーのみ\n変更可能です";

    public const string multiErrorBattleEnd = "オーナーの通信が切断されたため、\nバトルを終了します。";

    public const string multiFailedExtendMessage = "以降は、オーナーが操作できます。";

    public const string multiFailedExtendContinueMessage = "※リタイアしたメンバーのデジモンはオーナーが操作できます";

    /// <summary>
    /// One name argument before "さん".
    /// </summary>
    public const string multiContinueFailedFormat = "{0}さんが退出しました。";

    public const string multiTurn = "ターン";

    public const string multiYourTurn = "あなたのターンです";

    public const string multiRemainingTurn = "あなたのターンまであと";

    public const string currencyMark = "￥";

    public const string alertCloseButton = "閉じる";

    public const string alertRetryButton = "リトライ";

    public const string alertToTitleButton = "タイトルへ";

    public const string alertLoadTitle = "読込失敗";

    public const string alertResourceNotFound = "ファイルが存在しませんでした。";

    public const string alertMemoryShortage = "メモリ不足により読み込めませんでした。";

    public const string masterDataLoadDescription = "ファームデータ構築中...";

    public const string maintenanceTitle = "メンテナンス";

    public const string maintenanceMessage = "ただいまメンテナンス中です。\n大変申し訳ございませんが、メンテナンス終了後に\n再度アクセスしなおしてください";

    public const string CONTACT_WINDOW_TITLE = "お問い合わせ";

    public const string CONTACT_WINDOW_DESCRIPTION = "お問い合わせフォームをご利用の際は\n下記のコードの添付をお願いします。";

    public const string CONTACT_WINDOW_WARNING_MESSAGE = "※お問い合わせコードは絶対他人に教えないでください。\nお問い合わせコードを紛失された場合は、\nいかなるサポートもお受けすることはできません。";

    public const string CONTACT_WINDOW_BUTTON_TEXT = "コピーしてお問い合わせへ移動";

    /// <summary>
    /// Five entries, with index 0 empty. Index 3 takes textApplying. The profileLinkTitle,
    /// profileLinkMessage, profileLinkResultTitle and profileLinkResultMessage arrays below also
    /// have five entries, with an empty slot at 0 and, going by their text, the same four actions
    /// at 1 to 4.
    /// </summary>
    public static readonly string[] profileLinkBtnText = {
                                                             "",
                                                             "解除する",
                                                             "申請する",
                                                             textApplying,
                                                             "承認する"
                                                         };

    public static readonly string[] profileLinkTitle = {
                                                           "",
                                                           "フレンド登録を解除する",
                                                           "フレンド申請する",
                                                           "申請の取り消し",
                                                           "申請の承認"
                                                       };

    public static readonly string[] profileLinkMessage = {
                                                             "",
                                                             "フレンド登録を解除します",
                                                             "フレンド申請を送ります",
                                                             "フレンド申請を取り消します",
                                                             "フレンド申請を承認します"
                                                         };

    public static readonly string[] profileLinkResultTitle = {
                                                                 "",
                                                                 "フレンド登録解除完了",
                                                                 "申請送信完了",
                                                                 "申請取り消し完了",
                                                                 "フレンド登録完了"
                                                             };

    public static readonly string[] profileLinkResultMessage = {
                                                                   "",
                                                                   "フレンド登録を解除しました",
                                                                   "フレンド申請を送信しました",
                                                                   "フレンド申請を取り消しました",
                                                                   "フレンドに登録しました"
                                                               };

    /// <summary>
    /// From here the members are static readonly rather than const, so they are set when the type
    /// initializes and can't be used as switch case labels or attribute arguments.
    /// </summary>
    public static readonly string profileBlockTitle0 = "ブロック";

    public static readonly string profileBlockTitle1 = "ブロック解除";

    /// <summary>
    /// The + of two literals is still folded into one string by the compiler, even though the field
    /// is static readonly rather than const.
    /// </summary>
    public static readonly string profileBlockSetMessage = "このユーザーをブロックしますか？\n"
                                                 + "※フレンドの場合、フレンドが解除されます。";

    public static readonly string profileBlockResetMessage = "このユーザーのブロックを解除しますか？";

    public static readonly string profileBlockSetCompleteMessage = "このユーザーをブロックしました。";

    public static readonly string profileBlockResetCompleteMessage = "このユーザーのブロックを解除しました。";

    /// <summary>
    /// One number before "人", for example 50 giving "ブロック人数は最大50人までです。".
    /// </summary>
    public static readonly string profileBlockMaxError = "ブロック人数は最大{0}人までです。";

    public static readonly string profileVisit = "訪問";


    /// <summary>
    /// Same text as L_QUEST_STAMINA_NOT_ENOUGH_TITLE, but a separate field.
    /// </summary>
    public static readonly string L_QUEST_TAB_LEFT_TITLE = "クエスト";

    /// <summary>
    /// Copies the value of the textEvent const into a static readonly field at type initialization.
    /// </summary>
    public static readonly string L_QUEST_TAB_RIGHT_TITLE = textEvent;

    public static readonly string L_QUEST_TOP_TITLE = "クエスト選択";

    public static readonly string L_QUEST_STAMINA_NOT_ENOUGH_TITLE = "クエスト";

    public static readonly string L_QUEST_STAMINA_NOT_ENOUGH_MESSAGE = "スタミナの最大値を超えたクエストのため、\n挑戦できません。";

    /// <summary>
    /// Begins with a line break and ends with a space, so a number appended after it appears on a
    /// new line after the label.
    /// </summary>
    public static readonly string L_STAMINA = "\n" + "スタミナ" + " ";

    public static readonly string L_STAMINA_NOT_ENOUGH_TITLE = textStaminaNotEnough;

    public static readonly string L_STAMINA_RECOVERY_TITLE = "スタミナ回復";

    /// <summary>
    /// Begins with \n and ends with a colon, with textDigistone in the middle, so a count appended
    /// after it follows the colon on a new line.
    /// </summary>
    public static readonly string L_DIGISTONE_POSESSION = "\n" + textDigistone + "所持数" + ":";

    /// <summary>
    /// Built by concatenating literals with textDigistone. Since every operand is constant, the
    /// result is fixed and has no placeholder.
    /// </summary>
    public static readonly string L_NOT_ENOUGH_STAMINA = "スタミナが足りません。" + "\n" + textDigistone + "を" + "所持していません。";

    /// <summary>
    /// Contains one {0}, the stone count placed before "個". Passing 2 gives a second line starting
    /// "デジストーン2個使用して".
    /// </summary>
    public static readonly string L_NOT_ENOUGH_STAMINA_QUESTION = "スタミナが足りません。" + "\n" + textDigistone + "{0}個" + "使用して" + "回復しますか？";

    /// <summary>
    /// Takes its value from digiStoneNotEnoughShopButtonText.
    /// </summary>
    public static readonly string L_GO_SHOP = digiStoneNotEnoughShopButtonText;

    public static readonly string L_DIGISTONRE_USE = textToUse;

    public static readonly string L_CLOSE = "閉じる";

    /// <summary>
    /// Begins with \n and carries one {0} for the stone count. Formatting it alone gives a leading
    /// blank line before the note.
    /// </summary>
    public static readonly string L_DIGISTONE_USE_MESSAGE = "\n" + "※" + textDigistone + "{0}個" + "使用すると" + "回復できます。";

    public static readonly string L_QUEST_TOP_EVENT_QUEST_END_TITLE = "期間終了";

    /// <summary>
    /// The last numbered member. Like the other L_QUEST_* fields it is static readonly, and its \n
    /// splits the message into two lines.
    /// </summary>
    public static readonly string L_QUEST_TOP_EVENT_QUEST_END_MESSAGE = "イベント期間が終了しました。\nファームに戻ります。";
    /// <summary> 通信中文言を返すもの</summary>
    public static readonly string[] nowConnectingTexts = {
                                                             "通信中・",
                                                             "通信中・・",
                                                             "通信中・・・"
                                                         };

    /// <summary> ロード文言を返すもの </summary>
    public static readonly string[] nowLoadingTexts = {
                                                          "ロード中です・",
                                                          "ロード中です・・",
                                                          "ロード中です・・・"
                                                      };

    /// <summary> ショートダウンロード時の文言 </summary>
    public static readonly string shortDownloadTitle = "ゲームデータ取得中...";

    /// <summary> ショートダウンロード時の文言 </summary>
    public static readonly string shortDownloadDescription = "※通信環境によってはダウンロードに時間がかかります。\nWi-Fi環境でのダウンロードをお勧め致します。";

    /// <summary> キャンペーンアイコン </summary>
    public static readonly Dictionary<GameWebAPI.RespDataCP_Campaign.CampaignType, string> campaignIconTitles = new Dictionary<GameWebAPI.RespDataCP_Campaign.CampaignType, string> {
        { GameWebAPI.RespDataCP_Campaign.CampaignType.Invalid            ,"キャンペーン中" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestExpUp      ,"EXP\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestCipUp      ,"クラスタ\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestMatUp      ,"ドロップ率\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestRrDrpUp  ,"レアドロップ率\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestFriUp      ,"獲得友情度\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestStmDown  ,"消費スタミナ1/\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestExpUpMul      ,"EXP\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestCipUpMul      ,"クラスタ\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestMatUpMul      ,"ドロップ率\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestRrDrpUpMul  ,"レアドロップ率\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestFriUpMul      ,"獲得友情度\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestStmDownMul  ,"消費スタミナ1/\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.TrainExpUp      ,"EXP\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.TrainCostDown  ,"クラスタ\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.MeatExpUp      ,"EXP\n" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.MeatHrvUp          ,"肉畑の肉収穫量\n" },
    };
    /// <summary> キャンペーンアイコン </summary>
    public static readonly Dictionary<GameWebAPI.RespDataCP_Campaign.CampaignType, string> campaignIconUnits = new Dictionary<GameWebAPI.RespDataCP_Campaign.CampaignType, string> {
        { GameWebAPI.RespDataCP_Campaign.CampaignType.Invalid            ,"" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestExpUp      ,"倍" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestCipUp      ,"倍" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestMatUp      ,"倍" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestRrDrpUp  ,"倍" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestFriUp      ,"倍" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestStmDown  ,"" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestExpUpMul      ,"倍" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestCipUpMul      ,"倍" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestMatUpMul      ,"倍" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestRrDrpUpMul  ,"倍" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestFriUpMul      ,"倍" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestStmDownMul  ,"" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.TrainExpUp      ,"倍" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.TrainCostDown  ,"%OFF" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.MeatExpUp      ,"倍" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.MeatHrvUp          ,"倍" },
    };
    /// <summary> キャンペーンバナー取得元</summary>
    public static readonly Dictionary<GameWebAPI.RespDataCP_Campaign.CampaignType, string> campaignQuestLabelTitles = new Dictionary<GameWebAPI.RespDataCP_Campaign.CampaignType, string> {
        { GameWebAPI.RespDataCP_Campaign.CampaignType.Invalid            ,"" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestExpUp      ,"現在獲得EXP" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestCipUp      ,"現在獲得クラスタ" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestMatUp      ,"現在獲得ドロップ率" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestRrDrpUp  ,"現在獲得レアドロップ率" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestFriUp      ,"現在獲得友情度" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestStmDown  ,"現在消費スタミナ1/" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestExpUpMul      ,"現在獲得EXP" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestCipUpMul      ,"現在獲得クラスタ" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestMatUpMul      ,"現在獲得ドロップ率" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestRrDrpUpMul  ,"現在獲得レアドロップ率" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestFriUpMul      ,"現在獲得友情度" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.QuestStmDownMul  ,"現在消費スタミナ1/" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.TrainExpUp      ,"" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.TrainCostDown  ,"" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.MeatExpUp      ,"現在獲得EXP" },
        { GameWebAPI.RespDataCP_Campaign.CampaignType.MeatHrvUp          ,"" },
    };

    /// <summary> プッシュ通知文言 </summary>
    public static readonly string[] pushNoticeTexts = {
                                                          "スタミナ完全回復！クエストに行こう",
                                                          "施設完成！ファームで確認しよう",
                                                          "デジモン進化！ガーデンで待ってるよ"
                                                      };


    /// <summary>
    /// UIStartUpで表示する注意文言です。
    /// </summary>
    public static readonly string UI_START_UP_CAUTION_MESSAGE =
        "【注意】\n" +
        "このアプリは無料で遊ぶことができますが、\n" +
        "一部有料でアイテムを買うことができます。\n\n" +
        "【未成年の方へ】\n" +
        "「デジストーン」を買うときは必ずご両親の許可を\n" +
        "もらうか一緒に買うようにしてください。";

    #endregion
}
