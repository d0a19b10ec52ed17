/*
 * Simulates one racing machine, player-driven or rival, by stepping its state on a course-relative
 * position rv (segment i, progress s, lateral t, height h), then mapping it to a world position
 * vec and an orientation mat and posing its Unity objects. The static setters must supply the
 * shared GameController, Course, camera, SoundPlayer and GameResource before Init builds the
 * models. Process dispatches on runmode to Drive, the two fall phases, Burn or Down. Plus derives
 * the displayed pose, shadow, sounds and frame counters from the state those leave behind, then
 * calls SetObject. Drive and the collision helpers set contact flags that Plus reads and clears,
 * and static HitTest methods exchange speeds and slow machines across instances.
 */
using UnityEngine;

/// <summary>
/// Keeps all per-machine state in public fields so other code can read position, laps and power.
/// Behaviour is split between the instance step methods and static pairwise tests that take one
/// machine and a rival array.
/// </summary>
public class Machine : MonoBehaviour {

	// ステップ係数
	private static float ACCEL_DOWN       = 0.5f;   // 反射による加速度の減少率
	/// <summary>
	/// Chooses the bounce factor in WallCrash, BottomCrash and CapCrash. A normal-speed component
	/// below 0.01 in magnitude is multiplied by SPEED_REFRECTH (-1.2), otherwise by SPEED_REFRECT
	/// (-0.8), so 0.005 becomes -0.006 and 0.3 becomes -0.24. The other two components are
	/// multiplied by SPEED_DOWN.
	/// </summary>
	private static float SPEED_BORDER     = 0.01f;  // 反射と減速を分ける境界速度
	private static float SPEED_REFRECT    = -0.8f;  // 境界速度以上での反射日の減速率
	private static float SPEED_REFRECTH   = -1.2f;  // 境界速度以下での反射日の減速率
	private static float SPEED_DOWN       = 0.98f;  // 他軸の速度の減速率
	/// <summary>
	/// SetCourse multiplies the speed component along the course's y axis by this on each grounded
	/// call, so 0.2 becomes 0.006 without changing sign.
	/// </summary>
	private static float SET_DOWN         = 0.03f;  // 接地時の表面に垂直な方向の速度ベクトルの減速率
	/// <summary>
	/// WallCrash yaws the machine away from a wall by MULTI_RK, scaled by how far its forward
	/// vector points into the wall, plus SAFE_MRK. A machine facing against the course direction
	/// gets the full 0.13 + 0.02 = 0.15.
	/// </summary>
	private static float MULTI_RK         = 0.13f;  // カーブ時の機体の方向の変化率
	/// <summary>
	/// Added to the post-bounce normal speed before multiplying by the machine's damage factor, so
	/// even a contact at near-zero speed costs 0.08 × Param.machine_damag[type] power in race mode.
	/// </summary>
	private static float SAFE_PDW         = 0.08f;  // 接触時のエネルギーダウンをマイナスにしないようにするための補正値
	private static float SAFE_MRK         = 0.02f;  // カーブ時の機体の方向の変化率の補正値
	/// <summary>
	/// WallCrash shifts rv.t by this toward the road centre after each wall hit.
	/// </summary>
	private static float SAFE_RVT         = 0.0001f;// 接触時の方向ベクトルのt値の補正値
	/// <summary>
	/// In HitTest_MachineRival_Hit the relative velocity is multiplied by CRASH_REFRECT and
	/// CRASH_REFRECTS is an extra push along the separation. CRASH_POWERDOWN times the damage
	/// factor is taken from the first machine's power.
	/// </summary>
	private static float CRASH_REFRECT    = -0.8f;  // 機体同士衝突時の減速率
	private static float CRASH_REFRECTS   = 0.05f;  // 機体同士衝突時の反発力
	private static float CRASH_POWERDOWN  = 0.2f;   // 機体同士衝突時のエネルギーダウン
	/// <summary>
	/// Machines closer than NEAR_CHECKAREA in world distance are compared by course progress, and
	/// the trailing one has its speed scaled by NEAR_SPEEDDOWN on each call.
	/// </summary>
	private static float NEAR_CHECKAREA   = 3f;     // 機体同士の衝突評価を行う距離
	private static float NEAR_SPEEDDOWN   = 0.995f; // 機体同士の衝突評価を行う距離に入った時の減速率

	// オンフラグ
	public const int ON_NONE      = 0;  // なし
	public const int ON_ROAD      = 1;  // 通常の走行面
	public const int ON_GUARD     = 2;  // ガードの上

	// オンフラグ（トンネル用）
	public const int ON_UNDER     = 0;  // トンネルの下
	/// <summary>
	/// The y_on values overlap the first set: ON_UNDER equals ON_NONE (0) and ON_ABOVE equals
	/// ON_ROAD (1), so a test against ON_ROAD also matches ON_ABOVE. ON_OVER is assigned only on
	/// tunnel segments.
	/// </summary>
	public const int ON_ABOVE     = 1;  // 走行面の上
	public const int ON_OVER      = 2;  // トンネルの上

	// 走行モード（プレイヤー用）
	public const int RUNMODE_AUTO = 0;  // プレイヤーがコントローラー接続前（非操作）
	/// <summary>
	/// These runmode values drive the switch in Process. ChangeRunmode resets runmode_time, which
	/// Plus increments.
	/// </summary>
	public const int RUNMODE_RACE = 1;  // プレイヤーがコントローラー接続後（操作入力可能）
	public const int RUNMODE_FALL = 2;  // 落下後の復帰動作中
	public const int RUNMODE_BURN = 3;  // 消化後の動作停止
	public const int RUNMODE_DOWN = 4;  // エネルギー切れ後の動作停止

	// 走行モード
	public const int MACHINE_RUN  = 0;  // 通常
	/// <summary>
	/// Process pairs these state values with RUNMODE_BURN and RUNMODE_DOWN. Burn and Down start
	/// their fire and smoke when state_time reaches 1.
	/// </summary>
	public const int MACHINE_FALL = 1;  // 落下中
	public const int MACHINE_BURN = 2;  // 消火中
	public const int MACHINE_DOWN = 3;  // エネルギー切れ中

	// リファレンス入力
	public GameObject[] MachinePrefab;		// 機体モデル 
	/// <summary>
	/// Every prefab array is indexed by type, so each needs an entry for every machine type passed
	/// to Init.
	/// </summary>
	public GameObject[] MachineLowPrefab;	// 機体モデル（リザルト表示用）
	public GameObject[] ShadowPrefab;		// 影モデル 
	public GameObject BackfirePrefab;		// 逆噴射モデル
	public GameObject EffectPrefab1;		// ターボリングモデル１
	public GameObject EffectPrefab2;		// ジャンプリングモデル
	public GameObject EffectPrefab3;		// スペシャルリングモデル
	public Flare1 Flare1Prefab;				// 通常ヘッドライト
	public Flare2 Flare2Prefab;				// ターボ用ヘッドライト
	public GameObject parEnergyPrefab;      // エネルギー使用時のパーティクル
	public GameObject parStrainPrefab;      // エネルギー切れ時のパーティクル
	public GameObject parSparkPrefab;       // 火花のパーティクル
	public GameObject parFirePrefab;        // 炎のパーティクル
	public GameObject parSmokePrefab;       // 煙のパーティクル
	public Burn BurnPrefab;                 // 炎ダメージ判定

	// モデル
	private GameObject machine;				// 機体モデル 
	/// <summary>
	/// Created in Init. The effect rings, flares and the two attached particle objects are parented
	/// to machine so they follow it.
	/// </summary>
	private GameObject shadow;				// 影モデル 
	private Renderer machinerenderer;		// Renderer
	private GameObject backfire;			// 逆噴射モデル
	private GameObject effectmodel1;		// ターボリングモデル１
	private GameObject effectmodel2;		// ジャンプリングモデル
	private GameObject effectmodel3;		// スペシャルリングモデル
	private Renderer effectmodelrenderer1;	// Renderer
	private Renderer effectmodelrenderer2;	// Renderer
	private Renderer effectmodelrenderer3;	// Renderer
	private Flare1 flare1;					// 通常ヘッドライト
	private Flare2 flare2;					// ターボ用ヘッドライト
	private GameObject parEnergy;           // エネルギー使用時のパーティクル
	private GameObject parStrain;           // エネルギー切れ時のパーティクル
	private GameObject parSpark;            // 火花のパーティクル
	private GameObject parFire;				// 炎のパーティクル
	private GameObject parSmoke;            // 煙のパーティクル
	/// <summary>
	/// The particle systems and burn exist only for a pc machine. Plus and SetObject guard their
	/// use with pc, and Process enters RUNMODE_BURN and RUNMODE_DOWN only through pc branches.
	/// </summary>
	private ParticleSystem parSysEnergy;    // エネルギー使用時のパーティクル
	private ParticleSystem parSysStrain;    // エネルギー切れ時のパーティクル
	private ParticleSystem parSysSpark;     // 火花のパーティクル
	private ParticleSystem parSysFire;		// 炎のパーティクル
	private ParticleSystem parSysSmoke;     // 煙のパーティクル
	private Burn burn;						// 炎ダメージ判定

	// リファレンス
	protected static GameController controller;	// ゲームコントローラー
	/// <summary>
	/// Shared by every Machine instance. The static setters overwrite them, so they must be set
	/// before Init and Process run.
	/// </summary>
	protected static Course course;				// コース
	protected static CameraBehaviour cameraInst;// カメラ
	protected static SoundPlayer soundPlayer;   // サウンド再生
	protected static GameResource resource;		// ゲームリソース

	// リファレンスの設定
	public static void SetGameController(GameController iController) {
		// Each setter replaces the shared reference for all machines at once.
		controller = iController;
	}
	public static void SetCourse(Course iCourse) {
		course = iCourse;
	}
	public static void SetCamera(CameraBehaviour iCamera) {
		cameraInst = iCamera;
	}
	public static void SetSoundPlayer(SoundPlayer iSoundPlayer) {
		soundPlayer = iSoundPlayer;
	}
	public static void SetGameResource(GameResource iResource) {
		resource = iResource;
	}

	// 行動
	public Vec3 vec;					// 機体位置
	/// <summary>
	/// vec and mat form the physics pose. Drive rebuilds vec from rv with course.GetPointB at its
	/// end, while Fall1 and Fall2 integrate vec directly from speed. Thrust is applied along
	/// mat.vz.
	/// </summary>
	public Mat3 mat;					// 機体方向
	/// <summary>
	/// rv is the working position while driving. i indexes course arrays such as type and length, s
	/// runs from 0 to 1 within a segment (passing either end moves to the neighbouring segment), t
	/// is ±1 at the road edges, and h is height above the surface.
	/// </summary>
	public Rv rv = new Rv();			// 機体相対位置（路線/距離/左右方向）
	/// <summary>
	/// red_v and red_m are the displayed pose that Plus builds from vec and mat with bob, shake,
	/// yaw and roll offsets. SetObject poses the model from them.
	/// </summary>
	public Vec3 red_v;					// 補正済機体位置
	public Mat3 red_m;					// 補正済機体方向
	public Vec3 jetv;					// 逆噴射出力位置
	public Vec3 vec_shadow;				// 影位置
	public Mat3 mat_shadow;				// 影方向
	public int pos;						// 順位

	// ラップ
	public int rap;												// 走行中ラップ番号（-1:レース開始前）
	/// <summary>
	/// rapos changes by one on every forward or backward pass over the line between the last
	/// segment and segment 0, including passes that do not count as laps.
	/// </summary>
	public int rapos;											// レース開始以降の距離ラップ番号
	/// <summary>
	/// Cleared when the machine backs over the start line, so the next forward crossing restores it
	/// without incrementing rap.
	/// </summary>
	public bool rapcheck;										// 0ラップ通過フラグ
	/// <summary>
	/// Reset to false near the start of each Drive call and set true only in the call where rap
	/// increases.
	/// </summary>
	public bool rapchange;										// ラップ変更フラグ
	/// <summary>
	/// Indexed by rap while 0 &lt;= rap &lt; course.rap, so the course may have at most three laps.
	/// </summary>
	public int[] raptime = new int[3];							// ラップタイム

	// 機体走行モード
	public int runmode;									// 機体走行モード（通常走行/落下中/消火中/エネルギー切れ中）
	/// <summary>
	/// Counted in Plus calls. Process uses it to switch from Fall1 to Fall2 at 180.
	/// </summary>
	public int runmode_time;							// 走行モードの継続タイム（フレーム単位）
	/// <summary>
	/// Resetting runmode_time here gives each mode its own frame count starting from zero.
	/// </summary>
	public void ChangeRunmode(int newmode) {			// 機体走行モードの変更
		runmode = newmode;
		runmode_time = 0;
	}

	// 機体状態
	public int state;										// 機体状態
	/// <summary>
	/// Plus increments this, so the first Plus call after ChangeState makes it 1, and Burn or Down
	/// then run their one-time setup.
	/// </summary>
	public int state_time;									// 機体状態の継続フレーム数
	public void ChangeState(int newstate) {					// 機体状態の変更
		state = newstate;
		state_time = 0;
	}

	// 機体モデルの種類
	public int type;		// モデルの種類（コンビネーション部分で指定）

	// 走行系
	public bool pc;						// 機体の操作区別
	/// <summary>
	/// Advanced only at the end of Drive while rap is within the counted laps.
	/// </summary>
	public int runtime;					// 機体のレース時間（フレーム単位）
	/// <summary>
	/// Player throttle from 0 to 1, ramped by button input in Drive. Other machines and modes fix
	/// it at 1, and each bounce helper caps it at ACCEL_DOWN.
	/// </summary>
	public float accel;					// 加速度
	public Vec3 speed;					// 速度
	/// <summary>
	/// Steering state clamped to ±0.0125 in Drive, which turns it into a yaw angle through
	/// Anim.Curve1(rollk / 0.0125, 0).
	/// </summary>
	public float rollk;					// 内傾変化量（旋回時摩擦の実現用）
	/// <summary>
	/// Not clamped; it decays toward zero on each Drive call. Plus turns it into display yaw, roll
	/// and lift, and Drive checks |motr| &gt; 0.5 for cornering-boost damping.
	/// </summary>
	public float motr;					// 重心位置変化量（旋回時攻勢の実現用）
	/// <summary>
	/// Angular rates that pull mat back toward the course surface. Each Drive call adds a
	/// correction, then multiplies both rates by 0.92.
	/// </summary>
	public float rx_spd;				// X方向角加速度（機体追従性調整用）
	public float rz_spd;				// Z方向角加速度（機体追従性調整用）
	/// <summary>
	/// Collision in Drive reads the flags left by the previous call, because the flags are
	/// recomputed only after the collision switch.
	/// </summary>
	public int x_on;					// 位置オンフラグ（ロード/ガード上）
	public int y_on;					// 位置オンフラグ（ロード上/高さ制限■トンネルロード下/高さ制限■トンネル上）
	/// <summary>
	/// Used as a radius. runwide = size / wide converts it to lateral course units, size /
	/// course.length gives the cap distance in s, and machine collision compares horizontal
	/// distance with the sum of two sizes.
	/// </summary>
	public float size;					// 機体の大きさ（地形補外用）
	public float sizh;					// 機体の高さ（天井との当たり判定用）
	/// <summary>
	/// Starts at 100. Wall and machine hits reduce it only in RUNMODE_RACE; below 0 a racing player
	/// enters RUNMODE_DOWN, and below 10 the player model is tinted.
	/// </summary>
	public float power;					// 機体のエネルギー残量

