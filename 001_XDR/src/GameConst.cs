/*
 * Collects the fishing game's shared tuning values and string keys in one class: timing, fish
 * movement speeds and ranges, sound names, database collection names, tutorial and option keys,
 * popup button ids and colour tags. Most members are const, so their values are copied into
 * calling code at compile time. A few are static fields that can be changed at runtime or are
 * computed once when the class initializes. The only logic scales a production value by a size
 * grade. It uses m_sizeGradeMax to guard an index into the ProductionRatioWeight table, so the
 * table's length and that bound must stay in step.
 */
using UnityEngine;

/// <summary>
/// Has no instance members. The first read of any static field (not a const) runs all the field
/// initializers first, including the CUtility.GetColorTag calls for the colour fields.
/// </summary>
public class GameConst
{
    // リトライ時間
    public const float NEW_MAIL_REQ_TERM = 10.0f;

    // ポップアップ
    public const int POPUP_VISIT_INCENTIVE = 18; // インセンティブボーナス有効期限切れ
    /// <summary>
    /// Popup identifiers are plain ints with no enum, so nothing stops two constants from sharing a
    /// value. Check the whole list before adding a new id.
    /// </summary>
    public const int POPUP_VERSION_CHOICE = 28; // 推奨アップデート
    public const int POPUP_VERSION_MISMATCH = 1004; // 強制アップデート
    public const int POPUP_PLATFORM = 69; // 機種変更
    public const int POPUP_LOGIN_ERROR = 108; // Invalid userId or password

    // 釣りゲーム
    public static bool m_isAutoCreateFish = false;

    // 怯み判定
    public static int m_biteMinPunch = 3;
    // 怯み判定
    public static int m_biteMaxPunch = 7;

    // サイズ指標
    public const int m_sizeGradeMin = 0;
    /// <summary>
    /// With m_sizeGradeMin this gives five grades, 0 to 4, which
    /// GetProductionRatioWeightedBySizeGrade uses as indexes into ProductionRatioWeight. Raising it
    /// without adding a weight makes that lookup throw IndexOutOfRangeException for the new top
    /// grade.
    /// </summary>
    public const int m_sizeGradeMax = 4;

    // レア度
    public const int m_rareMin = 1;
    /// <summary>
    /// Upper end of the rarity range, which starts at m_rareMin = 1 rather than at 0.
    /// </summary>
    public const int m_rareMax = 25;

    // 星の数
    public const int m_starMax = 5;

    // x体以上表示されたら自動生成する
    public const int m_autoCreateFishNum = 5;
    // 時間差生成の最短時間
    public const int m_minAutoCreateFishTime = 5;
    // 時間差生成の最大時間
    public const int m_maxAutoCreateFishTime = 10;
    // 魚の飛ぶ処理の始点にできる距離
    public const int m_minDistanceFormFloatRange = 50;
    /// <summary>
    /// Pairs with m_minDistanceFormFloatRange to give a 50 to 80 band. Both are ints, unlike the
    /// float distance pairs that follow.
    /// </summary>
    public const int m_maxDistanceFormFloatRange = 80;

    // 遠くから
    public const float m_minFarawayDistanceFormFloat = 50.0f;
    /// <summary>
    /// The far band (50 to 100) and the near band below (0 to 40) leave a gap from 40 to 50 that
    /// neither band covers.
    /// </summary>
    public const float m_maxFarawayDistanceFormFloat = 100.0f;

    // 近くから
    public const float m_minNearDistanceFromFlaot = 0.0f;
    public const float m_maxNearDistanceFromFlaot = 40.0f;

    // 大きさを分別する際の閾値
    // スモールの最大
    public const float m_smallFishSize = 30.0f;
    // ミドルの最大
    public const float m_middelFishSize = 70.0f;

    // ----------------------------------------------
    // 道中のスピード周り
    // ----------------------------------------------
    // 相対移動のデフォルトスピード
    public const float m_defaultMoveSpeed = 0.5f;
    // 回転のデフォルトスピード
    public const float m_defaultRotateSpeed = 0.2f;

    // 釣り上げ時のエフェクトのスケール
    public const float m_scaleSmallUnderFish = 0.2f;
    /// <summary>
    /// Effect scales grow with the fish class, from 0.2 for small through 0.3 to 0.5 for big.
    /// </summary>
    public const float m_scaleMediumUnderFish = 0.3f;
    public const float m_scaleBigUnderFish = 0.5f;

