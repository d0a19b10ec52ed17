/*
 * Runs the title and selection menus. Start spawns ten machine models and seven stage models, each
 * with a child shadow, sets up light and fog, and resets menu state. Proc, an override from
 * Process, animates the models and camera for the current mode, and OnGUI draws that mode's
 * buttons and stores choices in State. OnGUI never sets mMode itself: it sets mModeNext, and the
 * next Proc copies it over after adjusting camera height and spin time. Once a course or EXIT is
 * chosen, OnGUI shows a loading label for a while, then loads the course file and opens the Game
 * or Check scene, or quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class MenuController : Process {
	
	public Camera cameraInst;
	public Light lightInst;
	public GameObject grid;
	
	/// <summary>
	/// Start reads indices 0 to 9, so this needs at least ten prefabs, and MeshMachineShadow is
	/// paired with it by index.
	/// </summary>
	public GameObject[] MeshMachine;
	public GameObject[] MeshMachineShadow;
	/// <summary>
	/// Start reads indices 0 to 6 of this array, while all seven stages share the one shadow prefab
	/// below.
	/// </summary>
	public GameObject[] MeshStage;
	public GameObject MeshStageShadow;
	
	public SoundPlayer mSoundPlayer;
	public AudioClip soundMusic;
	public AudioClip soundSelect;
	public AudioClip soundDecide;
	public AudioClip soundCancel;
	public AudioClip soundCannot;
	/// <summary>
	/// Handles returned by RegistSound in Start and passed back to Play and PlayRewind.
	/// </summary>
	private int sMusic;
	private int sSelect;
	private int sDecide;
	private int sCancel;
	private int sCannot;
	
	private string urlWebsite = "http://www.studio.example";
	private string urlStore = "http://www.studio.example/acespeeder3";
	
	/// <summary>
	/// The three title modes share the slow machine ring, Machine and Import share the machine
	/// carousel, and Stage and Course share the stage carousel.
	/// </summary>
	private enum Mode {
		Title,
		TitleDensity,
		TitleOption,
		Machine,
		Stage,
		Course,
		Import,
	}
	
	void Start() {
		mSoundPlayer.Initialize();
		sMusic = mSoundPlayer.RegistSound(soundMusic);
		sSelect = mSoundPlayer.RegistSound(soundSelect);
		sDecide = mSoundPlayer.RegistSound(soundDecide);
		sCancel = mSoundPlayer.RegistSound(soundCancel);
		sCannot = mSoundPlayer.RegistSound(soundCannot);
		
		// Each shadow is parented to its model so it follows every move made in Proc, and sits
		// 0.05 back along the model's local z.
		for (int i = 0; i < 10; i++) {
			machine[i] = (GameObject)Instantiate(MeshMachine[i]);
			GameObject meshM = (GameObject)Instantiate(MeshMachineShadow[i]);
			meshM.transform.parent = machine[i].transform;
			meshM.transform.localPosition = new Vector3(0.0f, 0.0f, -0.05f);
		}
		// Stage shadows sit 0.15 along the local z instead.
		for (int i = 0; i < 7; i++) {
			stage[i] = (GameObject)Instantiate(MeshStage[i]);
			GameObject meshS = (GameObject)Instantiate(MeshStageShadow);
			meshS.transform.parent = stage[i].transform;
			meshS.transform.localPosition = new Vector3(0.0f, 0.0f, 0.15f);
		}
		SetupEnvironment();
		Rand.Randomize();
		mMode = Mode.Title;
		mModeNext = Mode.Title;
		
		MainClock = 0;
		machinenum = 0;
		stagenum = 0;
		rotmachine = 0;
		rotstage = 0;
		cameraHeight = 10;
		rotateTime = 0;
		// Integer math puts the title ring's start angle at the centre of one of ten 36-degree
		// slots: Rand.i() % 10 = 3 gives 36 * 3 + 18 = 126.
		rotateOffset = 360 / 10 * (Rand.i() % 10) + 360 / 10 / 2;
		State.Reset();
		State.Title = 3;
		// Both file lists are read once here, so files added later appear only after the scene
		// reloads.
		dataListImport = CourseLoader.list("import", "*.xml");
		dataListCreate = CourseLoader.list("create", "*.txt");
		dataListPage = 0;
		availableDensity = Record.AvailableDensity(State.Title);
		// TitleDensity draws one button per level, so this caps the list at three.
		if (availableDensity > 3) {
			availableDensity = 3;
		}
	}
	private void SetupEnvironment() {
		Color lightColor = new Color(1.0f, 0.75f, 0.5f);
		Color clearColor = new Color(0, 0.3f, 0.3f);
		// Pushes each channel a quarter further from 1: red stays 1, green 0.75 becomes 0.6875,
		// blue 0.5 becomes 0.375.
		lightColor = new Color(1 - ((1 - lightColor.r) * 1.25f), 1 - ((1 - lightColor.g) * 1.25f), 1 - ((1 - lightColor.b) * 1.25f));
		// Darkens the background by a quarter, e.g. 0.3 becomes 0.225.
		clearColor = new Color(clearColor.r * 0.75f, clearColor.g * 0.75f, clearColor.b * 0.75f);
		Camera cameraObj = cameraInst.GetComponent<Camera>();
		lightInst.color = lightColor;
		cameraObj.backgroundColor = clearColor;
		cameraObj.nearClipPlane = 0.5f;
		cameraObj.farClipPlane = 100;
		RenderSettings.fog = true;
		RenderSettings.fogStartDistance = 1.0f;
		RenderSettings.fogEndDistance = 12.0f;
		// Fog uses the clear colour so far models fade into the background rather than into a
		// different tint.
		RenderSettings.fogColor = clearColor;
	}
	protected override void Proc() {
		// Converts the call count to a slower time base: 500 calls give clock 5.
		float clock = MainClock * 0.01f;
		// MainClock is 0 only on the first call after Start, so the music starts once.
		if (MainClock == 0) {
			mSoundPlayer.Play(sMusic, true);
		}
		
		//mModeは今のモード、mModeNextはこれからのモード
		//ここでそれらをそろえてみたり
		if (mMode != mModeNext) {
			// Entering Machine from a title screen drops the camera from 5 units higher and
			// restarts the spin, while coming back from Stage or Import keeps the current view.
			if (mModeNext == Mode.Machine && mMode != Mode.Stage && mMode != Mode.Import) {
				cameraHeight = 5;
				rotateTime = 0;
			}
			if (mModeNext == Mode.Stage && mMode == Mode.Machine) {
				cameraHeight = 5;
				rotateTime = 0;
			}
			mMode = mModeNext;
		}
		// Title screens use tight fog from 1 to 12; other modes double both distances.
		bool titleMode = (mMode == Mode.Title) || (mMode == Mode.TitleDensity) || (mMode == Mode.TitleOption);
		if (titleMode) {
			RenderSettings.fogStartDistance = 1.0f;
			RenderSettings.fogEndDistance = 12.0f;
		} else {
			RenderSettings.fogStartDistance = 2.0f;
			RenderSettings.fogEndDistance = 24.0f;
		}
		//各モードでの機体とカメラの設定
		switch(mMode) {
		case Mode.Title:
			//fall through
		case Mode.TitleDensity:
			//fall through
		case Mode.TitleOption:
			for (int i = 0; i < machine.Length; i++) {
				// Machines sit 36 degrees apart and drift 2.2 degrees per clock unit: machine 1 at
				// clock 0 with offset 126 gets r = 90, placing it at about (2.8, 0, 0) on a
				// radius-2.8 ring.
				float r = -360 * i / 10 + 2.2f * clock + rotateOffset;
				machine[i].transform.position = new Vector3(2.8f * Mathf.Sin(Mathf.PI * r / 180.0f), 0.0f, -2.8f * Mathf.Cos(Mathf.PI * r / 180.0f));
				machine[i].transform.rotation = Quaternion.AngleAxis(180.0f - r, Vector3.up);
				machine[i].transform.rotation = machine[i].transform.rotation * Quaternion.AngleAxis(90, Vector3.right);
			}
			cameraInst.transform.position = new Vector3(0.0f, 0.95f, -4.8f);
			cameraInst.transform.LookAt(new Vector3(-1.2f, -0.35f, 0));
			break;
		case Mode.Machine:
			//fall through
		case Mode.Import:
			{
				// Target angle that brings the chosen machine to the front; integer math gives
				// -108 for machine 3.
				float r = -360 * machinenum / 10;
				// Moves the current angle by 360 so it lies within 180 of the target and eases
				// along the short arc: 170 against -108 becomes -190.
				if (rotmachine - r > 180) { rotmachine -= 360; }
				if (rotmachine - r < -180) { rotmachine += 360; }
				// Closes 10% of the gap per call: from -190 toward -108 it becomes -181.8.
				rotmachine = (rotmachine - r) * 0.9f + r;
				for (int i = 0; i < machine.Length; i++) {
					float rr = rotmachine + 360 * i / 10;
					machine[i].transform.position = new Vector3(4.0f * Mathf.Sin(Mathf.PI * rr / 180.0f), 0.0f, -4.0f * Mathf.Cos(Mathf.PI * rr / 180.0f));
					// Adding 10 * rotateTime spins every model in place, and it restarts at 0
					// whenever rotateTime is reset.
					machine[i].transform.rotation = Quaternion.AngleAxis(180.0f - 360 * i / 10 - rotmachine + 10 * rotateTime, Vector3.up);
					machine[i].transform.rotation = machine[i].transform.rotation * Quaternion.AngleAxis(90, Vector3.right);
				}
				// The camera bobs by up to 0.2 and settles downward as cameraHeight decays.
				cameraInst.transform.position = new Vector3(0.0f, 1.2f + 0.2f * Mathf.Sin(0.1f * clock + 0.0f) + cameraHeight, -7.0f);
				cameraInst.transform.LookAt(new Vector3(0.0f, 0.4f, -4.0f));
			}
			break;
		case Mode.Stage:
			//fall through
		case Mode.Course:
			{
				// Float math here because 360 does not divide by 7: stage 2 gives about -102.86.
				float r = -360.0f * stagenum / 7;
				if (rotstage - r > 180) { rotstage -= 360; }
				if (rotstage - r < -180) { rotstage += 360; }
				rotstage = (rotstage - r) * 0.9f + r;
				for (int i = 0; i < stage.Length; i++) {
					float rr = rotstage + 360.0f * i / 7;
					stage[i].transform.position = new Vector3(2.8f * Mathf.Sin(Mathf.PI * rr / 180.0f), 0.2f, -2.8f * Mathf.Cos(Mathf.PI * rr / 180.0f));
					stage[i].transform.rotation = Quaternion.AngleAxis(180.0f - 360.0f * i / 7 - rotstage + 10 * rotateTime, Vector3.up);
					stage[i].transform.rotation = stage[i].transform.rotation * Quaternion.AngleAxis(90, Vector3.right);
				}
				// Same framing as the machine carousel, but 1.2 closer and 0.05 higher, to suit
				// the radius-2.8 stage ring.
				cameraInst.transform.position = new Vector3(
					0.0f, 1.2f + 0.2f * Mathf.Sin(0.1f * clock + 0.0f) + cameraHeight + 0.05f, -7.0f + 1.2f);
				cameraInst.transform.LookAt(new Vector3(0.0f, 0.45f, -4.0f + 1.2f));
			}
			break;
		}
		if (titleMode) {
			grid.transform.rotation = Quaternion.AngleAxis(45.0f * 0.1f * clock, Vector3.up);
		} else {
			grid.transform.rotation = Quaternion.AngleAxis(-30.0f * 0.1f * clock, Vector3.up);
		}
		// Visibility is set every call, which also re-shows models that OnGUI hid when the mode
		// changed.
		for (int i = 0; i < machine.Length; i++) {
			machine[i].SetActive(titleMode || mMode == Mode.Machine || mMode == Mode.Import);
		}
		for (int i = 0; i < stage.Length; i++) {
			stage[i].SetActive(mMode == Mode.Stage || mMode == Mode.Course);
		}
		//和らげておく
		cameraHeight *= 0.996f;
		rotateTime += 0.01f;
		MainClock++;
	}
	void OnGUI() {
		// While leaving, only the loading label is drawn and every menu button is ignored.
		if (exit_flag) {
			Ui.Txt(1.0f, 0.92f, 0.08f, "LOADING", Ui.TxtPos.Right);
			// exit_time is checked before it is incremented, so the load runs on the 102nd call;
			// OnGUI can run several times per frame, so this counts calls, not frames.
			if (exit_time > 100) {
				// EXIT sets no next scene, so the field keeps its default null and the app quits;
				// course buttons set a name.
				if (exit_next == null) {
					Application.Quit();
				} else {
					CourseData data = null;
					bool passed = false;
					// Mode 0 reads from the import folder and needs a passing signature check,
					// while mode 1 reads from the create folder, adds shapes and skips the
					// signature.
					switch (State.ImportMode) {
					case 0:
						data = CourseLoader.load("import", State.ImportName);
						passed = CourseLoader.checkSign(data);
						break;
					case 1:
						data = CourseLoader.load("create", State.ImportName);
						CourseChecker.addShape(data);
						passed = true;
						break;
					}
					List<string> notes = CourseChecker.check(data);
					// Create data that has effects gets its checker notes replaced by two notices,
					// which always sends it to the Check scene.
					if (State.ImportMode == 1 && data.effects != null) {
						notes = new List<string>();
						notes.Add("AceSpeeder3 Plusではエフェクトの設置ができません。");
						notes.Add("エフェクトの設置ができるAceSpeeder3 Kitをご購入ください。");
						CheckController.notes = notes;
					}
					// Only data with no notes and a passed signature goes to Game; anything else
					// goes to Check with notes in CheckController.
					if (notes.Count == 0 && passed != false) {
						SceneManager.LoadScene("Game");
					} else {
						// Unsigned data shows one message in place of the checker's notes.
						if (passed) {
							CheckController.notes = notes;
						} else {
							List<string> strings = new List<string>();
							strings.Add("このデーターは認証されていないためプレイできません。");
							CheckController.notes = strings;
						}
						SceneManager.LoadScene("Check");
					}
				}
			}
			exit_time++;
			return;
		}
		//各モードでのGUIの設定
		switch (mMode) {
		case Mode.Title:
			Ui.Txt(0.5f, 0.15f, 0.15f, "ACE SPEEDER 3", Ui.TxtPos.Center);
			Ui.Txt(0.5f, 0.3f, 0.1f, "PLUS 0.8", Ui.TxtPos.Center);
			// IMPORT and CREATE differ only in ImportMode and in which file list is shown.
			if (Ui.Btn(0.3f, 0.5f, 0.4f, 0.1f, "IMPORT")) {
				mSoundPlayer.PlayRewind(sDecide);
				State.Mode = 0;
				State.DensityLev = 0;
				State.ImportMode = 0;
				dataList = dataListImport;
				dataListPage = 0;
				// The density screen is skipped when only one level exists or Title is 3.
				if (availableDensity == 1 || State.Title == 3) {
					mModeNext = Mode.Machine;
				} else {
					mModeNext = Mode.TitleDensity;
				}
				// Must follow the State assignments above, because updateAvailable reads
				// State.Mode, Title and DensityLev.
				updateAvailable();
			} else if (Ui.Btn(0.3f, 0.6f, 0.4f, 0.1f, "CREATE")) {
				mSoundPlayer.PlayRewind(sDecide);
				State.Mode = 0;
				State.DensityLev = 0;
				State.ImportMode = 1;
				dataList = dataListCreate;
				dataListPage = 0;
				if (availableDensity == 1 || State.Title == 3) {
					mModeNext = Mode.Machine;
				} else {
					mModeNext = Mode.TitleDensity;
				}
				updateAvailable();
			}
			if (Ui.Btn(0.3f, 0.7f, 0.4f, 0.1f, "WEBSITE")) {
				Application.OpenURL(urlWebsite);
			}
			if (Ui.Btn(0.8f, 0.9f, 0.2f, 0.1f, "EXIT")) {
				mSoundPlayer.PlayRewind(sDecide);
				exit_flag = true;
			}
			break;
		case Mode.TitleDensity:
			Ui.Txt(0.5f, 0.15f, 0.15f, "ACE SPEEDER 3", Ui.TxtPos.Center);
			for (int i = 0; i < availableDensity; i++) {
				// Buttons are centred around 0.65: with three levels they sit at 0.5, 0.6 and 0.7
				// and read 20, 30 and 40.
				if (Ui.Btn(0.3f, 0.65f - 0.05f * availableDensity + 0.1f * i, 0.4f, 0.1f, "DENSITY " + (density_basic + density_unit * i))) {
					mSoundPlayer.PlayRewind(sDecide);
					State.DensityLev = i;
					mModeNext = Mode.Machine;
					updateAvailable();
				}
			}
			if (Ui.Btn(0.8f, 0.9f, 0.2f, 0.1f, "BACK")) {
				mSoundPlayer.PlayRewind(sCancel);
				mModeNext = Mode.Title;
			}
			break;
		case Mode.TitleOption:
			Ui.Txt(0.5f, 0.15f, 0.15f, "ACE SPEEDER 3", Ui.TxtPos.Center);
			if (authKeyCheck) {
				Ui.Txt(0.5f, 0.54f, 0.08f, "FULL VERSION", Ui.TxtPos.Center);
				Ui.Txt(0.5f, 0.62f, 0.08f, "CODE : " + authKeyCode, Ui.TxtPos.Center);
				if (Ui.Btn(0.3f, 0.7f, 0.4f, 0.1f, "WEBSITE")) {
					Application.OpenURL(urlWebsite);
				}
			} else {
				Ui.Txt(0.5f, 0.49f, 0.08f, "TRIAL VERSION", Ui.TxtPos.Center);
				// Shows unfilled positions as dashes, e.g. "AB" shows as "AB------".
				Ui.Txt(0.5f, 0.57f, 0.08f, "CODE : " + authKeyCode.PadRight(8, '-'), Ui.TxtPos.Center);
				for (int i = 0; i < 6; i++) {
					if (Ui.Btn(0.2f + 0.1f * i, 0.65f, 0.1f, 0.1f, strCharacter[i])) {
						mSoundPlayer.PlayRewind(sDecide);
						// A press after eight letters clears the code instead of adding a letter.
						if (authKeyCode.Length < 8) {
							authKeyCode += strCharacter[i];
						} else {
							authKeyCode = string.Empty;
						}
						if (authKeyCheck) {
							Record.Code(authKeyCode);
						}
					}
				}
				if (Ui.Btn(0.3f, 0.75f, 0.4f, 0.1f, "WEBSITE")) {
					Application.OpenURL(urlWebsite);
				}
			}
			if (Ui.Btn(0.8f, 0.9f, 0.2f, 0.1f, "BACK")) {
				mSoundPlayer.PlayRewind(sCancel);
				mModeNext = Mode.Title;
			}
			break;
		case Mode.Machine:
			Ui.Txt(0.5f, 0.08f, 0.12f, "MACHINE", Ui.TxtPos.Center);
			if (Ui.Btn(0.3f, 0.8f, 0.4f, 0.15f, 0.5f, Param.str_machine[machinenum])) {
				// Choosing Import or Stage next depends only on Title; a locked machine instead
				// opens the store page or plays the refusal sound.
				if (availableMachine[machinenum] || availableDensity != 1 || State.Title == 3) {
					mSoundPlayer.PlayRewind(sDecide);
					State.MachineNum = machinenum;
					dataListPage = 0;
					if (State.Title == 3) {
						mModeNext = Mode.Import;
					} else {
						mModeNext = Mode.Stage;
					}
				} else {
					if (jumpToPurchase) {
						Application.OpenURL(urlStore);
					} else {
						mSoundPlayer.PlayRewind(sCannot);
					}
				}
			}
			if (Ui.Btn(0.85f, 0.4f, 0.15f, 0.3f, 0.4f, ">>")) {
				mSoundPlayer.PlayRewind(sSelect);
				// Adding 9 steps back without a negative result: 0 becomes 9.
				machinenum = (machinenum + 1) % 10;
			}
			if (Ui.Btn(0.0f, 0.4f, 0.15f, 0.3f, 0.4f, "<<")) {
				mSoundPlayer.PlayRewind(sSelect);
				machinenum = (machinenum + 9) % 10;
			}
			if (Ui.Btn(0.8f, 0.9f, 0.2f, 0.1f, "BACK")) {
				mSoundPlayer.PlayRewind(sCancel);
				mModeNext = Mode.Title;
			}
			if (availableMachine[machinenum] || availableDensity != 1) {
				// Shows the machine's pair from str_spec, e.g. machine 0 reads "SPEED 14/86
				// SHIELD".
				Ui.Txt(0.5f, 0.7f, 0.06f, "SPEED " + Param.str_spec[machinenum] + " SHIELD", Ui.TxtPos.Center);
			} else {
				if (jumpToPurchase) {
					Ui.Txt(0.5f, 0.7f, 0.06f, "GET FULL VERSION", Ui.TxtPos.Center);
				} else {
					Ui.Txt(0.5f, 0.7f, 0.06f, "LOCKED", Ui.TxtPos.Center);
				}
			}
			break;
		case Mode.Stage:
			Ui.Txt(0.5f, 0.08f, 0.12f, "STAGE", Ui.TxtPos.Center);
			if (Ui.Btn(0.3f, 0.8f, 0.4f, 0.15f, 0.5f, Param.str_stage[stagenum])) {
				if (availableStage[stagenum]) {
					mSoundPlayer.PlayRewind(sDecide);
					State.StageNum = stagenum;
					mModeNext = Mode.Course;
				} else {
					if (jumpToPurchase) {
						Application.OpenURL(urlStore);
					} else {
						mSoundPlayer.PlayRewind(sCannot);
					}
				}
			}
			if (Ui.Btn(0.85f, 0.4f, 0.15f, 0.3f, 0.4f, ">>")) {
				mSoundPlayer.PlayRewind(sSelect);
				stagenum = (stagenum + 1) % 7;
			}
			if (Ui.Btn(0.0f, 0.4f, 0.15f, 0.3f, 0.4f, "<<")) {
				mSoundPlayer.PlayRewind(sSelect);
				// Adding 6 steps back through seven stages: 0 becomes 6.
				stagenum = (stagenum + 6) % 7;
			}
			if (Ui.Btn(0.8f, 0.9f, 0.2f, 0.1f, "BACK")) {
				mSoundPlayer.PlayRewind(sCancel);
				mModeNext = Mode.Machine;
			}
			if (availableStage[stagenum]) {
				// courseProgress, like result, comes from the last updateAvailable call for the
				// current mode and density.
				Ui.Txt(0.5f, 0.7f, 0.06f, "PROGRESS " + courseProgress[stagenum] + "%", Ui.TxtPos.Center);
			} else {
				if (jumpToPurchase) {
					Ui.Txt(0.5f, 0.7f, 0.06f, "GET FULL VERSION", Ui.TxtPos.Center);
				} else {
					Ui.Txt(0.5f, 0.7f, 0.06f, "LOCKED", Ui.TxtPos.Center);
				}
			}
			break;
		case Mode.Course:
			Ui.Txt(0.5f, 0.08f, 0.12f, "COURSE", Ui.TxtPos.Center);
			for (int i = 0; i < 5; i++) {
				// Every course button also sets exit_next to Game, so the loading step in OnGUI
				// runs next.
				if (Ui.Btn(0.125f + i * 0.15f, 0.6f, 0.15f, 0.2f, 0.6f, "" + (i + 1))) {
					mSoundPlayer.PlayRewind(sDecide);
					State.CourseNum = i;
					exit_flag = true;
					exit_next = "Game";
				}
				// Mode 0 shows a finishing position and modes 1 and 2 show a medal rank, both
				// indexed by result[stage, course], where 0 prints a dash.
				switch (State.Mode) {
				case 0:
					Ui.Txt(0.2f + i * 0.15f, 0.8f, 0.06f, Param.str_pos[result[stagenum,i]], Ui.TxtPos.Center);
					break;
				case 1:
				case 2:
					Ui.Txt(0.2f + i * 0.15f, 0.8f, 0.06f, Param.str_rnk[result[stagenum,i]], Ui.TxtPos.Center);
					break;
				}
			}
			if (Ui.Btn(0.8f, 0.9f, 0.2f, 0.1f, "BACK")) {
				mSoundPlayer.PlayRewind(sCancel);
				mModeNext = Mode.Stage;
			}
			break;
		case Mode.Import:
			Ui.Txt(0.5f, 0.08f, 0.12f, "COURSE", Ui.TxtPos.Center);
			{
				// Page count rounds up by fives: 12 files give 3 pages, and 0 files give 1 because
				// -1 / 5 truncates to 0.
				int last = (dataList.Length - 1) / 5 + 1;
				// Buttons on this page: page 2 of 12 files shows 12 - 10 = 2.
				int uw = dataList.Length - 5 * dataListPage;
				if (uw > 5) { uw = 5; }
				for (int i = 0; i < uw; i++) {
					string file = dataList[dataListPage * 5 + i].Name.ToUpper();
					// Uppercasing first lets both extensions be stripped regardless of case, and
					// names are cut to 12 characters to fit a button.
					file = file.Replace(".TXT", string.Empty).Replace(".XML", string.Empty);
					if (file.Length > 12) {
						file = file.Substring(0, 12);
					}
					if (Ui.Btn(0.3f, 0.65f - 0.05f * uw + 0.1f * i, 0.4f, 0.1f, file)) {
						mSoundPlayer.PlayRewind(sDecide);
						// Stores the real file name, not the shortened label, because the loader
						// needs it.
						State.ImportName = dataList[dataListPage * 5 + i].Name;
						exit_flag = true;
						exit_next = "Check";
					}
				}
				// Arrows are hidden at both ends, so the modulo never actually wraps.
				if (dataListPage != last - 1) {
					if (Ui.Btn(0.85f, 0.4f, 0.15f, 0.3f, 0.4f, ">>")) {
						mSoundPlayer.PlayRewind(sSelect);
						dataListPage = (dataListPage + 1) % last;
					}
				}
				if (dataListPage != 0) {
					if (Ui.Btn(0.0f, 0.4f, 0.15f, 0.3f, 0.4f, "<<")) {
						mSoundPlayer.PlayRewind(sSelect);
						dataListPage = (dataListPage + last - 1) % last;
					}
				}
				// The empty list still counts as one page, so no arrows appear beside this label.
				if (dataList.Length == 0) {
					Ui.Txt(0.5f, 0.61f, 0.08f, "NO FILE", Ui.TxtPos.Center);
				}
				if (Ui.Btn(0.8f, 0.9f, 0.2f, 0.1f, "BACK")) {
					mSoundPlayer.PlayRewind(sCancel);
					mModeNext = Mode.Machine;
				}
			}
			break;
		}
		// After a mode change, all models are hidden until the next Proc shows the right set; only
		// a switch from Machine to another mode keeps them visible.
		if (mMode != mModeNext) {
			if (mModeNext == Mode.Machine || (mMode != Mode.Machine)) {
				for (int i = 0; i < machine.Length; i++) {
					machine[i].SetActive(false);
				}
				for (int i = 0; i < stage.Length; i++) {
					stage[i].SetActive(false);
				}
			}
		}
	}
	private void updateAvailable() {
		// When Title is 3, every machine is unlocked and no records are read.
		if (State.Title == 3) {
			availableMachine = new bool[]{true,true,true,true,true,true,true,true,true,true};
			return;
		}
		// Records are looked up by the current Mode, Title and DensityLev, so callers set those
		// first.
		result = Record.Result(State.Mode, State.Title, State.DensityLev);
		stageProgress = Record.Progress(State.Mode, State.Title, State.DensityLev);
		courseProgress = Record.ProgressCourse(State.Mode, State.Title, State.DensityLev);
		if (authKeyCheck) {
			availableMachine = Record.AvailableMachine(State.Mode, State.Title, State.DensityLev);
			availableStage = Record.AvailableStage(State.Mode, State.Title, State.DensityLev);
		} else {
			// Without a key, only the first three machines and the first stage are open, and
			// jumpToPurchase follows whether the record unlocks machine 3.
			availableMachine = new bool[]{true,true,true,false,false,false,false,false,false,false};
			availableStage = new bool[]{true,false,false,false,false,false,false};
			bool[] aMachinePurchase = Record.AvailableMachine(State.Mode, State.Title, State.DensityLev);
			jumpToPurchase = aMachinePurchase[3];
		}
		// Resetting the angles together with the choices makes both carousels start at item 0
		// without easing in from the old angle.
		machinenum = 0;
		stagenum = 0;
		rotmachine = 0;
		rotstage = 0;
		//ここ解除
		availableMachine = new bool[]{true,true,true,true,true,true,true,true,true,true};
		availableStage = new bool[]{true,true,true,true,true,true,true};
	}
	
	/// <summary>
	/// Instances created in Start; Proc and OnGUI index them by machine and stage number.
	/// </summary>
	private GameObject[] machine = new GameObject[10];
	private GameObject[] stage = new GameObject[7];
	
	private Mode mMode;
	private Mode mModeNext;		//ここを変化させると、そのあとmModeはnextに合わせられる
	private int MainClock;
	
	private int machinenum;		//いま選んでいる機体
	private int stagenum;		//いま選んでいるステージ
	/// <summary>
	/// Current carousel angles in degrees, eased toward the chosen item each Proc.
	/// </summary>
	private float rotmachine;
	private float rotstage;
	/// <summary>
	/// Extra camera height added on some mode changes; it shrinks geometrically in Proc.
	/// </summary>
	private float cameraHeight;
	/// <summary>
	/// Grows by 0.01 per Proc and drives the in-place spin of carousel models.
	/// </summary>
	private float rotateTime;
	private float rotateOffset;
	
	/// <summary>
	/// Indexed [stage, course]; values index str_pos or str_rnk depending on State.Mode.
	/// </summary>
	private int[,] result;
	private int stageProgress;
	private int[] courseProgress;
	private bool[] availableMachine = new bool[10];
	private bool[] availableStage = new bool[7];
	private int availableDensity;
	/// <summary>
	/// Density label for level i is density_basic + density_unit * i.
	/// </summary>
	private int density_basic = 20;
	private int density_unit = 10;
	private string[] strResolution = new string[]{"MEDIUM", "HIGH", "LOW"};
	private string[] strCharacter = new string[]{"A", "B", "C", "D", "E", "F"};
	/// <summary>
	/// Built from the letters A to F by the option screen, at most eight long.
	/// </summary>
	private string authKeyCode = string.Empty;
	
	/// <summary>
	/// Points at one of the two lists below, chosen by the IMPORT or CREATE button.
	/// </summary>
	private System.IO.FileInfo[] dataList;
	private System.IO.FileInfo[] dataListImport;
	private System.IO.FileInfo[] dataListCreate;
	/// <summary>
	/// Zero-based page of five files.
	/// </summary>
	private int dataListPage;
	
	/// <summary>
	/// Once set, OnGUI counts exit_time up and then loads exit_next or quits when it is null.
	/// </summary>
	private bool exit_flag;
	private int exit_time;
	private string exit_next;
	
	private bool jumpToPurchase;
	private bool authKeyCheck = false;
}