	// 設置状態
	public int settime;					// 設置状態の継続フレーム数

	// 影
	public bool shadowdraw;				// 影表示フラグ

	// エフェクト
	public int effect_num;						// 現在使用中のターボリング番号
	/// <summary>
	/// effect_num is -1 when no ring is active. effect_type selects the ring animation in SetObject
	/// and the boost in Drive.
	/// </summary>
	public Effect.State effect_type;			// 現在使用中のターボリングタイプ
	/// <summary>
	/// Drive sets this to 0 when a ring triggers, and Plus increments it. Init starts it at 1000 so
	/// nothing looks freshly triggered.
	/// </summary>
	public int effect_time;						// 現在使用中のターボリング使用時間
	public Effect.State effect_mybf;			// 使用したターボリングタイプ
	public Rv effect_rv;						// ターボリング使用時の位置
	/// <summary>
	/// Set to Rand.i() % 14 each time a ring triggers.
	/// </summary>
	public int effect_cam;						// ターボリング使用時のカメラ動作種類

	// 相対速度
	public Vec3 prev_vec;				// 一フレーム前の位置

	// 効果音再生
	public bool hit_now;		// このフレームで衝触した
	/// <summary>
	/// hit_now is set by the spark helpers and cleared near the end of Plus, after the spark and
	/// crash sound have used it.
	/// </summary>
	public bool hit_prev;		// 前フレームで衝触した
	/// <summary>
	/// Drive clears set_now through UnSetCourse before collision, and only a landing branch sets it
	/// again through SetCourse. It is therefore true only for calls where the machine touched the
	/// surface.
	/// </summary>
	public bool set_now;		// このフレームでコースに設置している
	public bool set_prev;		// 前フレームでコースに設置してる

	// 火花パーティクル
	public Vec3 sparkpos;
	/// <summary>
	/// sparkpos is the contact point minus vec; SetObject adds it to the displayed position to
	/// place the spark emitter.
	/// </summary>
	public Vec3 sparkspd;

	// レースパフォーマンス
	public int diversity_index;
	/// <summary>
	/// diversity_index selects the rival's acceleration through Rule.rivalAccel. diversity_time
	/// advances once per Plus call and drives both the rival lateral target and the low-power
	/// blink.
	/// </summary>
	public int diversity_time;

	// 機体走行モードリセット
	public void Init(int iType, bool iPlayer = true) {

		// 行動リセット
		rv = Rv.Zero();
		// Resets every per-race field. Each call also instantiates a fresh set of models and
		// effects below.
		vec = Vec3.Zero();
		mat = Mat3.Unit();
		red_v = Vec3.Zero();
		red_m = Mat3.Unit();
		jetv = Vec3.Zero();
		vec_shadow = Vec3.Zero();
		mat_shadow = Mat3.Unit();
		pos = 0;
		// rap and rapos start at -1. With rapcheck true, the first forward crossing into segment 0
		// makes rap 0 and starts lap timing.
		rap = -1;
		rapos = -1;
		rapcheck = true;
		rapchange = false;
		// Every machine starts in RUNMODE_AUTO; nothing in this class switches it to RUNMODE_RACE.
		ChangeRunmode(RUNMODE_AUTO);
		ChangeState(0);

		// 機体モデルの種類
		type = iType;

		// 走行系
		pc = iPlayer;
		runtime = 0;
		for (int i=0; i<3; i++) raptime[i] = 0;
		accel = 0;
		speed = Vec3.Zero();
		rollk = 0;
		motr = 0;
		rx_spd = 0;
		rz_spd = 0;
		// Both flags start as ON_ROAD (1), the normal on-surface case.
		x_on = 1;
		y_on = 1;
		size = 0.8f;
		sizh = 1f;
		// settime below starts at 100, so the landing bounce in Plus (settime < 20) does not play
		// at start.
		power = 100;

		// 設置状態
		settime = 100;

		// 影表示フラグ
		shadowdraw = false;

		// ターボリング初期化
		effect_num = -1;
		effect_type = Effect.State.None;
		// 1000 keeps effect_time away from the value 1, which SetObject uses to fire the ring
		// particles once.
		effect_time = 1000;
		effect_mybf = Effect.State.None;
		effect_rv = Rv.Zero();
		effect_cam = 0;

		// 相対速度初期化
		prev_vec = Vec3.Set(0, 0, -1);

		// 効果音再生フラグ
		hit_now = false;
		hit_prev = false;
		// Both flags start true, so no landing sound plays on the first frame.
		set_now = true;
		set_prev = true;

		// 火花初期化
		sparkpos = Vec3.Zero();
		sparkspd = Vec3.Zero();

		// レースパフォーマンス
		diversity_index = 0;
		diversity_time = 0;

		// 機体モデルの生成
		if (pc) machine = (GameObject)Instantiate(MachinePrefab[type]);// カメラの被写体であるため、プレイ時は常にモデルを表示させる
		else    machine = (GameObject)Instantiate(MachinePrefab[type]);	// とりあえず本物を表示
		// The shadow prefab is chosen by type, as the machine model is.
		shadow = (GameObject)Instantiate(ShadowPrefab[type]);
		machinerenderer = machine.GetComponent<Renderer>();                             // 機体表示物の初期化
		backfire = (GameObject)Instantiate(BackfirePrefab);                    			// 逆噴射の初期化
		effectmodel1 = (GameObject)Instantiate(EffectPrefab1);                          // ３種類の波紋の初期化
		effectmodel2 = (GameObject)Instantiate(EffectPrefab2);
		effectmodel3 = (GameObject)Instantiate(EffectPrefab3);
		// Parenting with identity local rotation lets SetObject place the rings in the machine's
		// local space.
		effectmodel1.transform.parent = machine.transform;
		effectmodel1.transform.localRotation = Quaternion.identity;
		effectmodel2.transform.parent = machine.transform;
		effectmodel2.transform.localRotation = Quaternion.identity;
		effectmodel3.transform.parent = machine.transform;
		effectmodel3.transform.localRotation = Quaternion.identity;
		effectmodelrenderer1 = effectmodel1.GetComponent<Renderer>();
		effectmodelrenderer2 = effectmodel2.GetComponent<Renderer>();
		effectmodelrenderer3 = effectmodel3.GetComponent<Renderer>();
		flare1 = (Flare1)Instantiate(Flare1Prefab);      // 通常ヘッドライト
		flare2 = (Flare2)Instantiate(Flare2Prefab);      // ターボ用ヘッドライト
		flare1.transform.parent = machine.transform;
		flare1.transform.localRotation = Quaternion.identity;
		// Param.jetv_offset is applied as (x, z, -y) in Unity local space. This is the axis
		// reordering SetObject uses for the backfire, because the model's Unity forward is
		// -red_m.vy and its up is red_m.vz.
		flare1.transform.localPosition = new Vector3(Param.jetv_offset[type].x, Param.jetv_offset[type].z, -Param.jetv_offset[type].y);
		flare2.transform.parent = machine.transform;
		flare2.transform.localRotation = Quaternion.identity;
		flare2.transform.localPosition = new Vector3(Param.jetv_offset[type].x, Param.jetv_offset[type].z, -Param.jetv_offset[type].y);
		flare1.SetMachine(machine);
		flare2.SetMachine(machine);

		// The energy and strain particles become children of the machine and follow it. Spark,
		// smoke and fire stay in world space and are moved explicitly in SetObject, Burn and Down.
		if (pc) {

			// パーティクルの初期化
			parEnergy = (GameObject)Instantiate(parEnergyPrefab);
			parStrain = (GameObject)Instantiate(parStrainPrefab);
			parSpark = (GameObject)Instantiate(parSparkPrefab);
			parSmoke = (GameObject)Instantiate(parSmokePrefab);
			parFire = (GameObject)Instantiate(parFirePrefab);
			parEnergy.transform.parent = machine.transform;
			parEnergy.transform.localPosition = new Vector3(0, 0, -0.25f);
			parStrain.transform.parent = machine.transform;
			parStrain.transform.localPosition = new Vector3(0, -8, -0.25f);
			parSpark.transform.position = Vector3.zero;
			parSmoke.transform.position = Vector3.zero;
			parFire.transform.position = Vector3.zero;
			parSysEnergy = parEnergy.GetComponent<ParticleSystem>();
			parSysStrain = parStrain.GetComponent<ParticleSystem>();
			parSysSpark = parSpark.GetComponent<ParticleSystem>();
			parSysSmoke = parSmoke.GetComponent<ParticleSystem>();
			parSysFire = parFire.GetComponent<ParticleSystem>();

		}

		// Burn and Down call burn.Start, and Process reaches those modes only for pc machines.
		if (pc) {
	        // 炎ダメージ判定の生成
			burn = (Burn)Instantiate(BurnPrefab);
			burn.transform.position = Vector3.zero;
		}

	}

	// ライバルにセット
	public void SetRival(int index) {

		diversity_index = index;
		// Gives each rival a random start offset, reduced modulo 10000, so rivals do not weave in
		// step. Drive feeds diversity_time through Anim.RoundNumber to pick each rival's lateral
		// target.
		diversity_time = Rand.i() % 10000;

	}
	
	// 走行制御
	public void Process() {

		// 再生中の全てのサウンド無効化
		soundPlayer.Ignore(!pc);

		// 走行モードによる処理分岐
		switch (runmode) {

		// 通常走行/非操作走行
		case RUNMODE_AUTO:

			// プレイヤー走行制御
			Drive();

			break;

		// 操作走行
		case RUNMODE_RACE:

			// 機体走行制御
			Drive();
			// Only a pc machine checks for failure, in this order: dropping below the segment's
			// fall limit starts a fall, otherwise a world y below 0 burns, otherwise negative
			// power goes down. The first match wins for the frame.
			if (pc) {

				// 落下限界を超えた -> 落下
				if (rv.h < course.fall_limit[rv.i]) {
					ChangeRunmode(RUNMODE_FALL);
				}

				// 地面に衝突 -> 動作停止
				else if (vec.y < 0) {
					// This branch and the power branch below both open controller menu 3 and reset
					// its timer at the moment of failure.
					ChangeRunmode(RUNMODE_BURN);
					ChangeState(MACHINE_FALL);
					soundPlayer.Play(resource.iExplosion, false);

					// クラッシュした瞬間にゲームオーバーメニューを開く
					controller.MainMenu = 3;
					controller.MainTime =0;
				}

				// ダウン -> ダウン
				else if (power < 0) {
					ChangeRunmode(RUNMODE_DOWN);
					ChangeState(MACHINE_DOWN);
					soundPlayer.Play(resource.iExplosion, false);

					// クラッシュした瞬間にゲームオーバーメニューを開く
					controller.MainMenu = 3;
					controller.MainTime =0;
				}

			}

			break;

		// 落下中
		case RUNMODE_FALL:

			// 前半/後半でそれぞれ処理
			if (runmode_time < 180) {
				// Fall1 runs for runmode_time 0 to 179. At exactly 180 the machine is placed at y
				// 150 with horizontal speed halved and a vertical speed of -1; for example, speed
				// (0.4, 0.1, -0.2) becomes (0.2, -1, -0.1) before Fall2's update. Fall2 runs from
				// then on.
				Fall1();
			} else if (runmode_time == 180) {
				vec.y = 150;
				speed.x *= 0.5f;
				speed.z *= 0.5f;
				speed.y = -1;
				Fall2();
			} else {
				Fall2();
			}

			// 地面に衝突 -> 動作停止
			if (vec.y < 0) {
				// In either fall phase, a world y below 0 ends the fall in the burn mode.
				ChangeRunmode(RUNMODE_BURN);
				ChangeState(MACHINE_FALL);
				soundPlayer.Play(resource.iExplosion, false);

				// クラッシュした瞬間にゲームオーバーメニューを開く
				controller.MainMenu = 3;
				controller.MainTime =0;
			}

			break;

		// 消火中
		case RUNMODE_BURN:
			// Burn and Down run every frame while in their mode, holding speed at zero.
			Burn();
			break;

		// ダウン中
		case RUNMODE_DOWN:
			Down();
			break;

		}
		
		// 再生中の全てのサウンド有効化
		soundPlayer.Ignore(false);
		
	}
	