    // スイム
    // 移動速度
    public const float m_swimMoveSpeed = 0.0f;
    // 回転速度
    public const float m_swinRotateSpeed = 0.00f;

    // 泳ぐかぎりぎりの距離で追跡を切り替えるために使う
    public const float m_swimHorizonDistance = 10.0f;

    // 何秒かに一回方向をランダムに変える
    public const float m_swimRotateTime = 5.0f;
    // 振り向き量
    public const float m_swimRotateSpeed = 20.0f;
    // 震える時間
    public const float m_swimStopTime = 5.0f;
    // 震える量
    public const float m_rangeHorizontalMove = 5.0f;

    // 食いつき
    // 移動速度
    public const float m_biteMoveSpeed = 0.2f;
    // 回転速度
    public const float m_biteRotateSpeed = 0.2f;

    // パンピング
    // 移動速度
    public const float m_fightMoveSpeedPumped = 5.0f;
    // 回転速度
    public const float m_fightRotateSpeedPumped = 4.0f;
    // 前方に進むか後方に進むかを判断するために使用する内積の長さ
    public const float m_fightRunAngle = 0.85f;
    // 手元からどれぐらい離れてたら手元に向かって移動するか
    public const float m_fightPumpingDist = 1.0f;

    // 格闘
    // 移動速度
    public const float m_fightSmallMoveSpeed = 2.0f;
    /// <summary>
    /// Each size class has its own move and rotate pair. Both speeds rise step by step from small
    /// to big: move 2.0, 2.5, 3.0 and rotate 1.5, 2.0, 2.5. All of them stay below the pumped
    /// values of 5.0 and 4.0 above.
    /// </summary>
    public const float m_fightSmallRotateSpeed = 1.5f;

    public const float m_fightMiddleMoveSpeed = 2.5f;
    public const float m_fightMiddleRotateSpeed = 2.0f;

    /// <summary>
    /// The big class tops the plain fight speeds. Anything faster comes only from the pumped or
    /// runaway constants.
    /// </summary>
    public const float m_fightBigMoveSpeed = 3.0f;
    public const float m_fightBigRotateSpeed = 2.5f;

    // 死にパンで逃げていく演出
    public const float m_runawayMoveSpeed = 7.0f;
    /// <summary>
    /// At 7.0 and 5.0, the runaway speeds are higher than every fight and pumped speed in this
    /// class.
    /// </summary>
    public const float m_runawayRotateSpeed = 5.0f;
    // 死にパンで逃げていく距離
    public const float m_runawayDistance = 5.0f;

    // 音
    public const string BGM_Intro_A1 = "fish_intro_bg";               // アニメーション背景音
    /// <summary>
    /// From here on, sound names are plain string constants. Several members hold the same string,
    /// so changing one value changes only that member, and members sharing a string must be edited
    /// together to stay in step.
    /// </summary>
    public const string BGM_GameMain_A2 = "fish_main_bg";             // ゲームメイン背景音
    public const string BGM_EtcScene_A3 = "fish_etc_bg";              // その他シーン背景音
    public const string BGM_Shop = "fish_shop_bg";                    // ショップ背景音
    public const string BGM_Fighting_Normal = "fish_fight1";          // 戦闘BGM
    public const string BGM_Fighting_Normal2 = "fish_fight1_2";       // 戦闘BGM
    public const string BGM_Fighting_Big = "fish_fight2";             // 激しい戦闘BGM
    public const string BGM_Fighting_Boss = "fish_fight3";            // ボス戦BGM
    public const string BGM_Aqua_A33 = "fish_aquarium";          // アクアリウム背景音
    public const string BGM_Casting_A6 = "fish_casting_bg";          // キャスティング背景音
    /// <summary>
    /// The value reads "tab" although the member is TapPress. Callers must use the constant rather
    /// than retyping the text.
    /// </summary>
    public const string TapPress = "fish_tab";       // ＳＥ ページをタップし力を解放した時
    public const string Button_A3 = "fish_button";   //ＳＥ ボタンをタップした時
    public const string Popup_Close = "fish_popup_close"; // ＳＥ ポップアップを閉じた時
    public const string Item_In = "fish_item_in";    //ＳＥ 入る音
    public const string Item_Out = "fish_item_out";   //ＳＥ 出る音
    public const string Number_Count = "fish_count"; // ＳＥ 数値が滑らかなカウントアップされる音
    public const string FishingStart = "fish_fish_button";  // ＳＥ 釣り開始ボタンを押して釣りポイントをクリックした音
    public const string Money_A5 = "fish_money";            // ゴールド増減する音  // EnhanceMoneyLabelに使うやつ
    public const string Repair_A5 = "fish_repair";          // 「設備修理」の音  // ロッド補充に使うやつ
    public const string Gacha_Ball = "fish_gacha_ball";               // ＳＥ ガチャをタップして初めてでる音
    public const string Gacha_Normal_Show = "fish_gacha_normal_show"; // ＳＥ ガチャのカプセル開ける音
    public const string Gacha_Out = "fish_gacha_out";                 // ＳＥ ガチャが出る音
    public const string Gacha_Special_Show = "fish_gacha_special_show";//ＳＥ ガチャの特訓風パートが出る音
    public const string ReelWind_A14 = "fish_gacha_ball";       // ＳＥ リール巻取音（定位置１）
    public const string FishHP = "MonoRev";                     // ＳＥ 魚HPゲージ増減する音
    public const string Rain_A38 = "fish_rain";                 // ＳＥ 抽選最後の音（ハズレ）
    public const string CastingStart_A7 = "fish_casting_rod";   // ＳＥ キャスティング開始
    public const string CastingLuckyPaste = "fish_goodruck";    // ＳＥ ラッキースポット
    public const string Casting_Hit = "fish_hit";               // ＳＥ
    /// <summary>
    /// Good, Perfect and Bonus use three numbered variants of the water-drop name, while Critical
    /// has its own name.
    /// </summary>
    public const string Good = "fish_waterdrop";                  // ＳＥ キャスティング成功
    public const string Perfect = "fish_waterdrop_2";             // ＳＥ キャスティング成功
    public const string Bonus = "fish_waterdrop_3";               // ＳＥ キャスティング成功
    public const string Critical = "fish_critical";               // ＳＥ キャスティング成功
    /// <summary>
    /// Unlike most names here, this one has no fish_ prefix.
    /// </summary>
    public const string Miss = "Miss";                            // ＳＥ Miss禁断音

    public const string MissPoint_Break = "fish_heart_break"; // ＳＥ ハートを割れる音
    public const string MissPoint_Create = "fish_heart_creat"; // ＳＥ ハート生成される音
    public const string HurryUp = "fish_hurryup";             // ＳＥ 釣果確認待ち表示時
    public const string LevelUp = "fish_levelup";             // ＳＥ 上がる（レベルアップや覚えた時の何か獲得瞬間）
    public const string Competition_Rank = "fish_rank";       // ＳＥ 上位層ランクイン
    public const string Enter_CompetitionFishery = "fish_app";// ＳＥ 上位層ランクイン

    /// <summary>
    /// The boss variants just below add a _boss suffix to the normal success and mark names.
    /// </summary>
    public const string LandingSucces = "fish_success";       // 成功時の釣果文字の音
    public const string LandingSucces_Boss = "fish_success_boss";   // ボス版・成功時の釣果文字の音
    public const string Landing_New = "fish_new";             // 抜群 or 最新記録 or 記録更新
    public const string Landing_Mark = "fish_mark";           // 釣果であらわれるマーク
    public const string Landing_Mark_Boss = "fish_mark_boss"; // ボス版・釣果であらわれるマーク
    public const string Landing_Mark_Class = "fish_mark_c";   // 成功時の「ｃ」～「ＳＳＲ」のマーク
    public const string Landing_Star = "fish_star";           // ★増えていく音
    /// <summary>
    /// Holds the same string as Number_Count and Counting.
    /// </summary>
    public const string Landing_Size = "fish_count";          // ＳＥ 釣果の大きさ上がる音
    public const string Landing_ItemTouch = "fish_touch";     // ＳＥ 釣果で拾えるフィッシュタッチ
    public const string Landing_NewFisheryOpen = "fish_open"; // ＳＥ 釣果で拾える新着フィッシング場オープン
    public const string Landing_QuestComplete = "fish_quest"; // ＳＥ クエスト達成