	// リザルト表示用制御
	public void Plus() {

		// 再生中の全てのサウンド無効化
		soundPlayer.Ignore(!pc);

		// 機体位置の補正値
		float accy;
		// Landing bounce for the first 20 frames after touchdown. With settime = 5, rt = 0.25: the
		// first term is -0.06 × sin(4.71) × (1 - 0.0625) ≈ 0.056, and the second subtracts 0.1 ×
		// sin(0.785) ≈ 0.071, so accy ≈ -0.015.
		if (set_now && settime < 20) {
			float rt = settime / 20f;
			accy = -0.06f * Mathf.Sin(18.84f * rt) * (1f - rt * rt);
			accy -= 0.1f * Mathf.Sin(3.14f * rt);
		} else {
			accy = 0;
		}
		// Lift in the machine's frame is 0.2, plus a small sin(settime) wobble, the bounce above
		// and |motr| × 0.16. For example, motr = 0.5 raises the display by 0.08.
		Vec3 red = Vec3.Set(0f, 0.2f + 0.0048f * Mathf.Sin(settime) + accy + Mathf.Abs(motr * 0.16f), 0f);

		// 機体方向の補正値
		Vec3 redspd = mat.TransRev(speed);
		// Adds wobble while grounded and sliding sideways: lateral speed above 0.3 in the machine
		// frame adds 0.005 × sin(1.5 × settime). On contact, the next line adds random shake of up
		// to ±0.04 per axis.
		if (set_now && Mathf.Abs(redspd.x) > 0.3f) red += Vec3.Set(0f, 0.005f * Mathf.Sin(1.5f * settime), 0f);

		// 機体衝触時機体位置補正
		if (hit_now) red += Vec3.Set(0.04f - 0.08f * Rand.f(), 0.04f - 0.08f * Rand.f(), 0.04f - 0.08f * Rand.f());

		// 機体位置の設定
		red_v = vec + mat.Trans(red);

		// 機体方向の設定
		float redrk;
		// Both branches compute the same redrk and differ only in the sign of the yaw. redrk is
		// scaled by 1.5 and gains 0.125 per 0.2 above 0.8, so a curve value of 0.6 gives 0.9, then
		// 0.9625, and a yaw of 0.9625 × 0.15 ≈ 0.144. Roll from motr is applied after the yaw.
		if (motr < 0) {
			redrk = Anim.Curve1(Mathf.Abs(motr / 0.584915f), 3);
			redrk *= 1.5f;
			if (redrk > 0.8f) redrk += 0.125f * Mathf.Pow((redrk - 0.8f) / 0.2f, 1f);
			red_m = Mat3.Multi(Mat3.RotateY(redrk * -0.075f * 2), mat);
			red_m = Mat3.Multi(Mat3.RotateZ(0.584915f * Anim.Curve1(motr / 0.584915f, 9) * 0.70125f), red_m);
		} else {
			redrk = Anim.Curve1(Mathf.Abs(motr / 0.584915f), 3);
			redrk *= 1.5f;
			if (redrk > 0.8f) redrk += 0.125f * Mathf.Pow((redrk - 0.8f) / 0.2f, 1f);
			red_m = Mat3.Multi(Mat3.RotateY(redrk * 0.075f * 2), mat);
			red_m = Mat3.Multi(Mat3.RotateZ(0.584915f * Anim.Curve1(motr / 0.584915f, 9) * 0.70125f), red_m);
		}

		// 逆噴射位置の設定
		jetv = red_v + red_m.Trans(Vec3.Set(Param.jetv_offset[type].x, Param.jetv_offset[type].y, Param.jetv_offset[type].z));

		// 影
		if (y_on == ON_ROAD && x_on != ON_NONE) shadowdraw = true;	// 表示
		else shadowdraw = false;									// 非表示

		// 影：水平面全て消去
		if (course.type[rv.i] == Course.RoadType.R_FLAT) shadowdraw = false;
		// Flat and rail segments hide the shadow whatever the on-flags say.
		if (course.type[rv.i] == Course.RoadType.R_RAIL) shadowdraw = false;

		// 影時の機体位置算出
		Rv mrv = Rv.Set(rv.i, rv.s, rv.t, 0.16f);
		// The shadow sits 0.16 above the course at the machine's s and t, not under vec, so it
		// stays on the surface during jumps.
		Vec3 mvec = course.GetPointB(mrv);

		// 影時の機体方向算出
		Mat3 mmat = course.GetMatrixB(mrv);
		// Keeps the course matrix's vy, takes vz from red_m, and rebuilds vx and then vz by two
		// cross products. The shadow frame thus stays perpendicular to the course normal while
		// following the displayed orientation.
		mmat.vz = red_m.vz;
		mmat.vx = Vec3.Cross(mmat.vz, mmat.vy);
		mmat.vz = Vec3.Cross(mmat.vy, mmat.vx);

		// 影の足下の座標調整
		mvec += mmat.Trans(Vec3.Set(0, 0.1f, 0));

		// 影位置と方向の設定
		vec_shadow = mvec;
		mat_shadow = mmat;

		// エフェクトの設定
		// 接触
		if (hit_now) {

			// 火花再生
			if (pc) parSysSpark.Play();

			// 機体衝触音
			soundPlayer.Play(resource.iCrash, false);

		}
		// 設置
		if (set_now == set_prev) settime++;
		else settime = 0;
		// 効果音
		if (set_now && !set_prev) soundPlayer.Play(resource.iSet, false);	// 設置

		// フレーム変化記録
		set_prev = set_now;
		// This frame's flags are recorded only after the settime and landing-sound checks above
		// have compared them with the previous frame. settime restarts at 0 whenever the machine
		// switches between grounded and airborne.
		hit_prev = hit_now;

		// 衝触リセット
		hit_now = false;

		// フレーム数増加
		runmode_time++;
		// The frame counters advance here rather than in Process, so a mode or state change made
		// in Process is seen as time 1 on the following Process call.
		state_time++;
		effect_time++;
		// diversity_time also advances for the player, feeding the low-power blink in SetObject.
		diversity_time++;

		// モデルの設定
		SetObject();

		// 再生中の全てのサウンド有効化
		soundPlayer.Ignore(false);
		
	}

	// モデルの設定
	protected void SetObject() {
		
		// カメラとの距離が離れすぎていたら表示取りやめ
		bool check = Vector3.Distance(cameraInst.transform.position, machine.transform.position) < 1000f;

		// モデルの回転と平行移動
		machine.transform.position = new Vector3(red_v.x, red_v.y, red_v.z);
		// Unity forward is -red_m.vy and up is red_m.vz; the shadow uses the same mapping with
		// mat_shadow.
		machine.transform.rotation = Quaternion.LookRotation(new Vector3(-red_m.vy.x, -red_m.vy.y, -red_m.vy.z), new Vector3(red_m.vz.x, red_m.vz.y, red_m.vz.z));
		shadow.transform.position = new Vector3(vec_shadow.x, vec_shadow.y, vec_shadow.z);
		shadow.transform.rotation = Quaternion.LookRotation(new Vector3(-mat_shadow.vy.x, -mat_shadow.vy.y, -mat_shadow.vy.z), new Vector3(mat_shadow.vz.x, mat_shadow.vz.y, mat_shadow.vz.z));
		// The backfire is re-parented and repositioned on every call. jetv_scale is reordered to
		// (x, z, y) to match the model axes.
		backfire.transform.parent = machine.transform;
		backfire.transform.localPosition = new Vector3(Param.jetv_offset[type].x, Param.jetv_offset[type].z, -Param.jetv_offset[type].y);
		backfire.transform.localRotation = Quaternion.identity;
		backfire.transform.localScale = new Vector3(Param.jetv_scale[type].x, Param.jetv_scale[type].z, Param.jetv_scale[type].y);

		// モデルの表示フラグ
		machine.SetActive(check);
		// Everything is hidden when the machine is 1000 or more units from the camera. The shadow
		// also needs the shadowdraw flag set in Plus.
		shadow.SetActive(check && shadowdraw);
		backfire.SetActive(check);
		flare1.gameObject.SetActive(check);
		flare2.gameObject.SetActive(check);
		
		if (check) {

			// 波紋の表示
			switch (effect_type) {
			case Effect.State.Lev1:
				// Ring animation progress. At rt1 = 0.5 the ring scale is (2.4, 6.0, 0.9) and its
				// alpha is 0.4.
				float rt1 = (float)effect_time / Effect.SpdTimeAnim;
				effectmodel1.transform.localPosition = new Vector3(0, 1.5f, -0.3f);
				effectmodel1.transform.localScale = new Vector3(1.6f + 1.6f * rt1, 2.4f + 7.2f * rt1, 0.6f + 0.6f * rt1);
				effectmodel1.SetActive(true);
				effectmodel2.SetActive(false);
				effectmodel3.SetActive(false);
            	float alpha1 = 0.8f * (1f - rt1);
				// Sets the material's "_TintColor" property, with all four channels carrying the
				// fade.
				effectmodelrenderer1.material.SetColor("_TintColor", new Color(alpha1, alpha1, alpha1, alpha1));
				break;
			case Effect.State.Lev2:
				float rt2 = (float)effect_time / Effect.JmpTimeAnim;
				effectmodel2.transform.localPosition = new Vector3(0, 1.5f, -0.3f);
				effectmodel2.transform.localScale = new Vector3(1.6f + 1.6f * rt2, 2.4f + 7.2f * rt2, 0.6f + 0.6f * rt2);
				effectmodel2.SetActive(true);
				effectmodel1.SetActive(false);
				effectmodel3.SetActive(false);
                float alpha2 = 0.8f * (1f - rt2);
				effectmodelrenderer2.material.SetColor("_TintColor", new Color(alpha2, alpha2, alpha2, alpha2));
				break;
			case Effect.State.Spec:
				float rt3 = (float)effect_time / Effect.SpcTimeAnim;
				effectmodel3.transform.localPosition = new Vector3(0, 1.5f, 0);
				effectmodel3.transform.localScale = new Vector3(1.6f + 3.2f * rt3, 1.6f + 6.4f * rt3, 1.6f + 3.2f * rt3);
				effectmodel3.SetActive(true);
				effectmodel1.SetActive(false);
				effectmodel2.SetActive(false);
                float alpha3 = 0.8f * (1f - rt3);
				// Unlike the other rings, this ring's alpha channel is fixed at 0.5 while its RGB
				// fades.
				effectmodelrenderer3.material.SetColor("_TintColor", new Color(alpha3, alpha3, alpha3, 0.5f));
				break;
			case Effect.State.None:
				effectmodel1.SetActive(false);
				effectmodel2.SetActive(false);
				effectmodel3.SetActive(false);
				break;
			}

		} else {
			// ターボリング非表示
			effectmodel1.SetActive(false);
			effectmodel2.SetActive(false);
			effectmodel3.SetActive(false);
		}

		// パーティクル再生
		if (check && pc && effect_time == 1) {
			if (effect_type == Effect.State.Spec) parSysStrain.Play();
			else parSysEnergy.Play();
		}
		// 火花設定
		if (check && pc) {
			// The spark emitter goes to the last contact offset applied to the displayed position,
			// lifted 0.25 along red_m.vy.
			Vec3 v = sparkpos + red_v + red_m.vy * 0.25f;
			parSpark.transform.position = new Vector3(v.x, v.y, v.z);
		}
		// エネルギー切れのマシンは赤くする
		if (power < 10 && pc) {
			float c = 1f;
			// While racing, c = 0.5 + 0.5 × cos(0.2 × diversity_time) blinks the model between
			// white and red with a period of about 31 frames (2π / 0.2). In other modes the colour
			// is set to white.
			if (runmode == RUNMODE_RACE) c = 0.5f + 0.5f * Mathf.Cos(0.2f * diversity_time);
			machinerenderer.material.color = new Color(1f, c, c);
		}
	}

	// 衝突の火花設定：コース
	private void AddSpark_CourseHit(Mat3 cmat, Vec3 cvec) {

		// 衝突地面との差分位置
		sparkpos = cvec - vec;
		
		// 機体コースの基準に座標変換
		Vec3 ckv = cmat.TransRev(speed);
		
		// 反射方向がx軸成分の逆向きになる
		ckv.x = 0;
		
		// 反射方向がy軸成分の逆向きになる
		ckv.y += 0.1f;		// コース下方向を上へ変換
		
		// ワールド座標に変換
		sparkspd = cmat.Trans(ckv);
		
		// 衝触フラグ設定
		hit_now = true;

	}

	// 衝突の火花設定：キャップ
	private void AddSpark_CapHit(Mat3 cmat, Vec3 cvec) {

		// 衝突地面との差分位置
		sparkpos = cvec - vec;
		
		// 機体コースの基準に座標変換
		Vec3 ckv = cmat.TransRev(speed);
		
		// 反射方向がz軸成分の逆向きになる
		ckv.z = 0;
		
		// 反射方向がy軸成分の逆向きになる
		ckv.y += 0.1f;		// コース下方向を上へ変換
		
		// ワールド座標に変換
		sparkspd = cmat.Trans(ckv);
		
		// 衝触フラグ設定
		hit_now = true;

	}

	// 衝突の火花設定：マシン
	private void AddSpark_MachineHit(Vec3 mvec, Vec3 mspd) {

		// 衝突地面との差分位置
		sparkpos = 0.5f * (vec + mvec) - vec;
		
		// ワールド座標に変換
		sparkspd = 0.5f * (speed + mspd) + mat.vy * 0.1f;
		
		// 衝触フラグ設定
		hit_now = true;

	}

	// 走行面壁チェック＞跳ね返り：コース
	private void WallCrash(Mat3 cmat) {

		// 衝突時最大加速度減少
		if (accel > ACCEL_DOWN) accel = ACCEL_DOWN;

		// 速度変化
		Vec3 kv = cmat.TransRev(speed);		// 速度の算出
		// The wall normal is the course x axis, so only kv.x is reflected. For example, kv.x = 0.5
		// becomes -0.4, and kv.x = 0.004 becomes -0.0048.
		if (Mathf.Abs(kv.x) < SPEED_BORDER) {	// 衝突時速度が境界速度以下の場合
			kv.x = kv.x * SPEED_REFRECTH;		// 反射：速度逆転＆慣性緩和
			kv.y = kv.y * SPEED_DOWN;			// 他方向：慣性緩和
			kv.z = kv.z * SPEED_DOWN;			// 他方向：慣性緩和
		} else {								// 衝突時速度が境界速度以上の場合
			kv.x = kv.x * SPEED_REFRECT;		// 反射：慣性緩和
			kv.y = kv.y * SPEED_DOWN;			// 他方向：慣性緩和
			kv.z = kv.z * SPEED_DOWN;			// 他方向：慣性緩和
		}
		speed = cmat.Trans(kv);

		// 走行面衝突時の機体エネルギーダウン
		if (runmode == RUNMODE_RACE) {
			// Damage uses the speed after the bounce: with kv.x now -0.4, power drops by (0.4 +
			// 0.08) × damag.
			Vec3 wkv = cmat.TransRev(speed);					// 速度の算出
			power -= (Mathf.Abs(wkv.x) + SAFE_PDW) * Param.machine_damag[type];	// エネルギーダウン
		}

		// カーブ時の機体の方向の調整
		Vec3 mkv = cmat.TransRev(mat.vz);					// 機体方向の算出
		// mkv is the machine's forward vector in course coordinates. mrk stays 0 when that vector
		// already points away from the wall.
		float mrk = 0;										// 機体方向変化量
		if (rv.t < 0) {										// コース左側の壁に衝突
			if (mkv.x < 0) {									// 機体方向が壁方向の場合
				// For example, mkv.x = -0.6 and mkv.z = 0.8 give 0.13 × 0.6 / 1.0 + 0.02 = 0.098
				// of yaw. When mkv.z <= 0 the full 0.15 applies.
				if (mkv.z > 0) mrk = MULTI_RK * (-mkv.x / Mathf.Sqrt(Mathf.Pow(mkv.x, 2) + Mathf.Pow(mkv.z, 2))) + SAFE_MRK;// 方向矯正値算出（コースに並行の場合）
				else mrk = MULTI_RK + SAFE_MRK;															// 方向矯正値算出（それ以外の場合）
			}
			mat = Mat3.Multi(Mat3.RotateY(mrk), mat);			// 機体方向の反映
			// Each wall branch applies the yaw, then nudges t away from that wall; the other
			// branch mirrors the signs.
			rv.t += SAFE_RVT;									// 誤判定修正
		} else {											// コース右側の壁に衝突
			if (mkv.x > 0) {									// 機体方向が壁方向の場合
				if (mkv.z > 0) mrk = -MULTI_RK * (mkv.x / Mathf.Sqrt(Mathf.Pow(mkv.x, 2) + Mathf.Pow(mkv.z, 2))) - SAFE_MRK;// 方向矯正値算出（コースに並行の場合）
				else mrk = -MULTI_RK - SAFE_MRK;														// 方向矯正値算出（それ以外の場合）
			}
			mat = Mat3.Multi(Mat3.RotateY(mrk), mat);			// 機体方向の反映
			rv.t -= SAFE_RVT;									// 誤判定修正
		}

	}