	public const string Float_A9 = "fish_float";           // ＳＥ アタリ通知のうきの音
    public const string Spray1_A12 = "fish_spray1";         // 魚置きの水しぶき パート１
    public const string Spray2_A13 = "fish_spray2";         // 魚置きの水しぶき パート２
    public const string CurLine_A21 = "fish_line_cut";      // ライン切れ音
    public const string Fail_A24 = "fish_fail";             // リリースボタンを押した時
	public const string LandingSpray_A25 = "fish_spray";  // 釣果に黒な水しぶきピャって演出が入る時
	/// <summary>
	/// Also breaks the fish_ naming pattern, so a search by prefix will not find it.
	/// </summary>
	public const string LandingSucces_A26 = "MO_FISH_RESULT_bigfish_vo_type1"; // 大物ゲット版
	public const string LandingSuccessBig_A27 = "fish_applause";  // キラっと100万ゲットとか

    public const string Roulette_A30 = "fish_roulette";  // distribution抽選演出の音
    public const string Heart_A31 = "fish_heart";        // distribution抽選結果「残念」の音

    public const string fish_blackhole_start = "fish_blackhole_start";
    public const string fish_blackhole_ambient = "fish_blackhole_ambient";
    public const string fish_blackhole_effect = "fish_blackhole_effect";

    // 釣りゲーム
    public const string Button1_A3 = "fish_button";  // SE_Button　// SE_03_Button_接触音
    /// <summary>
    /// Button1_A3 through Button5_A3 all hold the same name as Button_A3. Callers can tell them
    /// apart in code, but all five resolve to one sound name until a value here changes.
    /// </summary>
    public const string Button2_A3 = "fish_button";  // SE_Button　// SE_03_Button_接触音
    public const string Button3_A3 = "fish_button";  // SE_Button　// SE_03_Button_接触音
    public const string Button4_A3 = "fish_button";  // SE_Button　// SE_03_Button_接触音
    public const string Button5_A3 = "fish_button";  // SE_Button　// SE_03_Button_接触音
    /// <summary>
    /// Same string as Item_In.
    /// </summary>
    public const string ItemEquip_A4 = "fish_item_in"; // リールのスキルを装着した音
    public const string Popup_A32 = "fish_popup";    // パッっと入る感じの音

	public const string AirDrop_A39 = "fish_airdrop";    // フィッシュタッチ落とす音
    public const string TouchGlass_A40 = "fish_touchglass";    // フィッシュタッチ落ちて割れる音
    /// <summary>
    /// The normal drop uses fish_drop1 and the big version below uses fish_drop2.
    /// </summary>
    public const string FishDrop_A41 = "fish_drop1";        // 釣果で魚が飛んでくる音

    public const string FishDropBig_A42 = "fish_drop2";        // 釣果で大きい魚が飛んでくる音
    /// <summary>
    /// Same string as LandingSpray_A25.
    /// </summary>
    public const string Spray_A43 = "fish_spray";      // 釣果かヒット時に水が跳ねる音
    public const string Page_A44 = "fish_page";
	public const string AquaSwimBig_A45 = "fish_swimLarge";      // 大きな魚の泳ぐ音
    public const string AquaSwim_A46 = "fish_swimSmall";      // 細かい魚の泳ぐ音

    public const string EnterShop_A47 = "fish_shop";

    public const string Guage = "fish_reel_2"; // ゲージ確認用
    public const string Counting = "fish_count";    // カウンティング音

    public const string Mail_Delete = "fish_mailbox_delete"; // メール削除

    /// <summary>
    /// Each member in this block is named exactly after its string value, except fish_stun_begin,
    /// fish_stun_press and fish_stun_resist.
    /// </summary>
    public const string fish_book_page = "fish_book_page";   // 購入図鑑_ページ切り替え
    public const string fish_cha_pole = "fish_cha_pole";   // 竿糸ぴーんってした時
    public const string fish_cha_reel = "fish_cha_reel";   // リール巻き
    public const string fish_gauge_down = "fish_gauge_down";  // リール巻きゲージ下がる時
    public const string fish_gauge_succe = "fish_gauge_succe"; // ゲージがスーッとって動く音（ゲージが緑になった時）
    public const string fish_gauge_up = "fish_gauge_up";    // リール巻きゲージ上がる時
    public const string fish_hurryup_v1 = "fish_hurryup_v1"; // パワーが溜まる
    public const string fish_hurryup_v2 = "fish_hurryup_v2"; // 体力が残り少ないよ
    public const string fish_levelup_particle = "fish_levelup_particle"; // 光のパーティクルの音
    public const string fish_quest = "fish_quest";   // クエストだしたい時
    public const string fish_open = "fish_open";    // カギが開いたんだ
    public const string fish_collect = "fish_collect";  // 獲得したのコレ
    public const string fish_coin = "fish_coin";     // 連射するコイン音
    public const string fish_coin_count = "fish_coin_count"; // ゲット！１００万    
    public const string fish_321 = "fish_321";      // スタート
    public const string fish_start = "fish_start";    // スタート
    public const string fish_stun_begin = "fish_stun_v1";      // 怯む
    /// <summary>
    /// The value adds _2_slice, so it does not follow the member name.
    /// </summary>
    public const string fish_stun_press = "fish_stun_2_slice";    // 怯み数値
    public const string fish_stun_resist = "fish_stunresist";    // 怯み低減
    public const string fish_zzii = "fish_zzii";  // ソワソワ音
    public const string fish_timeadd = "fish_timeadd";    // タイムプラス

    /// <summary>
    /// Male voice slots come four per category. Idle slots give three different names (idle4
    /// repeats idle3), all four fail slots hold fish_vo_m_fail1, and landing gives three names
    /// (landing4 repeats success3).
    /// </summary>
    public const string fish_m_idle1 = "fish_vo_m_idle1";   // 釣り待機１が選択 男のみ
    public const string fish_m_idle2 = "fish_vo_m_idle2";   // 釣り待機２が選択 男のみ
    public const string fish_m_idle3 = "fish_vo_m_idle3";   // 釣り待機３が選択 男のみ
    public const string fish_m_idle4 = "fish_vo_m_idle3";   // 釣り待機４が選択 男のみ
    public const string fish_m_touch = "fish_vo_m_touch";    // 顔タッチ時に男のみ
    public const string fish_m_fail1 = "fish_vo_m_fail1";   // 釣り失敗などネガティブ①が選択 男のみ
    public const string fish_m_fail2 = "fish_vo_m_fail1";   // ②が選択 男のみ
    public const string fish_m_fail3 = "fish_vo_m_fail1";   // ③が選択 男のみ
    public const string fish_m_fail4 = "fish_vo_m_fail1";   // コンボ失敗などポジティブ④が選択 男のみ
    public const string fish_m_landing1 = "fish_vo_m_success1"; // 釣り成功などポジティブ 男のみ①が選択 
    public const string fish_m_landing2 = "fish_vo_m_success2"; // 釣り成功などポジティブ②が選択
    public const string fish_m_landing3 = "fish_vo_m_success3"; // 釣り成功などポジティブ③が選択
    public const string fish_m_landing4 = "fish_vo_m_success3"; // 釣り成功などポジティブ④が選択

    /// <summary>
    /// Female voice slots also come four per category. Idle gives three names, fail gives three,
    /// and landing alternates success1 and success2, giving two.
    /// </summary>
    public const string fish_w_idle1 = "fish_vo_w_idle1";    // 釣り待機１が選択 女のみ
    public const string fish_w_idle2 = "fish_vo_w_idle2";    // 釣り待機２が選択
    public const string fish_w_idle3 = "fish_vo_w_idle3";    // 釣り待機３が選択
    public const string fish_w_idle4 = "fish_vo_w_idle3";    // 釣り待機４が選択
    public const string fish_w_touch = "fish_vo_w_touch";    // 顔タッチ時に
    public const string fish_w_fail1 = "fish_vo_w_fail1";    // 釣り失敗などネガティブ①が選択
    public const string fish_w_fail2 = "fish_vo_w_fail2";    // ②が選択
    public const string fish_w_fail3 = "fish_vo_w_fail3";    // ③が選択
    public const string fish_w_fail4 = "fish_vo_w_fail3";    // コンボ失敗などポジティブ④が選択
    public const string fish_w_landing1 = "fish_vo_w_success1";   // 釣り成功などポジティブ①が選択 
    public const string fish_w_landing2 = "fish_vo_w_success2";   // 釣り成功などポジティブ②が選択
    public const string fish_w_landing3 = "fish_vo_w_success1";   // 釣り成功などポジティブ③が選択
    public const string fish_w_landing4 = "fish_vo_w_success2";   // 釣り成功などポジティブ④が選択