	// 走行面床チェック＞跳ね返り：コース
	private void BottomCrash(Mat3 cmat) {

		// 衝突時最大加速度減少
		if (accel > ACCEL_DOWN) accel = ACCEL_DOWN;

		// 速度変化
		Vec3 kv = cmat.TransRev(speed);			// 速度の算出
		// Works like WallCrash but reflects the component along the course y axis, with no yaw
		// correction.
		if (Mathf.Abs(kv.y) < SPEED_BORDER) {		// 衝突時速度が境界速度以下の場合
			kv.x = kv.x * SPEED_DOWN;				// 他方向：慣性緩和
			kv.y = kv.y * SPEED_REFRECTH;			// 反射：速度逆転＆慣性緩和
			kv.z = kv.z * SPEED_DOWN;				// 他方向：慣性緩和
		} else {									// 衝突時速度が境界速度以上の場合
			kv.x = kv.x * SPEED_DOWN;				// 他方向：慣性緩和
			kv.y = kv.y * SPEED_REFRECT;			// 反射：慣性緩和
			kv.z = kv.z * SPEED_DOWN;				// 他方向：慣性緩和
		}
		speed = cmat.Trans(kv);

		// 走行面衝突時の機体エネルギーダウン
		if (runmode == RUNMODE_RACE) {
			Vec3 wkv = cmat.TransRev(speed);					// 速度の算出
			power -= (Mathf.Abs(wkv.y) + SAFE_PDW) * Param.machine_damag[type];	// エネルギーダウン
		}

	}

	// 走行面チェック＞吸着処理：パイプ
	private void RailCrash(Mat3 cmat) {
	}

	// 走行面チェック＞速度均一化：キャップ
	private void CapCrash(Mat3 cmat) {

		// 衝突時最大加速度減少
		if (accel > ACCEL_DOWN) accel = ACCEL_DOWN;

		// 速度変化
		Vec3 kv = cmat.TransRev(speed);		// 速度の算出
		// Reflects the component along the course z axis; Drive calls this when a segment boundary
		// blocks the machine.
		if (Mathf.Abs(kv.z) < SPEED_BORDER) {	// 衝突時速度が境界速度以下の場合
			kv.x = kv.x * SPEED_DOWN;			// 他方向：慣性緩和
			kv.y = kv.y * SPEED_DOWN;			// 他方向：慣性緩和
			kv.z = kv.z * SPEED_REFRECTH;		// 反射：速度逆転＆慣性緩和
		} else {								// 衝突時速度が境界速度以上の場合
			kv.x = kv.x * SPEED_DOWN;			// 他方向：慣性緩和
			kv.y = kv.y * SPEED_DOWN;			// 他方向：慣性緩和
			kv.z = kv.z * SPEED_REFRECT;		// 反射：慣性緩和
		}
		speed = cmat.Trans(kv);

		// 走行面衝突時の機体エネルギーダウン
		if (runmode == RUNMODE_RACE) {
			Vec3 wkv = cmat.TransRev(speed);					// 速度の算出
			power -= (Mathf.Abs(wkv.z) + SAFE_PDW) * Param.machine_damag[type];	// エネルギーダウン
		}

	}

	// 走行面上の機体処理：コース
	private void SetCourse(Mat3 cmat) {

		// 速度変化
		Vec3 kv = cmat.TransRev(speed);		// 速度の算出
		// Damps only the perpendicular component, keeping along-course and lateral speed, and
		// marks the machine grounded for Plus.
		kv.y = kv.y * SET_DOWN;				// 直角方向の速度を減速
		speed = cmat.Trans(kv);

		// 位置フラグ
		set_now = true;

	}

	// 走行面上の機体処理：コース外
	private void UnSetCourse() {

		// 位置フラグ
		set_now = false;

	}