    public const string fish_aqua_pop = "fish_aqua_pop";      // アクアに魚を配置代入
    public const string fish_tuto_heart = "fish_tuto_heart";   // チュートリアル魚のハート出る時
    public const string fish_tuto_noteappear = "fish_tuto_noteappear";  // 忘れちゃやーよ出る
    public const string fish_tuto_notelight = "fish_tuto_notelight";   // 忘れちゃやーよ光る
    public const string fish_attack = "fish_attack";   // 大物の急降下
    public const string fish_attack_heart = "fish_attack_heart_v1";   // 大物の急降下中のMiss
    /// <summary>
    /// The poison effect has a start name and a separate loop name.
    /// </summary>
    public const string fish_poison_start = "fish_poison_start";   // 毒沼
    public const string fish_poison_loop = "fish_poison_loop";     // 毒沼が長く続く場合

    public const string fish_release = "fish_release";    // リリースで逃がす時
    /// <summary>
    /// The release mark name extends fish_release with _mark.
    /// </summary>
    public const string fish_release_mark = "fish_release_mark";   // 釣果画面のリリースマーク

    // 増減音
    public const string fish_add_low = "fish_add_low";    	  // ポジ少
    /// <summary>
    /// Low, medium and high variants of the positive increase sound.
    /// </summary>
    public const string fish_add_med = "fish_add_med";    	  // ポジ中
    public const string fish_add_high = "fish_add_high";  	  // ポジ大

    // データベースのコレクション名

    // 【FishType】
    public static string FishTypeMastInfo = "FishTypeMastInfo"; // 魚の種類の設定情報（Ver1ではw_fish_setting.csvから変換）
    // 【Fishing】
    public static string FishMastInfo = "FishMastInfo"; // 魚マスタ情報（w_fish.csv w_fish_mast.csv w_fish_busy.csv の合体したものになる予定）
    // 【Fishing】
    public static string FisheryList = "FisheryList"; // ロケーション情報（Ver1では釣り場情報のinfo_location）

    // 【Item】
    public static string ItemMastInfo = "ItemMastInfo"; // アイテムマスタ情報（Ver1では、w_item_mixのみ）
    // 【Quest】
    public static string QuestMastList = "QuestMastList"; // クエストマスタ情報（Ver1では、w_quest_mastのみ）

    // 【強化合成】
    public static string EnhanchingMastInfo = "EnhanchingMastInfo"; // 強化合成マスタ情報（Ver1では、w_synthesis_mastのみ）
    // 【FishingLog】
    public static string FishingLog = "FishingLog"; // 釣果ログ（釣果を上げ成功した時の記録）（v2_archivementじゃないよ）(Ver1のv2_unlockに相当する思われるがDBフィールドの足りなさが気になる)
    // 【AquariumSet】
    public static string AquariumSetMastInfo = "AquariumSetMastInfo"; // アクアリウム設置情報（Version0から追加：ユーザーデータ引き継ぎに影響なし）

    // 【GameOption】
    public static string GameOption = "GameOption"; // ゲームオプション（Version0から追加：ユーザーデータ引き継ぎに影響なし）
    // 【Achievement】
    public static string AchieveMastInfo = "AchieveInfo"; //アチーブメント（Version  1から追加）

    // 【Banner】
    public static string BannerInfo = "BannerInfo";   // バナー（Version  1から追加）

    // 【EventMast】
    public static string EventMast = "EventMast"; // ゲーム内イベント（Version  1から追加）

    // 【WorldmapIsland】
    public static string WorldmapIsland = "WorldmapIsland";

    /// <summary>
    /// Declared as float, so dividing a screen DPI by it gives a fractional ratio with no integer
    /// truncation.
    /// </summary>
    public const float DefaultDPI = 160.0f;
    public const int DefaultTargetFrameRate = 60;
    /// <summary>
    /// Both frame-rate targets are ints: 60 for the default and 5 for the HSP case.
    /// </summary>
    public const int HSPTargetFrameRate = 5;
    /// <summary>
    /// The disconnect limit (15) is smaller than the logout limit (120). Measured against the same
    /// pause length, the disconnect limit is always crossed first.
    /// </summary>
    public const float ApplicationPauseLimitToDisconnect = 15.0f;
    public const float ApplicationPauseLimitToLogout = 120.0f;

    // Tutoral
    public const string Tutorial_GameMain = "TutorialGameMain";
    /// <summary>
    /// Tutorial keys are mostly the member name without its underscore. Tutorial_HitBalloon and
    /// Tutorial_BonusLifeBalloon keep the underscore in their values, so lookups should use the
    /// constants rather than retyped text.
    /// </summary>
    public const string Tutorial_WorldMap = "TutorialWorldMap";
    public const string Tutorial_Casting = "TutorialCasting";
    public const string Tutorial_Aquarium = "TutorialAquarium";
    public const string Tutorial_MyBag = "TutorialMyBag";

    // 釣果報告画面でHitアニメーションボタンのチュートリアル
    public const string Tutorial_HitButton = "TutorialHitButton";

    // 釣果報告画面で付随バルーンのチュートリアル
    public const string Tutorial_HitBalloon = "Tutorial_HitBalloon";

    // 戦闘中のHitアニメーションのチュートリアル
    public const string Tutorial_HitFightButton = "TutorialHitFightButton";

    // キャスティング中の釣りボタンのチュートリアル
    public const string Tutorial_CastingButton = "TutorialCastingButton";

    // ボーナスタイムのバルーンのチュートリアル
    public const string Tutorial_BonusLifeBalloon = "Tutorial_BonusLifeBalloon";

    public const string QuestNewCount = "QuestNewCount"; // クエスト新規データ数（直近のデータ取得で無効と判定されたクエストを除く）

    // DBの設定が入ってくるユーザーインスタンスのキー↓
    public const string optionBgSoundKey = "OptionBgSound";
    /// <summary>
    /// These are keys into the user instance settings. Values can differ from member names:
    /// optionEffSoundKey is "OptionEffectSound", and tutorialLevel has no Key suffix. Search by
    /// value when tracing where a setting is stored.
    /// </summary>
    public const string optionEffSoundKey = "OptionEffectSound";
    public const string optionVibrationKey = "OptionVibration";
    public const string commentEventLevelKey = "CommentEventLevel";
    public const string tipIndexKey = "TipIndex"; // クイズインデックス
    public const string introMoviePlayedKey = "IntroMoviePlayed"; // イントロムービー再生済みか
    public const string tutorialLevel = "TutorialLevel";

    /// <summary>
    /// A separate constant from m_smallFishSize and m_middelFishSize. Changing those thresholds
    /// does not move this one.
    /// </summary>
    public const float AquariumBigFishSize = 200.0f;

    /// <summary>
    /// RestoreInterval is double while the two limits below are float. Any expression mixing them
    /// is evaluated in double.
    /// </summary>
    public const double RestoreInterval = 1.0;
    public const float RestoreTimeLimit = 120.0f;
    public const float RestorePopupInterval = 10.0f;

    // AquariumManagerのupdate更新間隔
    public const double AquariumManagerUpdateInterval = 20.0;
    /// <summary>
    /// Both aquarium intervals are double. The main update interval (20) is twenty times the timer
    /// interval (1).
    /// </summary>
    public const double AquariumManagerTimerUpdateInterval = 1.0;

    // チュートリアル用ボタンの説明の表示ID
    public const string ToolTip_ButtonListAquarium = "ToolTip_ButtonListAquarium";
    public const string ToolTip_FishListPanel = "ToolTip_FishListPanel";
    /// <summary>
    /// A float, unlike the string tooltip ids above it.
    /// </summary>
    public const float HideToolTipAfter = 10.0f;

    // 文字数制限
    public const int MaxAquariumNickNameLength = 30;

    // ボタン
    public const string PopupButtonVisitFriendOK = "_OK_VisitFriend";
    /// <summary>
    /// Popup button ids join an _OK_ or _Cancel_ prefix to the action name. Keep each OK and Cancel
    /// pair on the same action name.
    /// </summary>
    public const string PopupButtonReleaseFishOK = "_OK_ReleaseFish";
    public const string PopupButtonReleaseFishCancel = "_Cancel_ReleaseFish";

	// ロッドリストの記憶保持用データ
    public const string GachaListLastScrollPos = "GachaListLastScrollPos";