	// 加速と機体方向の適正化
	protected virtual void Drive() {

		// プレイヤーの加速調整
		if (pc && runmode == RUNMODE_RACE) {
			// The button adds 0.007 per call up to 1, and releasing it removes 0.007 down to 0, so
			// full throttle from rest takes 143 calls. Every non-player or non-racing machine uses
			// accel = 1.
			if (Ui.btn) {
				accel += 0.007f;
				if (accel > 1) accel = 1;
			} else {
				accel -= 0.007f;
				if (accel < 0) accel = 0;
			}
		}
		// 非操作の機体の加速調整
		else accel = 1;

		// ターボリング検査
		int imp = course.effect.Check(rv, vec);	// ターボリング取得
		// 通知：エフェクト消化処理
		if (imp != -1 && imp != effect_num) {				// ターボリング起動
			// A ring fires only when Check returns an index other than -1 and other than the
			// active ring, so staying inside the same ring does not restart it. effect_rv keeps
			// the start position for special rings.
			effect_num = imp;															// ターボリング起動
			effect_type = course.effect.tp[effect_num];									// 波紋設定
			effect_time = 0;															// 波紋設定
			effect_rv = rv;																// 波紋設定
			// 効果音
			switch (effect_type) {
			case Effect.State.Lev1:
				soundPlayer.PlayRewind(resource.iEffect1, false);	// ターボⅠ
				break;
			case Effect.State.Lev2:
				soundPlayer.PlayRewind(resource.iEffect2, false);	// ターボⅡ
				break;
			case Effect.State.Spec:
				soundPlayer.PlayRewind(resource.iEffect3, false);	// スペシャル
				break;
			}
			effect_cam = Rand.i() % 14;													// カメラ動作
		}
		// Special rings end after tim frames and other rings after anitim frames. Either way
		// effect_num returns to -1 and the boost switch below does nothing.
		if (effect_num != -1) {												// ターボ中
			// 効果時間切れ
			if (effect_type == Effect.State.Spec) {						// スペシャル
				if (effect_time >= course.effect.tim[effect_num]) {
					effect_num = -1;													// ターボリング無効化
					effect_type = Effect.State.None;									// 波紋設定
				}
			} else {													// ターボ
				if (effect_time >= course.effect.anitim[effect_num]) {
					effect_num = -1;													// ターボリング無効化
					effect_type = Effect.State.None;									// 波紋設定
				}
			}
		}

		// 機体の加速
		Vec3 plus;
		// プレイヤーマシンの制御
		if (pc) {
			if (runmode == RUNMODE_RACE) {		// ライバル有り制御
				// Thrust is added along mat.vz. With accel 1 and machine_accel 2, speed gains
				// 0.095 per call before damping.
				plus = Vec3.Set(0f, 0f, accel * Param.machine_accel[type] * 0.0475f);
				speed += mat.Trans(plus);
			} else {									// チュートリアル制御
				// 最初の走行はプレイヤーの方へ近付けるための機体方向補正
				Rv sark = Rv.Set(rv.GetFs() + 0.03f, 0f, rv.h);
				sark.DivFs();
				Vec3 tar = course.GetPointB(sark);
				Mat3 tmat = Mat3.Lookat(vec, tar, mat.vy);
				Vec3 tkv = tmat.TransRev(mat.vz);
				mat = Mat3.Multi(Mat3.RotateY(-0.9f * tkv.x), mat);
				plus = Vec3.Set(0f, 0f, accel * Param.machine_accel_auto * 0.03f);
				speed += mat.Trans(plus);
			}
		}
		// ライバルマシンは本質的にこちら
		else if (runmode == RUNMODE_RACE) {		// ライバル有り制御
			// Rivals steer the same way, but their lateral target is 0.0004 ×
			// Anim.RoundNumber(diversity_time, 3000) - 0.6. The random diversity_time from
			// SetRival therefore spreads rivals across the road.
			Rv dark = Rv.Set(rv.GetFs() + 0.03f, 0.0004f * Anim.RoundNumber(diversity_time, 3000) - 0.6f, rv.h);
			dark.DivFs();
			Vec3 tar = course.GetPointB(dark);
			Mat3 tmat = Mat3.Lookat(vec, tar, mat.vy);
			Vec3 tkv = tmat.TransRev(mat.vz);
			mat = Mat3.Multi(Mat3.RotateY(-0.9f * tkv.x), mat);
			// Rival thrust scales with the shared Rule.rivalSpeed and the per-rival
			// Rule.rivalAccel(diversity_index).
			plus = Vec3.Set(0f, 0f, accel * Rule.rivalSpeed() * Rule.rivalAccel(diversity_index) * 0.0475f);
			speed += mat.Trans(plus);
		} else {										// チュートリアル制御
			Rv dark = Rv.Set(rv.GetFs() + 0.03f, 0.0004f * Anim.RoundNumber(diversity_time, 3000) - 0.6f, rv.h);
			dark.DivFs();
			Vec3 tar = course.GetPointB(dark);
			Mat3 tmat = Mat3.Lookat(vec, tar, mat.vy);
			Vec3 tkv = tmat.TransRev(mat.vz);
			mat = Mat3.Multi(Mat3.RotateY(-0.9f * tkv.x), mat);
			plus = Vec3.Set(0f, 0f, accel * Param.machine_accel_auto * 0.03f);
			speed += mat.Trans(plus);
		}

		// 波紋による自動加速
		switch (effect_type) {
		// ターボⅠ／ターボⅡ
		case Effect.State.Lev1:
		case Effect.State.Lev2:
			// While effect_time < tim, the ring's vector sv is added in the machine's frame on
			// every call. It is scaled per machine type in race mode and by the auto factor
			// otherwise.
			if (effect_time < course.effect.tim[effect_num]) {
				if (runmode == RUNMODE_RACE) plus = course.effect.sv[effect_num] * Param.machine_jumpk[type];	// 非部分的加速
				else plus = course.effect.sv[effect_num] * Param.machine_jumpk_auto;					// 非部分的加速
				speed += mat.Trans(plus);
			}
			break;
		// スペシャル
		case Effect.State.Spec:
			// For special rings, shift goes from 0 to 1 over tim frames; tim = 60 and effect_time
			// = 30 give 0.5, placing rv halfway between effect_rv and the ring's target rvf. vec
			// is set straight from rv, bypassing speed integration.
			if (effect_time < course.effect.tim[effect_num]) {		// スペシャル
				float shift = (float)effect_time / course.effect.tim[effect_num];
				// 機体位置：波紋位置→スペシャル位置
				if (pc) {
					// The player's lateral t is interpolated too; rivals keep their own t.
					rv = Rv.Set(effect_rv.GetFs() * (1 - shift) + course.effect.rvf[effect_num].GetFs() * shift,
					            effect_rv.t * (1 - shift) + course.effect.rvf[effect_num].t * shift,
					            effect_rv.h * (1 - shift) + course.effect.rvf[effect_num].h * shift);
				} else {
					rv = Rv.Set(effect_rv.GetFs() * (1 - shift) + course.effect.rvf[effect_num].GetFs() * shift,
					            rv.t,
					            effect_rv.h * (1 - shift) + course.effect.rvf[effect_num].h * shift);
				}
				rv.DivFs();
				vec = course.GetPointB(rv);
				// 機体方向：スペシャル位置→スペシャル先
				shift += course.effect.drv[effect_num];
				// The aim point uses shift advanced by drv, so the machine looks ahead along the
				// same path and yaws by -1.5 × tkv.x toward it.
				Rv rv1 = Rv.Set(effect_rv.GetFs() * (1 - shift) + course.effect.rvf[effect_num].GetFs() * shift, course.effect.rvf[effect_num].t, course.effect.rvf[effect_num].h);
				rv1.DivFs();
				Mat3 tmat = Mat3.Lookat(vec, course.GetPointB(rv1), mat.vy);
				Vec3 tkv = tmat.TransRev(mat.vz);
				mat = Mat3.Multi(Mat3.RotateY(-1.5f * tkv.x), mat);
				// 自動前進
				Vec3 kv = vec - prev_vec;
				// Speed becomes the distance moved since prev_vec, pointed along mat.vz.
				speed = mat.vz * kv.Length();
			}
			break;
		}

		// 一フレーム前の位置更新
		prev_vec = vec;

		// 走行面速度低下
		if (course.type[rv.i] == Course.RoadType.R_RAIL) {
			// Gravity pushes 0.007 per call along the course's -y. The exception is a rail segment
			// with x_on on the road, y_on not ON_ROAD and h at or above -15, where the push is
			// -0.005 × h toward h = 0; h = -4 gives +0.02.
			if (x_on == ON_ROAD) {
				if (y_on == ON_ROAD) {
					speed += course.GetMatrix(rv).Trans(Vec3.Set(0, -0.007f, 0));
				} else if (rv.h < -15) {
					speed += course.GetMatrix(rv).Trans(Vec3.Set(0, -0.007f, 0));
				} else {
					speed += course.GetMatrix(rv).Trans(Vec3.Set(0, rv.h * -0.005f, 0));
				}
			} else {
				speed += course.GetMatrix(rv).Trans(Vec3.Set(0, -0.007f, 0));
			}
		} else {
			speed += course.GetMatrix(rv).Trans(Vec3.Set(0, -0.007f, 0));
		}
		// 走行面低摩擦／走行面高摩擦
		Vec3 damp;
		// Rail segments damp less, in the machine frame: sideways and forward speed keep 0.985 and
		// vertical speed keeps 0.995.
		if (course.type[rv.i] == Course.RoadType.R_RAIL) {		// 走行面低摩擦
			damp = mat.TransRev(speed);
			damp.x = damp.x * 0.985f;
			damp.y = damp.y * 0.995f;
			damp.z = damp.z * 0.985f;
			speed = mat.Trans(damp);
		}
		else if (rv.h < 0.5f) {									// 走行面高摩擦（ガードを除く）
			// Near h = 0 on other segments, a nearly stopped machine loses 5% per call. Otherwise
			// sideways speed keeps 0.96 and the other axes keep 0.975.
			if (speed.Length() < 0.01f) {							// 静止時
				damp = mat.TransRev(speed);
				damp.x = damp.x * 0.95f;
				damp.y = damp.y * 0.95f;
				damp.z = damp.z * 0.95f;
				speed = mat.Trans(damp);
			} else if (Mathf.Abs(motr) > 0.5f && pc && runmode == RUNMODE_RACE && Ui.btn) {			// 急カーブ時でブースト入力中（積極的加速）
				damp = mat.TransRev(speed);
				// During the cornering boost (|motr| > 0.5, player racing, button held), sideways
				// speed keeps 0.96 × 1.01592 ≈ 0.9753 instead of 0.96.
				damp.x = damp.x * 0.96f * 1.01592f;
				damp.y = damp.y * 0.975f;
				damp.z = damp.z * 0.975f;
				speed = mat.Trans(damp);
			} else {												// その他
				damp = mat.TransRev(speed);
				damp.x = damp.x * 0.96f;
				damp.y = damp.y * 0.975f;
				damp.z = damp.z * 0.975f;
				speed = mat.Trans(damp);
			}
		}
		else {													// 空中
			// Above h = 0.5, all axes keep 0.975.
			damp = mat.TransRev(speed);
			damp.x = damp.x * 0.975f;
			damp.y = damp.y * 0.975f;
			damp.z = damp.z * 0.975f;
			speed = mat.Trans(damp);
		}
		
		// 機体位置に関わる処理
		Rv rvx, rvy, rvz;
		Vec3 vecx, vecy, vecz;
		// rv is integrated from speed except during a special ring, which sets rv directly. vecx
		// and vecy are finite-difference world lengths of a 0.001 step in s and a 0.01 step in t.
		if (effect_type != Effect.State.Spec) {
			rvx = Rv.Set(rv.i, rv.s, rv.t, 0);
			rvy = Rv.Set(rv.i, rv.s + 0.001f, rv.t, 0);
			rvz = Rv.Set(rv.i, rv.s, rv.t + 0.01f, 0);
			vecx = course.GetPointB(rvy) - course.GetPointB(rvx);
			vecy = course.GetPointB(rvz) - course.GetPointB(rvx);
			vecz = speed * 0.908844f;
			vecz = course.GetMatrix(rv).TransRev(vecz);
			// Speed is scaled by 0.908844 and expressed in course axes, then metres are converted
			// into s and t units. If a 0.001 step in s spans 0.2 m and the forward component is
			// 0.5, s grows by 0.001 × 0.5 / 0.2 = 0.0025; h takes the y component unchanged.
			rv.s += 0.001f * (vecz.z / vecx.Length());
			rv.t += 0.01f * (vecz.x / vecy.Length()) * 0.76f;
			rv.h += vecz.y;
		}

		// 超カーブ対策
		if (rv.h > 50) rv.h = (rv.h - 50) * 0.99f + 50;
		
		// 走行面の機体位置座標算出
		float wide = course.GetWide(rv.i, rv.s);					// コース幅[m]
		float base_height = course.GetHeight(rv);					// 設置面高さ[m]
		float road_height = course.GetHeight(Rv.Set(rv.i, rv.s, 1, 0f));	// 走行面の高さ[m]
		float guard = course.g_w[rv.i] / wide;						// ガード幅[m]
		float guard_height = road_height + course.g_h[rv.i] - base_height;	// ガード高さ[m]
		float tunnel_height = road_height + course.g_t[rv.i] - base_height;	// トンネル高さ[m]
		float bottom_height = road_height + course.bottom[rv.i] - base_height;	// コース床[m]
		// runwide converts size to t units. Size 0.8 on a width of 16 gives 0.05, so the road edge
		// clamps at t = ±0.95.
		float runwide = size / wide;								// 機体大きさのコース幅換算[m]
		Mat3 mat1 = course.GetMatrix(rv);							// コースud/lr 方向
		Mat3 mat2 = course.GetMatrixB(rv);							// コース ud方向

		// コース外フラグを立てておく（バグ防止）
		UnSetCourse();

		// ラップフラグのリセット
		rapchange = false;

		// 走行面の壁チェック＞跳ね返り：コース
		Rv rv0;
		// Collision is resolved by segment type, then x_on, then y_on. Each clamp moves rv, calls
		// a bounce helper that changes speed, and records a spark. Because of UnSetCourse above,
		// set_now stays false unless a landing branch calls SetCourse.
		switch (course.type[rv.i]) {
		
		// R_NONE segments skip collision entirely.
		case Course.RoadType.R_NONE:	// チェック無し：コース
			break;
		
		case Course.RoadType.R_FLAT:	// 平面：コース
			// コース上の当たり判定
			switch (x_on) {
			case ON_ROAD:	// ロード
				switch (y_on) {
				case ON_ROAD:	// ロード上
					// On landing, h below 0 on the road is clamped to 0, and the perpendicular
					// speed is damped instead of bounced.
					if (rv.h < 0) {										// 高さ制限
						rv.h = 0;										// 接地
						this.SetCourse(mat1);							// コース上に並行の移動
					}
					break;
				case ON_UNDER:	// ロード下
					// Beneath the road, the machine's top (h + sizh) may not rise past
					// bottom_height; it is pushed down and bounced.
					if (rv.h > bottom_height - sizh) {					// コース下＋高さ制限を超えていたら：
						rv.h = bottom_height - sizh;								// 押し出し
						BottomCrash(mat1);									// 走行面に跳ね返る
						rv0 = Rv.Set(rv.i, rv.s, rv.t, bottom_height);		// 火花：衝突位置設定
						AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
					}
					break;
				}
				break;
			case ON_NONE:	// コース外
				switch (y_on) {
				case ON_ROAD:	// ロード上
					break;
				case ON_UNDER:	// ロード下
					if (rv.h > bottom_height - sizh) {					// コース下＋高さ制限を超えていたら：
						if (rv.t > 0) {											// コース左側
							// Off the road and beneath it, the road edge acts as a wall: t between
							// 1 and 1 + runwide is pushed out to 1 + runwide.
							if (rv.t < 1 + runwide) {						// 押し出し＜＜ロード端で衝突
								rv.t = 1 + runwide;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, 1, rv.h);					// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						} else {												// コース右側
							if (rv.t > -1 - runwide) {						// 押し出し＜＜ロード端で衝突
								rv.t = -1 - runwide;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, -1, rv.h);					// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						}
					}
					break;
				}
				break;
			}
			break;
		
		case Course.RoadType.R_SIDE:	// 側面：コース
			// コース上の当たり判定
			switch (x_on) {
			case ON_NONE:	// コース外
				switch (y_on) {
				case ON_ROAD:	// ロード上
					break;
				case ON_UNDER:	// ロード下
					if (rv.h > bottom_height - sizh) {					// コース下＋高さ制限を超えていたら：
						if (rv.t > 0) {											// コース左側
							// Side segments extend the solid edge by the guard width, putting the
							// wall at 1 + guard + runwide.
							if (rv.t < 1 + runwide + guard) {				// 押し出し＜＜ロード上＋ガードで衝突
								rv.t = 1 + runwide + guard;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, 1 + guard, rv.h);			// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						} else {												// コース右側
							if (rv.t > -1 - runwide - guard) {				// 押し出し＜＜ロード上＋ガードで衝突
								rv.t = -1 - runwide - guard;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, -1 - guard, rv.h);			// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						}
					}
					break;
				}
				break;
			case ON_ROAD:	// ロード上
				switch (y_on) {
				case ON_ROAD:	// ロード上
					if (rv.h < 0) {										// 高さ制限
						rv.h = 0;										// 接地
						this.SetCourse(mat1);							// コース上に並行の移動
					}
					break;
				case ON_UNDER:	// ロード下
					if (rv.h > bottom_height - sizh) {					// コース下＋高さ制限を超えていたら：
						rv.h = bottom_height - sizh;								// 押し出し
						BottomCrash(mat1);									// 走行面に跳ね返る
						rv0 = Rv.Set(rv.i, rv.s, rv.t, bottom_height);		// 火花：衝突位置設定
						AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
					}
					break;
				}
				break;
			case ON_GUARD:	// ガード上
				// 施設
				switch (y_on) {
				case ON_ROAD:	// ロード上
					if (rv.h < 0) {										// 高さ制限
						rv.h = 0;										// 接地
						this.SetCourse(mat1);							// コース上に並行の移動
					}
					break;
				case ON_UNDER:	// ロード下
					if (rv.h > bottom_height - sizh) {					// コース下＋高さ制限を超えていたら：
						rv.h = bottom_height - sizh;								// 押し出し
						BottomCrash(mat1);									// 走行面に跳ね返る
						rv0 = Rv.Set(rv.i, rv.s, rv.t, bottom_height);		// 火花：衝突位置設定
						AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
					}
					break;
				}
				break;
			}
			break;

		case Course.RoadType.R_WALL:	// 側壁：コース
			// コース上の当たり判定
			switch (x_on) {
			case ON_NONE:	// コース外
				switch (y_on) {
				case ON_ROAD:	// ロード上
					// On wall segments, a machine beside the road and below guard height meets the
					// guard as a wall from outside.
					if (rv.h < guard_height) {							// ガード高さ＋高さ制限を超えていたら：
						if (rv.t > 0) {											// コース左側：
							if (rv.t < 1 + runwide + guard) {				// 押し出し＜＜ロード上＋ガードで衝突
								rv.t = 1 + runwide + guard;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, 1 + guard, rv.h);			// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面設定
							}
						} else {												// コース右側
							if (rv.t > -1 - runwide - guard) {				// 押し出し＜＜ロード上＋ガードで衝突
								rv.t = -1 - runwide - guard;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, -1 - guard, rv.h);			// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						}
					}
					break;
				case ON_UNDER:	// ロード下
					if (rv.h > bottom_height - sizh) {					// コース下＋高さ制限を超えていたら：
						if (rv.t > 0) {											// コース左側
							if (rv.t < 1 + runwide + guard) {				// 押し出し＜＜ロード上＋ガードで衝突
								rv.t = 1 + runwide + guard;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, 1 + guard, rv.h);			// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						} else {												// コース右側
							if (rv.t > -1 - runwide - guard) {				// 押し出し＜＜ロード上＋ガードで衝突
								rv.t = -1 - runwide - guard;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, -1 - guard, rv.h);			// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						}
					}
					break;
				}
				break;
			case ON_ROAD:	// ロード上
				switch (y_on) {
				case ON_ROAD:	// ロード上
					if (rv.h < 0) {										// 高さ制限
						rv.h = 0;										// 接地
						this.SetCourse(mat1);							// コース上に並行の移動
					}
					if (rv.h < guard_height) {							// ガード高さ＋高さ制限を超えていたら：
						// On the road below guard height, both edges are walls at ±(1 - runwide).
						// With runwide 0.05, t = 0.97 is pushed back to 0.95.
						if (rv.t > 1 - runwide) {								// コース左側
							rv.t = 1 - runwide;									// 押し出し＜＜ガードで衝突
							WallCrash(mat1);										// 走行面に跳ね返る
							rv0 = Rv.Set(rv.i, rv.s, 1, rv.h);						// 火花：衝突位置設定
							AddSpark_CourseHit(mat1, course.GetPointB(rv0));		// 火花：衝突面と設定
						}
						if (rv.t < -1 + runwide) {								// コース右側
							rv.t = -1 + runwide;								// 押し出し＜＜ガードで衝突
							WallCrash(mat1);										// 走行面に跳ね返る
							rv0 = Rv.Set(rv.i, rv.s, -1, rv.h);						// 火花：衝突位置設定
							AddSpark_CourseHit(mat1, course.GetPointB(rv0));		// 火花：衝突面と設定
						}
					}
					break;
				case ON_UNDER:	// ロード下
					if (rv.h > bottom_height - sizh) {					// コース下＋高さ制限を超えていたら：
						rv.h = bottom_height - sizh;								// 押し出し
						BottomCrash(mat1);									// 走行面に跳ね返る
						rv0 = Rv.Set(rv.i, rv.s, rv.t, bottom_height);		// 火花：衝突位置設定
						AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
					}
					break;
				}
				break;
			case ON_GUARD:	// ガード上
				switch (y_on) {
				case ON_ROAD:	// ロード上
					if (rv.h < guard_height) {							// ガード高さ＋高さ制限を超えていたら：
						if (rv.t > 0) {											// コース左側
							// A machine on the guard below its top is pushed back to the road edge
							// on its own side, and the spark is placed at guard height.
							rv.t = 1 - runwide;									// 押し出し＜＜ガードで衝突
							WallCrash(mat1);										// 走行面に跳ね返る
							rv0 = Rv.Set(rv.i, rv.s, rv.t, guard_height);			// 火花：衝突位置設定
							AddSpark_CourseHit(mat1, course.GetPointB(rv0));		// 火花：衝突面と設定
						} else {												// コース右側
							rv.t = -1 + runwide;								// 押し出し＜＜ガードで衝突
							WallCrash(mat1);										// 走行面に跳ね返る
							rv0 = Rv.Set(rv.i, rv.s, rv.t, guard_height);			// 火花：衝突位置設定
							AddSpark_CourseHit(mat1, course.GetPointB(rv0));		// 火花：衝突面と設定
						}
					}
					break;
				case ON_UNDER:	// ロード下
					if (rv.h > bottom_height - sizh) {					// コース下＋高さ制限を超えていたら：
						rv.h = bottom_height - sizh;								// 押し出し
						BottomCrash(mat1);									// 走行面に跳ね返る
						rv0 = Rv.Set(rv.i, rv.s, rv.t, bottom_height);		// 火花：衝突位置設定
						AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
					}
					break;
				}
				break;
			}
			break;
		
		case Course.RoadType.R_TUNN:	// トンネル：コース
			// コース上の当たり判定
			switch (x_on) {

			case ON_NONE:	// コース外
				switch (y_on) {
				case ON_OVER:	// トンネルの上
					break;
				case ON_ROAD:	// ロード上
					if (rv.h < guard_height) {							// ガード高さ＋高さ制限を超えていたら：
						if (rv.t > 0) {											// コース左側
							if (rv.t < 1 + runwide + guard) {				// 押し出し＜＜ロード上＋ガードで衝突
								rv.t = 1 + runwide + guard;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, 1 + guard, rv.h);			// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						} else {												// コース右側
							if (rv.t > -1 - runwide - guard) {				// 押し出し＜＜ロード上＋ガードで衝突
								rv.t = -1 - runwide - guard;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, -1 - guard, rv.h);			// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						}
					}
					break;
				case ON_UNDER:	// ロード下
					if (rv.h > bottom_height - sizh) {					// コース下＋高さ制限を超えていたら：
						if (rv.t > 0) {											// コース左側
							if (rv.t < 1 + runwide + guard) {				// 押し出し＜＜ロード上＋ガードで衝突
								rv.t = 1 + runwide + guard;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, 1 + guard, rv.h);			// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						} else {												// コース右側
							if (rv.t > -1 - runwide - guard) {				// 押し出し＜＜ロード上＋ガードで衝突
								rv.t = -1 - runwide - guard;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, -1 - guard, rv.h);			// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						}
					}
					break;
				}
				break;

			case ON_ROAD:	// ロード上
				switch (y_on) {
				case ON_OVER:	// トンネルの上
					// On top of a tunnel, the roof at guard_height serves as the floor.
					if (rv.h < guard_height) {							// 高さ制限
						rv.h = guard_height;								// 押し出し＜＜コース天井高さで衝突
						BottomCrash(mat1);									// 走行面に跳ね返る
						rv0 = Rv.Set(rv.i, rv.s, rv.t, guard_height);		// 火花：衝突位置設定
						AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
					}
					break;
				case ON_ROAD:	// ロード上
					if (rv.h < 0) {										// 高さ制限
						rv.h = 0;											// 押し出し
						this.SetCourse(mat1);								// コース上に並行の移動
					}
					// Inside a tunnel, the ceiling at tunnel_height limits the top of the machine.
					// The floor, ceiling and two side walls are checked in sequence, so more than
					// one bounce can apply in one call.
					if (rv.h > tunnel_height - sizh) {					// コース天井＋高さ制限を超えていたら：
						rv.h = tunnel_height - sizh;						// 機体下方向へずらす
						BottomCrash(mat1);									// 走行面に跳ね返る
						rv0 = Rv.Set(rv.i, rv.s, rv.t, tunnel_height);		// 火花：衝突位置設定
						AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
					}
					if (rv.t > 1 - runwide) {							// 走行面壁
						rv.t = 1 - runwide;									// 押し出し＜＜コースで衝突
						WallCrash(mat1);									// 走行面に跳ね返る
						rv0 = Rv.Set(rv.i, rv.s, 1, rv.h);					// 火花：衝突位置設定
						AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
					}
					if (rv.t < -1 + runwide) {							// 走行面壁
						rv.t = -1 + runwide;								// 押し出し＜＜コースで衝突
						WallCrash(mat1);									// 走行面に跳ね返る
						rv0 = Rv.Set(rv.i, rv.s, -1, rv.h);					// 火花：衝突位置設定
						AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
					}
					break;
				case ON_UNDER:	// ロード下
					if (rv.h > bottom_height - sizh) {					// コース下＋高さ制限を超えていたら：
						rv.h = bottom_height - sizh;						// 押し出し
						BottomCrash(mat1);									// 走行面に跳ね返る
						rv0 = Rv.Set(rv.i, rv.s, rv.t, bottom_height);		// 火花：衝突位置設定
						AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
					}
					break;
				}
				break;

			case ON_GUARD:	// ガード上
				// 施設
				switch (y_on) {
				case ON_OVER:	// トンネルの上（施設衝突にあたっては、コース上と同様の当たり判定を行う）
					if (rv.h < guard_height) {							// 高さ制限
						rv.h = guard_height;								// 押し出し＜＜コース天井高さで衝突
						BottomCrash(mat1);									// 走行面に跳ね返る
						rv0 = Rv.Set(rv.i, rv.s, rv.t, guard_height);		// 火花：衝突位置設定
						AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
					}
					break;
				case ON_UNDER:	// ロード下
					if (rv.h > bottom_height - sizh) {					// コース下＋高さ制限を超えていたら：
						rv.h = bottom_height - sizh;						// 押し出し
						BottomCrash(mat1);									// 走行面に跳ね返る
						rv0 = Rv.Set(rv.i, rv.s, rv.t, bottom_height);		// 火花：衝突位置設定
						AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
					}
					break;
				}
				break;

			}
			break;

		case Course.RoadType.R_RAIL:	// パイプ部分：コース
			// コース上の当たり判定
			switch (x_on) {
			case ON_NONE:		// コース外
				switch (y_on) {
				case ON_ROAD:	// ロード上
					// Outside the road, rail segments repeat the wall-segment checks.
					if (rv.h < guard_height) {							// ガード高さ＋高さ制限を超えていたら：
						if (rv.t > 0) {											// コース左側
							if (rv.t < 1 + runwide + guard) {				// 押し出し＜＜ロード上＋ガードで衝突
								rv.t = 1 + runwide + guard;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, 1 + guard, rv.h);			// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						} else {												// コース右側
							if (rv.t > -1 - runwide - guard) {				// 押し出し＜＜ロード上＋ガードで衝突
								rv.t = -1 - runwide - guard;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, -1 - guard, rv.h);			// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						}
					}
					break;
				case ON_UNDER:	// ロード下
					if (rv.h > bottom_height - sizh) {					// コース下＋高さ制限を超えていたら：
						if (rv.t > 0) {											// コース左側
							if (rv.t < 1 + runwide + guard) {				// 押し出し＜＜ロード上＋ガードで衝突
								rv.t = 1 + runwide + guard;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, 1 + guard, rv.h);			// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						} else {												// コース右側
							if (rv.t > -1 - runwide - guard) {				// 押し出し＜＜ロード上＋ガードで衝突
								rv.t = -1 - runwide - guard;
								WallCrash(mat1);									// 走行面に跳ね返る
								rv0 = Rv.Set(rv.i, rv.s, -1 - guard, rv.h);			// 火花：衝突位置設定
								AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
							}
						}
					}
					break;
				}
				break;
				
			case ON_ROAD:		// ロード上
				switch (y_on) {
				case ON_ROAD:	// ロード上
					if (rv.h < guard_height) {							// ガード高さ＋高さ制限を超えていたら：
						if (rv.t > 1 - runwide) {								// コース左側
							rv.t = 1 - runwide;									// 押し出し＜＜ガードで衝突
							WallCrash(mat1);										// 走行面に跳ね返る
							rv0 = Rv.Set(rv.i, rv.s, 1, rv.h);						// 火花：衝突位置設定
							AddSpark_CourseHit(mat1, course.GetPointB(rv0));		// 火花：衝突面と設定
						}
						if (rv.t < -1 + runwide) {								// コース右側
							rv.t = -1 + runwide;								// 押し出し＜＜ガードで衝突
							WallCrash(mat1);										// 走行面に跳ね返る
							rv0 = Rv.Set(rv.i, rv.s, -1, rv.h);						// 火花：衝突位置設定
							AddSpark_CourseHit(mat1, course.GetPointB(rv0));		// 火花：衝突面と設定
						}
					}
					break;
				case ON_UNDER:	// ロード下
					if (rv.h > bottom_height - sizh) {					// コース下＋高さ制限を超えていたら：
						if (rv.t > 1 - runwide) {								// コース左側
							rv.t = 1 - runwide;									// 押し出し＜＜ガード無しでロード下に衝突
							WallCrash(mat1);										// 走行面に跳ね返る
							rv0 = Rv.Set(rv.i, rv.s, 1, rv.h);						// 火花：衝突位置設定
							AddSpark_CourseHit(mat1, course.GetPointB(rv0));		// 火花：衝突面と設定
						}
						if (rv.t < -1 + runwide) {								// コース右側
							rv.t = -1 + runwide;								// 押し出し＜＜ガード無しロード下に衝突
							WallCrash(mat1);										// 走行面に跳ね返る
							rv0 = Rv.Set(rv.i, rv.s, -1, rv.h);						// 火花：衝突位置設定
							AddSpark_CourseHit(mat1, course.GetPointB(rv0));		// 火花：衝突面と設定
						}
					} else {											// ロード下でない場合
						// Inside the rail but not under the road floor, t is clamped to the road
						// edge without a bounce or spark.
						if (rv.t > 1 - runwide) {								// コース左側
							rv.t = 1 - runwide;									// 押し出し＜＜異動
							RailCrash(mat1);										// 走行面に吸い付く
						}
						if (rv.t < -1 + runwide) {								// コース右側
							rv.t = -1 + runwide;								// 押し出し＜＜異動
							RailCrash(mat1);										// 走行面に吸い付く
						}
					}
					break;
				}
				break;
				
			case ON_GUARD:		// ガード上
				switch (y_on) {
				case ON_ROAD:	// ロード上
					if (rv.h < guard_height) {								// ガード高さ＋高さ制限を超えていたら：
						if (rv.t > 0) {												// コース左側
							rv.t = 1 - runwide;										// 押し出し＜＜ガードで衝突
							WallCrash(mat1);										// 走行面に跳ね返る
							rv0 = Rv.Set(rv.i, rv.s, rv.t, guard_height);				// 火花：衝突位置設定
							AddSpark_CourseHit(mat1, course.GetPointB(rv0));		// 火花：衝突面と設定
						} else {													// コース右側
							rv.t = -1 + runwide;									// 押し出し＜＜ガードで衝突
							WallCrash(mat1);										// 走行面に跳ね返る
							rv0 = Rv.Set(rv.i, rv.s, rv.t, guard_height);				// 火花：衝突位置設定
							AddSpark_CourseHit(mat1, course.GetPointB(rv0));		// 火花：衝突面と設定
						}
					}
					break;
				case ON_UNDER:	// ロード下
					if (rv.h > bottom_height - sizh) {						// コース下＋高さ制限を超えていたら：
						if (rv.t > 0) {												// コース左側
							rv.t = 1 - runwide;										// 均一化＜＜ロード下に衝突
							WallCrash(mat1);										// 走行面に跳ね返る
							rv0 = Rv.Set(rv.i, rv.s, rv.t, guard_height);				// 火花：衝突位置設定
							AddSpark_CourseHit(mat1, course.GetPointB(rv0));		// 火花：衝突面と設定
						} else {													// コース右側
							rv.t = -1 + runwide;									// 均一化＜＜ロード下に衝突
							WallCrash(mat1);										// 走行面に跳ね返る
							rv0 = Rv.Set(rv.i, rv.s, rv.t, guard_height);				// 火花：衝突位置設定
							AddSpark_CourseHit(mat1, course.GetPointB(rv0));	// 火花：衝突面と設定
						}
					}
					break;
				}
				break;
			}
			break;

		}

		// 判定用初期化
		wide = course.GetWide(rv.i, rv.s);					// コース幅[m]
		// Recomputed because the collision above may have moved rv; the cap checks below compare
		// against these values.
		base_height = course.GetHeight(rv);					// 設置面高さ[m]
		road_height = course.GetHeight(Rv.Set(rv.i, rv.s, 1, 0f));	// 走行面の高さ[m]
		guard = course.g_w[rv.i] / wide;					// ガード幅[m]
		guard_height = road_height + course.g_h[rv.i] - base_height;	// ガード高さ[m]
		tunnel_height = road_height + course.g_t[rv.i] - base_height;	// トンネル高さ[m]
		bottom_height = road_height + course.bottom[rv.i] - base_height;	// コース床[m]
		runwide = size / wide;								// 機体大きさのコース幅換算[m]
		mat1 = course.GetMatrix(rv);						// コース ud/lr 方向
		mat2 = course.GetMatrixB(rv);						// コース ud方向

		// キャップのチェック
		int kiriha;

		// キャップ＞接続判定通過中：キャップ
		kiriha = 0;
		// The forward cap check applies within size / length of the segment end; size 0.8 on
		// length 40 means s > 0.98.
		rvz = rv.Clone();
		if (rvz.s > 1 - size / course.length[rv.i]) {		// キャップ
			
			// 変数の記録
			float wide1 = course.GetWide(rvz.i, 1);								// 走行面幅[m]
			float ave1 = course.GetHeight(Rv.Set(rvz.i, 1, rvz.t, 0f));				// 走行面幅を均等化した高さ[m]
			
			// 移動
			rvz.s = rvz.s - 1;
			// rvz is rv mapped into the next segment, wrapping from pnum - 1 to 0.
			rvz.i++;
			if (rvz.i > course.pnum - 1) rvz.i = 0;
			
			// 差分調整
			rvz.t = rvz.t * (wide1 / course.GetWide(rvz.i, 0));		// tの差分調整
			// t is rescaled by the width ratio, so widths of 10 at this end and 12 at the next
			// start turn 0.6 into 0.5. h is shifted by the surface height difference plus 0.001.
			rvz.h = rvz.h - (course.GetHeight(Rv.Set(rvz.i, 0, rvz.t, 0f)) - ave1)	// hの差分調整
				+ 0.001f;														// 浮かす処理
			
			// 変数の再記録
			wide = course.GetWide(rvz.i, rvz.s);								// コース幅[m]
			base_height = course.GetHeight(rvz);								// 設置面高さ[m]
			road_height = course.GetHeight(Rv.Set(rvz.i, rvz.s, 1, 0f));			// 走行面の高さ[m]
			guard = course.g_w[rvz.i] / wide;										// ガード幅[m]
			guard_height = road_height + course.g_h[rvz.i] - base_height;	// ガード高さ[m]
			tunnel_height = road_height + course.g_t[rvz.i] - base_height;	// トンネル高さ[m]
			bottom_height = road_height + course.bottom[rvz.i] - base_height;	// コース床[m]

			// キャップのチェック
			switch (course.type[rvz.i]) {
				
			// kiriha counts the solid regions of the next segment that the mapped point falls
			// into; R_NONE has none.
			case Course.RoadType.R_NONE:	// チェック無し：コース
				break;
				
			case Course.RoadType.R_FLAT:	// 平面：コース
				// コース上の当たり判定
				if (-1 <= rvz.t && rvz.t <= 1			// コース側面内であり
				    && bottom_height - sizh < rvz.h && rvz.h < 0) {		// コース底以下、コース上以上であれば：
					// On a flat segment, the solid region is the road slab: |t| <= 1, between the
					// underside limit and the surface.
					kiriha ++;												// 貫通
				}
				break;
				
			case Course.RoadType.R_SIDE:	// 側面：コース
				// コース上の当たり判定
				if (-1 - guard <= rvz.t && rvz.t <= 1 + guard	// 側面ガード内であり
				    && bottom_height - sizh < rvz.h && rvz.h < 0) {		// コース底以下、コース上以上であれば：
					kiriha ++;												// 貫通
				}
				break;
				
			case Course.RoadType.R_WALL:	// 側壁：コース
				// コース上の当たり判定
				if (-1 <= rvz.t && rvz.t <= 1) {								// コース内であり
					if (bottom_height - sizh < rvz.h						// コース下及びコース上以上であれば：
					    && rvz.h < 0) {
						kiriha ++;												// 貫通
					}
				} else if (-1 - guard <= rvz.t && rvz.t <= 1 + guard	// ロード＋側面ガード内であり
				           && bottom_height - sizh < rvz.h && rvz.h < guard_height) {	// 側壁下及びガード上以上であれば：
					kiriha ++;												// 貫通
				}
				break;
				
			case Course.RoadType.R_TUNN:	// トンネル：コース
				// コース上の当たり判定
				if (-1 <= rvz.t && rvz.t <= 1) {								// コース内であり
					if (bottom_height - sizh < rvz.h						// コース下及びコース上以上であれば：
					    && rvz.h < 0) {
						kiriha ++;												// 貫通
					}
					// A tunnel point can also fall in the roof band between the ceiling limit and
					// guard height, and both checks can add to kiriha.
					if (tunnel_height - sizh < rvz.h						// コース天井以下及びガード高さ以上であれば：
					    && rvz.h < guard_height) {
						kiriha ++;												// 貫通
					}
				} else if (-1 - guard <= rvz.t && rvz.t <= 1 + guard	// ロード＋側面ガード内であり
				           && bottom_height - sizh < rvz.h && rvz.h < guard_height) {		// 側壁下及びガード高さ以上であれば：
					kiriha ++;												// 貫通
				}
				break;

			// On a rail segment, only the two side bands between the road edge and the guard count
			// as solid.
			case Course.RoadType.R_RAIL:	// パイプ部分：コース
				// コース上の当たり判定
				if (-1 - guard <= rvz.t && rvz.t <= -1		// コースパイプ部内であり
				    && bottom_height - sizh < rvz.h && rvz.h < guard_height) {	// 側壁下及びガード上以上であれば：
					kiriha ++;												// 貫通
				}
				if (1 <= rvz.t && rvz.t <= 1 + guard	// コースパイプ部内であり
				    && bottom_height - sizh < rvz.h && rvz.h < guard_height) {	// 側壁下及びガード上以上であれば：
					kiriha ++;												// 貫通
				}
				break;

			}

			// 移動成否判定
			if (kiriha == 0) {					// 貫通していておらず、
				// When the next segment is free, the move happens only once s has actually passed
				// 1; until then the machine stays in its segment.
				if (rv.s > 1) {						// 前進中ならば：
					// Crossing from the last segment to 0 always increments rapos. rap increments
					// and rapchange is set only if rapcheck was true.
					if (rv.i == course.pnum - 1 && rvz.i == 0) {						// 方路が完走なら
						// For example, with rap at 0, backing over the line clears rapcheck; the
						// next forward crossing leaves rap at 0 and sets rapcheck again.
						if (rapcheck) {														// 残りの周回数があれば
							rap ++;																// 周回数加算
							rapchange = true;													// ラップフラグon
						}
						rapcheck = true;													// チェックフラグをリセット
						rapos ++;															// ラップ番号加算
					}
					rv = rvz;															// 方路変更
				}
			} else {							// 貫通状態ならば：

				// 衝突時速度の均等化
				if (Vec3.Dot(speed, mat1.vz) > 0) {		// 前進中
					// If blocked while moving forward along the course, s is set back to the
					// threshold and the along-course speed is bounced. Backward motion is not
					// blocked at this end.
					rv.s = 1 - size / course.length[rv.i];	// 侵入フレーム位置
					CapCrash(mat1);							// 衝突処理
					
					// 火花
					rv0 = Rv.Set(rv.i, 1, rv.t, rv.h);			// 衝突フレーム
					AddSpark_CapHit(mat1, course.GetPointB(rv0));	// 衝突面設定
				}

			}

		}

		// キャップ＞接続判定通過中：キャップ
		rvz = rv.Clone();
		// The backward cap check mirrors the forward one at the segment start, moving to the
		// previous segment and wrapping from 0 to pnum - 1.
		if (rvz.s < 0 + size / course.length[rv.i]) {		// キャップ
			
			// 変数の記録
			float wide0 = course.GetWide(rvz.i, 0);							// 走行面幅[m]
			float ave0 = course.GetHeight(Rv.Set(rvz.i, 0, rvz.t, 0f));			// 走行面幅を均等化した高さ[m]
			
			// 移動
			rvz.s = rvz.s + 1;
			rvz.i--;
			if (rvz.i < 0) rvz.i = course.pnum - 1;
			
			// 差分調整
			rvz.t = rvz.t * (wide0 / course.GetWide(rvz.i, 1));		// tの差分調整
			rvz.h = rvz.h - (course.GetHeight(Rv.Set(rvz.i, 1, rvz.t, 0f)) - ave0)	// hの差分調整
				+ 0.001f;														// 浮かす処理
			
			// 変数の再記録
			wide = course.GetWide(rvz.i, rvz.s);								// コース幅[m]
			base_height = course.GetHeight(rvz);								// 設置面高さ[m]
			road_height = course.GetHeight(Rv.Set(rvz.i, rvz.s, 1, 0f));			// 走行面の高さ[m]
			guard = course.g_w[rvz.i] / wide;										// ガード幅[m]
			guard_height = road_height + course.g_h[rvz.i] - base_height;	// ガード高さ[m]
			tunnel_height = road_height + course.g_t[rvz.i] - base_height;	// トンネル高さ[m]
			bottom_height = road_height + course.bottom[rvz.i] - base_height;	// コース床[m]

			// キャップのチェック
			switch (course.type[rvz.i]) {
				
			case Course.RoadType.R_NONE:	// チェック無し：コース
				break;
				
			case Course.RoadType.R_FLAT:	// 平面：コース
				// コース上の当たり判定
				if (-1 <= rvz.t && rvz.t <= 1			// コース側面内であり
				    && bottom_height - sizh < rvz.h && rvz.h < 0) {		// コース底以下、コース上以上であれば：
					kiriha ++;												// 貫通
				}
				break;
				
			case Course.RoadType.R_SIDE:	// 側面：コース
				// コース上の当たり判定
				if (-1 - guard <= rvz.t && rvz.t <= 1 + guard	// 側面ガード内であり
				    && bottom_height - sizh < rvz.h && rvz.h < 0) {		// コース底以下、コース上以上であれば：
					kiriha ++;												// 貫通
				}
				break;
				
			case Course.RoadType.R_WALL:	// 側壁：コース
				// コース上の当たり判定
				if (-1 <= rvz.t && rvz.t <= 1) {							// コース内であり
					if (bottom_height - sizh < rvz.h						// コース下及びコース上以上であれば：
					    && rvz.h < 0) {
						kiriha ++;												// 貫通
					}
				} else if (-1 - guard <= rvz.t && rvz.t <= 1 + guard	// ロード＋側面ガード内であり
				           && bottom_height - sizh < rvz.h && rvz.h < guard_height) {	// 側壁下及びガード上以上であれば：
					kiriha ++;												// 貫通
				}
				break;
				
			case Course.RoadType.R_TUNN:	// トンネル：コース
				// コース上の当たり判定
				if (-1 <= rvz.t && rvz.t <= 1) {							// コース内であり
					if (bottom_height - sizh < rvz.h						// コース下及びコース上以上であれば：
					    && rvz.h < 0) {
						kiriha ++;												// 貫通
					}
					if (tunnel_height - sizh < rvz.h						// コース天井以下及びガード高さ以上であれば：
					    && rvz.h < guard_height) {
						kiriha ++;												// 貫通
					}
				} else if (-1 - guard <= rvz.t && rvz.t <= 1 + guard	// ロード＋側面ガード内であり
				           && bottom_height - sizh < rvz.h && rvz.h < guard_height) {		// 側壁下及びガード高さ以上であれば：
					kiriha ++;												// 貫通
				}
				break;

			case Course.RoadType.R_RAIL:	// パイプ部分：コース
				// コース上の当たり判定
				if (-1 - guard <= rvz.t && rvz.t <= -1		// コースパイプ部内であり
				    && bottom_height - sizh < rvz.h && rvz.h < guard_height) {	// 側壁下及びガード上以上であれば：
					kiriha ++;												// 貫通
				}
				if (1 <= rvz.t && rvz.t <= 1 + guard	// コースパイプ部内であり
				    && bottom_height - sizh < rvz.h && rvz.h < guard_height) {	// 側壁下及びガード上以上であれば：
					kiriha ++;												// 貫通
				}
				break;

			}
			
			// 移動成否判定
			if (kiriha == 0) {					// 貫通していておらず、
				if (rv.s < 0) {						// 後進中ならば：
					// Backing from segment 0 into the last segment decrements rapos and clears
					// rapcheck, so the following forward crossing does not count a lap.
					if (rv.i == 0 && rvz.i == course.pnum - 1) {						// 方路が完走なら
						rapcheck = false;													// チェックフラグをリセット
						rapos --;															// ラップ番号減算
					}
					rv = rvz;															// 方路変更
				}
			} else {							// 貫通状態ならば：

				// 衝突時速度の均等化
				if (Vec3.Dot(speed, mat1.vz) < 0) {		// 後進中
					// If blocked while moving backward, s is set to the start threshold and
					// CapCrash bounces the machine.
					rv.s = 0 + size / course.length[rv.i];	// 侵入フレーム位置
					CapCrash(mat1);							// 衝突処理
					
					// 火花
					rv0 = Rv.Set(rv.i, 0, rv.t, rv.h);			// 衝突フレーム
					AddSpark_CapHit(mat1, course.GetPointB(rv0));	// 衝突面設定
				}

			}

		}
		
		// 判定用初期化
		wide = course.GetWide(rv.i, rv.s);					// コース幅[m]
		// Refreshed after the cap checks so the on-flags use the final rv; guard and guard_height
		// are read below.
		base_height = course.GetHeight(rv);					// 機体下面高さ[m]
		road_height = course.GetHeight(Rv.Set(rv.i, rv.s, 1, 0f));	// 走行面の高さ[m]
		guard = course.g_w[rv.i] / wide;					// ガード幅[m]
		guard_height = road_height + course.g_h[rv.i] - base_height;	// ガード高さ[m]

		// 機体のオンフラグ：コース
		if (pc && runmode == RUNMODE_RACE) {
			// Only a racing player gets full flags. The guard band is -1 - guard <= t < 1 + guard,
			// so t exactly at 1 + guard counts as off the course.
			switch (course.type[rv.i] ) {
			
			case Course.RoadType.R_NONE:		// チェック無し：コース
				x_on = ON_ROAD;										// ロードフラグ立て
				if (rv.h >= 0) y_on = ON_ROAD;						// ロードの上
				else y_on = ON_UNDER;								// ロードの下
				break;
			
			case Course.RoadType.R_FLAT:		// 平面：コース
				if (-1 <= rv.t && rv.t <= 1) x_on = ON_ROAD;		// コース内
				else x_on = ON_NONE;								// コース外
				if (rv.h >= 0) y_on = ON_ROAD;						// ロードの上
				else y_on = ON_UNDER;								// ロードの下
				break;
			
			case Course.RoadType.R_SIDE:		// 側面：コース
				if (-1 <= rv.t && rv.t <= 1) x_on = ON_ROAD;		// ロード内
				else if (-1 - guard <= rv.t && rv.t < 1 + guard) x_on = ON_GUARD;	// ガード内
				else x_on = ON_NONE;								// 両外
				if (rv.h >= 0) y_on = ON_ROAD;						// ロードの上
				else y_on = ON_UNDER;								// ロードの下
				break;
			
			case Course.RoadType.R_WALL:		// 側壁：コース
				if (-1 <= rv.t && rv.t <= 1) x_on = ON_ROAD;		// ロード内
				else if (-1 - guard <= rv.t && rv.t < 1 + guard) x_on = ON_GUARD;	// ガード内
				else x_on = ON_NONE;								// 両外
				if (rv.h >= 0) y_on = ON_ROAD;						// ロードの上
				else y_on = ON_UNDER;								// ロードの下
				break;
			
			case Course.RoadType.R_TUNN:		// トンネル：コース
				if (-1 <= rv.t && rv.t <= 1) x_on = ON_ROAD;		// ロード内
				else if (-1 - guard <= rv.t && rv.t < 1 + guard) x_on = ON_GUARD;		// ガード内
				else x_on = ON_NONE;								// 両外
				// Tunnel segments add ON_OVER for h at or above guard_height.
				if (rv.h >= guard_height) y_on = ON_OVER;			// トンネルの上
				else if (rv.h >= 0) y_on = ON_ROAD;					// ロードの上
				else y_on = ON_UNDER;								// ロードの下
				break;

			case Course.RoadType.R_RAIL:		// パイプ部分：コース
				if (-1 <= rv.t && rv.t <= 1) x_on = ON_ROAD;		// ロード内
				else if (-1 - guard <= rv.t && rv.t < 1 + guard) x_on = ON_GUARD;	// ガード内
				else x_on = ON_NONE;								// 両外
				if (rv.h >= 0) y_on = ON_ROAD;						// ロードの上
				else y_on = ON_UNDER;								// ロードの下
				break;

			}
		} else {												// 上記以外は常に走行面の上で判定
			// Rivals and a non-racing player always count as on the road. They count as beneath it
			// only on rail segments with h < 0, so off-road wall checks never apply to them.
			x_on = ON_ROAD;
			if (course.type[rv.i] == Course.RoadType.R_RAIL) {
				if (rv.h >= 0) y_on = ON_ROAD;
				else y_on = ON_UNDER;
			} else {
				y_on = ON_ROAD;
			}
		}

		// 機体の方向変化：コース
		Vec3 bkv;
		// For attitude correction, the machine's x and z axes are expressed in course axes, and
		// their y components feed rz_spd and rx_spd. The gain is 0.009 on flat segments, 0.018 on
		// rail, and 0.012 against GetMatrixB when grounded elsewhere; bkv.y = 0.1 with gain 0.009
		// adds 0.0009.
		if (course.type[rv.i] == Course.RoadType.R_FLAT) {
			bkv = course.GetMatrix(rv).TransRev(mat.vx);
			rz_spd += bkv.y * 0.009f;
			mat = Mat3.Multi(Mat3.RotateZ(rz_spd), mat);
			bkv = course.GetMatrix(rv).TransRev(mat.vz);
			rx_spd += bkv.y * 0.009f;
			mat = Mat3.Multi(Mat3.RotateX(rx_spd), mat);
		} else if (course.type[rv.i] == Course.RoadType.R_RAIL) {
			bkv = course.GetMatrix(rv).TransRev(mat.vx);
			rz_spd += bkv.y * 0.018f;
			mat = Mat3.Multi(Mat3.RotateZ(rz_spd), mat);
			bkv = course.GetMatrix(rv).TransRev(mat.vz);
			rx_spd += bkv.y * 0.018f;
			mat = Mat3.Multi(Mat3.RotateX(rx_spd), mat);
		} else {
			if ((y_on == ON_ROAD || y_on == ON_OVER) && (x_on == ON_ROAD || x_on == ON_GUARD) && rv.h < 0.5f) {
				bkv = course.GetMatrixB(rv).TransRev(mat.vx);
				rz_spd += bkv.y * 0.012f;
				mat = Mat3.Multi(Mat3.RotateZ(rz_spd), mat);
				bkv = course.GetMatrixB(rv).TransRev(mat.vz);
				rx_spd += bkv.y * 0.012f;
				mat = Mat3.Multi(Mat3.RotateX(rx_spd), mat);
			} else {
				bkv = course.GetMatrix(rv).TransRev(mat.vx);
				rz_spd += bkv.y * 0.009f;
				mat = Mat3.Multi(Mat3.RotateZ(rz_spd), mat);
				bkv = course.GetMatrix(rv).TransRev(mat.vz);
				rx_spd += bkv.y * 0.009f;
				mat = Mat3.Multi(Mat3.RotateX(rx_spd), mat);
			}
		}
		// Multiplying both rates by 0.92 per call lets each correction decay; 0.001 falls below
		// 0.0005 after 9 calls.
		rx_spd *= 0.92f;
		rz_spd *= 0.92f;

		// ロール調整＆内傾調整
		if (pc && runmode == RUNMODE_RACE) {										// プレイヤー入力
			// Holding right without the button adds 0.0015 to rollk and 0.0174 to motr before the
			// decay below. rollk's steady state would be 0.0185, so it sits at the 0.0125 clamp,
			// while motr settles near 0.0174 × 0.975 / 0.025 ≈ 0.68 (≈ 0.57 with the button).
			if (Ui.right) {														// 右カーブ
				if (Ui.btn) {
					rollk += 0.00125f;											// 旋回摩擦変化
					motr += 0.0145f;											// 重心位置変化
				} else {
					rollk += 0.0015f;											// 旋回摩擦変化
					motr += 0.0174f;											// 重心位置変化
				}
			}
			if (Ui.left) {														// 左カーブ
				if (Ui.btn) {
					rollk -= 0.00125f;											// 旋回摩擦変化
					motr -= 0.0145f;											// 重心位置変化
				} else {
					rollk -= 0.0015f;											// 旋回摩擦変化
					motr -= 0.0174f;											// 重心位置変化
				}
			}
			if (Ui.right || Ui.left) {											// 入力ありの場合
				rollk *= 0.925f;												// 旋回摩擦変化の矯正
				motr *= 0.975f;													// 重心位置変化の矯正
			} else {
				// With no steering input both decay faster; motr keeps 0.9408 × 0.994 ≈ 0.935 per
				// call.
				rollk *= 0.87875f;												// 旋回摩擦変化の矯正
				motr *= 0.9408f;												// 重心位置変化の矯正
				motr *= 0.994f;													// 重心位置変化の矯正
			}
		} else {															// 非操作
			// ライバルマシン抗力
			mat2 = course.GetMatrixB(rv);										// コース ud方向
			// Rivals bank by how far their forward vector strays sideways from the course: beyond
			// 0.02 they take a small step, and beyond 0.05 a larger one.
			Vec3 light = mat2.TransRev(mat.vz);									// コース基準の機体方向
			if (light.x > 0.02f) {
				if (light.x > 0.05f) {
					rollk += 0.00125f;											// 旋回摩擦変化
					motr += 0.015f;												// 重心位置変化
				} else {
					rollk += 0.0007f;											// 旋回摩擦変化
					motr += 0.008f;												// 重心位置変化
				}
			}
			if (light.x < -0.02f) {
				if (light.x < -0.05f) {
					rollk -= 0.00125f;											// 旋回摩擦変化
					motr -= 0.015f;												// 重心位置変化
				} else {
					rollk -= 0.0007f;											// 旋回摩擦変化
					motr -= 0.008f;												// 重心位置変化
				}
			}
			rollk *= 0.925f;												// 旋回摩擦変化の矯正
			motr *= 0.975f;													// 重心位置変化の矯正
		}
		// This clamp keeps Curve1's argument below within ±1.
		if (rollk > 0.0125f) rollk = 0.0125f;									// 最大値
		if (rollk < -0.0125f) rollk = -0.0125f;									// 最小値

		// 方向変化の実施
		float angle = 0;
		// A racing player uses 0.0135 instead of 0.0125 when not boosting, so steering is sharper
		// without the button.
		if (pc && runmode == RUNMODE_RACE) {
			if (Ui.btn) 															// コーナリングブースト
				angle = 0.0125f * Anim.Curve1(rollk / 0.0125f, 0) * Param.machine_steer[type];	// 機体方向の変化量
			else 																	// 通常カーブ
				angle = 0.0135f * Anim.Curve1(rollk / 0.0125f, 0) * Param.machine_steer[type];	// 機体方向の変化量
		} else {
			angle = 0.0125f * Anim.Curve1(rollk / 0.0125f, 0) * Param.machine_steer_auto;		// 機体方向の変化量
		}
		// Only 85% of the angle is applied as yaw; vec is then rebuilt from the final rv.
		mat = Mat3.Multi(Mat3.RotateY(0.85f * angle), mat);						// 機体方向の反映

		// 機体位置と方向の設定
		vec = course.GetPointB(rv);

		// 周回による走行時間・ラップタイムの計測
		if (0 <= rap && rap < course.rap) {
			runtime ++;
			raptime[rap] ++;
		}

	}

	// 落下処理
	public void Fall1() {

		// 機体位置の変化量
		speed.y -= 0.005f;													// Y方向の速度
		speed *= 0.997f;													// 速度の減衰率
		if (speed.y > 0) speed.y *= 0.9f;									// 上昇限度減
		// rv is not updated while falling, so the y < 0 check in Process uses the world vec.
		vec += speed;														// 移動
		
		// 機体方向の変化量
		mat = Mat3.Multi(Mat3.RotateZ(0.01f), mat);							// 誘導回転
		mat = Mat3.Multi(Mat3.RotateX(0.005f), mat);						// 誘導回転
		
		// 表示状態
		x_on = ON_NONE;

	}
	/// <summary>
	/// The second fall phase, after the reset to y 150, uses weaker gravity (0.003) and stronger
	/// drag (0.995 per call) than Fall1, with the same tumble.
	/// </summary>
	public void Fall2() {

		// 機体位置の変化量
		speed.y -= 0.003f;													// Y方向の速度
		speed *= 0.995f;													// 速度の減衰率
		if (speed.y > 0) speed.y *= 0.9f;									// 上昇限度減
		vec += speed;														// 移動
		
		// 機体方向の変化量
		mat = Mat3.Multi(Mat3.RotateZ(0.01f), mat);							// 誘導回転
		mat = Mat3.Multi(Mat3.RotateX(0.005f), mat);						// 誘導回転
		
		// 表示状態
		x_on = ON_NONE;

	}

	// 消化処理
	public void Burn() {

		// 速度脱落
		speed = Vec3.Zero();

		// 機体位置と方向の初期化
		vec.y = 0;

		// 開始１フレーム目
		if (state_time == 1) {

			// 炎ダメージ判定設定
			burn.Start(vec, Mat3.Unit());
			// Runs once, when state_time is 1. Fire and smoke are placed 0.5 and 1.5 above the
			// wreck, which is held at y 0 with zero speed.
			parFire.transform.position = new Vector3(vec.x, vec.y + 0.5f, vec.z);
			parSysFire.Play();
			parSmoke.transform.position = new Vector3(vec.x, vec.y + 1.5f, vec.z);
			parSysSmoke.Play();

		}

		// 表示状態
		x_on = ON_NONE;

	}

	// ダウン処理
	public void Down() {
		
		// 速度脱落
		speed = Vec3.Zero();

		// 機体位置と方向の初期化
		rv.h = 0;
		// Holds the machine on the road surface with t clamped to ±1, so the wreck stays on the
		// course.
		if (rv.t > 1) rv.t = 1;
		if (rv.t < -1) rv.t = -1;
		// vec is rebuilt from the clamped rv, and burn.Start below gets the course matrix instead
		// of the identity used in Burn.
		vec = course.GetPointB(rv);
		
		// 開始１フレーム目
		if (state_time == 1) {

			// 炎ダメージ判定設定
			burn.Start(vec, course.GetMatrixB(rv));
			parFire.transform.position = new Vector3(vec.x, vec.y + 0.5f, vec.z);
			parSysFire.Play();
			parSmoke.transform.position = new Vector3(vec.x, vec.y + 1.5f, vec.z);
			parSysSmoke.Play();
			
		}
		
		// 表示状態
		x_on = ON_NONE;
		
	}

	// プレイヤーマシンとライバルマシンの衝突判定
	public static void HitTest_MachineRival_Hit(Machine machine, Machine[] rival, int rival_num) {

		// 他マシンとの位置判定
		for (int i=0; i<rival_num; i++) {

			// マシン同士の距離
			Vec3 vec = machine.vec - rival[i].vec;
			// The separation is expressed in the rival's axes. Contact needs a horizontal distance
			// in its x-z plane below the summed sizes and a y offset between -machine.sizh and
			// rival.sizh.
			vec = rival[i].mat.TransRev(vec);
			float dist = Mathf.Sqrt(vec.x * vec.x + vec.z * vec.z);

			// 衝突時
			if (dist < machine.size + rival[i].size && -machine.sizh < vec.y && vec.y < rival[i].sizh) {

				// 速度の交換（衝突時）
				Vec3 speed1 = machine.speed;
				Vec3 speed2 = rival[i].speed;
				// The relative velocity is reversed and scaled by 0.8 while the sum is kept. In
				// one dimension with speeds 1 and 0.5, the first machine gets -0.8 × 0.5 + 0.5 =
				// 0.1 and the rival -0.8 × -0.5 + 1 = 1.4, still 1.5 in total.
				machine.speed = CRASH_REFRECT * (speed1 - speed2) + speed2;
				rival[i].speed = CRASH_REFRECT * (speed2 - speed1) + speed1;

				// 反発（衝突時）
				Vec3 eos = machine.vec - rival[i].vec;
				// The normalized separation pushes the pair 0.05 apart. Only the first machine
				// gets the spark and, while racing, the power loss.
				eos /= eos.Length();
				machine.speed += CRASH_REFRECTS * eos;
				rival[i].speed -= CRASH_REFRECTS * eos;
				
				// 火花
				machine.AddSpark_MachineHit(rival[i].vec, rival[i].speed);
				
				// 機体走行中
				if (machine.runmode == RUNMODE_RACE) {

					// 機体エネルギーダウン
					machine.power -= CRASH_POWERDOWN * Param.machine_damag[machine.type];

				}
				// その他
				if (course.type[machine.rv.i] == Course.RoadType.R_FLAT || machine.rv.h > 2) {	// 平面コース高度制限
					// On flat segments or above h = 2, this clamp keeps a machine hit from leaving
					// power below 0.
					if (machine.power < 0) machine.power = 0;		// エネルギーの下限
				}

			}

		}

	}
	
	// プレイヤーマシンとライバルマシンの接近時減速
	public static void HitTest_MachineRival_Unhit(Machine machine, Machine[] rival, int rival_num) {
		
		// 他マシンが接近したら減速
		for (int i=0; i<rival_num; i++) {

			// 他マシンとの距離で判定
			Vec3 distvec = rival[i].vec - machine.vec;
			// Proximity uses world distance, and progress is compared by rv.i + rv.s. With the
			// machine at 5.3 and a rival at 5.6, the machine slows by 0.995; on a tie the rival
			// slows.
			float distance = distvec.Length();
			if (distance < NEAR_CHECKAREA) {
				
				// 各マシンとの距離
				float dst1 = machine.rv.i + machine.rv.s;
				float dst2 = rival[i].rv.i + rival[i].rv.s;

				// 相手のほうが先行している
				if (dst1 < dst2) {

					// スピードを下げる
					machine.speed *= NEAR_SPEEDDOWN;

				}

				// 自分のほうが先行している
				else {

					// スピードを下げる
					rival[i].speed *= NEAR_SPEEDDOWN;

				}

			}

		}

	}
	
	// ライバルマシン同士の接近時減速
	public static void HitTest_RivalRival_Unhit(Machine machine, Machine[] rival, int rival_num) {
		
		// 他マシンが接近したら減速
		for (int i1=0; i1<rival_num; i1++) {
			// Visits each rival pair once, with i2 always greater than i1.
			for (int i2=i1+1; i2<rival_num; i2++) {

				// 他マシンとの距離で判定
				Vec3 distvec = rival[i2].vec - rival[i1].vec;
				float distance = distvec.Length();
				if (distance < NEAR_CHECKAREA) {
					
					// 各マシンとの距離
					float dst1 = rival[i1].rv.i + rival[i1].rv.s;
					// The rival with the lower rv.i + rv.s slows; on a tie rival[i2] slows.
					float dst2 = rival[i2].rv.i + rival[i2].rv.s;
					
					// 相手のほうが先行している
					if (dst1 < dst2) {
						
						// スピードを下げる
						rival[i1].speed *= NEAR_SPEEDDOWN;
						
					}
					
					// 自分のほうが先行している
					else {
						
						// スピードを下げる
						rival[i2].speed *= NEAR_SPEEDDOWN;
						
					}
					
				}

			}
		}
		
	}

}