    public const string PopupButtonPlayGachaOK = "_OK_PlayGacha";
    public const string PopupButtonPlayGachaCancel = "_Cancel_PlayGacha";

    /// <summary>
    /// The consecutive-gacha pair extends the PlayGacha name with Consecution, so the two pairs
    /// stay distinct strings.
    /// </summary>
    public const string PopupButtonPlayGachaConsecutionOK = "_OK_PlayGachaConsecution";
    public const string PopupButtonPlayGachaConsecutionCancel = "_Cancel_PlayGachaConsecution";


    public const string PopupButtonSellItemOK = "_OK_SellItem";
    public const string PopupButtonSellItemCancel = "_Cancel_SellItem";

    /// <summary>
    /// This popup defines only an OK id, with no matching Cancel.
    /// </summary>
    public const string PopupButtonMyBagFullOK = "_OK_MyBagFull"; // アイテムを入手するはずが満杯なので消滅してしまいました
    //---------------

    // フラグキー
    public const string m_GirlFileName = "Girl";
    /// <summary>
    /// Girl and Boy are bare names with no extension.
    /// </summary>
    public const string m_BoyFileName = "Boy";

    //-------------
    public const string WaterMaterialObjectName = "waterMaterial";
	public const string LensflareObjectName = "lens flare";
	/// <summary>
	/// These three names differ in style; "lens flare" contains a space. They must match their
	/// targets character for character.
	/// </summary>
	public const string FisheryBGMObjectName = "soundFisheryBGM";

    //---------------
    // 色コード
    public static string m_colorWhite = CUtility.GetColorTag(255, 255, 255);
    /// <summary>
    /// Colour tags are static fields built by CUtility.GetColorTag during class initialization.
    /// Each is computed once and can be reassigned at runtime. m_colorSpec and m_colorDim pass a
    /// fourth argument of 1, which the others omit.
    /// </summary>
    public static string m_colorWarning = CUtility.GetColorTag(226, 27, 74);
    public static string m_colorSpec    = CUtility.GetColorTag(30, 142, 186, 1);
    public static string m_colorDim     = CUtility.GetColorTag(113, 113, 113, 1);
    public static string m_colorGoldMoney  = CUtility.GetColorTag(209, 180, 76);

	// 有料通貨を
	public static string m_colorCashMoney  = CUtility.GetColorTag(80, 156, 204);
	/// <summary>
	/// Cash and free currency each get their own tag, separate from m_colorGoldMoney.
	/// </summary>
	public static string m_colorFreeMoney  = CUtility.GetColorTag(178, 71, 61);
    //--------------------
    // アクアリウム画面用のソート指標
    public const string AquariumListSortType = "AquariumListSortType";

    // フィッシュディストリビューションのゲストタップ上限値
    public const int MaxGuestLevel = 10;

    // アクアリウムサイズ超過のデバッグ用
    public static int MaxAquariumSizeForDebug = 20;

    /// <summary>
    /// サイズ補正後の「prodValue」を算出
    /// </summary>
    public static int GetProductionRatioWeightedBySizeGrade(int prodValue, int sizeGrade)
    {
        // サイズの範囲外は0を返却（本来エラー出力ケース）
        if (0 > sizeGrade || sizeGrade > m_sizeGradeMax)
        {
            // Covers negative grades and anything above m_sizeGradeMax. For example, grade 5
            // returns 0 whatever prodValue is, so a caller cannot tell a bad grade from a zero
            // production value.
            return 0;
        }
        // Multiplies by the grade's weight from ProductionRatioWeight and adds 0.5 before
        // flooring, which rounds to the nearest int with halves going up. For example, prodValue
        // 10 at grade 3 gives 1.8*10+0.5 = 18.5, floored to 18, and prodValue 3 at grade 4 gives
        // 7.5+0.5 = 8. For negative values halves still go up, so -3 at grade 4 gives -7.5+0.5 =
        // -7. The table is a public mutable static array, so editing or replacing it changes every
        // later result.
        return Mathf.FloorToInt(ProductionRatioWeight[sizeGrade] * prodValue + 0.5f);
    }

    // サイズ補正値
	public static float[] ProductionRatioWeight = new float[] { 1.0f, 1.2f, 1.4f, 1.8f, 2.5f };
}
