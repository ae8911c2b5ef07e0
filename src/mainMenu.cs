/*
 * Runs the front-end menu of a pool game with Unity's immediate-mode GUI: Start loads saved
 * preferences, textures, fonts and shared GUIStyles, then OnGUI fades in the background, animates
 * the title and buttons, and hands drawing to one screen method chosen by the static curScreen.
 * The screen methods switch screens by writing curScreen and nextGameNamePos, write settings to
 * PlayerPrefs as they change, and start a level through a delayed Invoke. Update handles the
 * Escape key for back navigation and feeds touch drags to handleTouchEvents while the rules screen
 * is open. Many styles and settings are static, so they outlive scene loads and are shared with
 * other scripts.
 */
using System;
using UnityEngine;

[Serializable]
public class mainMenu : MonoBehaviour
{
	/// <summary>
	/// Game mode picked on the menu; the level loaded by loadLevelAfterDelay can read it, and Start
	/// puts it back to MATRIX_MODE whenever the menu loads.
	/// </summary>
	[NonSerialized]
	public static GAME_MODE gameMode = GAME_MODE.MATRIX_MODE;

	/// <summary>
	/// Layout width in design units; every rectangle on this menu is laid out against
	/// SCREEN_WIDTH/SCREEN_HEIGHT, and guiMatrix stretches that space to the real screen.
	/// </summary>
	[NonSerialized]
	public static int SCREEN_WIDTH;

	[NonSerialized]
	public static int SCREEN_HEIGHT;

	[NonSerialized]
	public static bool retinaDisplay;

	[NonSerialized]
	public static bool iPadDevice;

	/// <summary>
	/// Path prefix for most Resources.Load calls; a few shared assets (blackFill, window,
	/// textField, scrollbar textures, tableSelected) are loaded without it.
	/// </summary>
	[NonSerialized]
	public static string resourcePrefix;

	/// <summary>
	/// Layout multiplier: each pixel constant in this class is multiplied by it, so with mul = 2 a
	/// 160-wide button becomes 320 design units wide.
	/// </summary>
	[NonSerialized]
	public static int mul;

	/// <summary>
	/// Copied from SCREEN_WIDTH/SCREEN_HEIGHT in the constructor; Start divides the real screen
	/// size by these to build guiMatrix.
	/// </summary>
	private float nativeWidth;

	private float nativeHeight;

	/// <summary>
	/// Screen that OnGUI draws; Update and the screen methods switch screens only by writing this
	/// value.
	/// </summary>
	[NonSerialized]
	public static CUR_SCREEN curScreen = CUR_SCREEN.MAIN_MENU;

	private Matrix4x4 guiMatrix;

	/// <summary>
	/// Loop counter kept as a field and reused by Start and twoPlayerEnterNameGui.
	/// </summary>
	private int i;

	/// <summary>
	/// Set once a game is chosen; OnGUI then draws the loading banner and slides the buttons out
	/// until the level loads.
	/// </summary>
	private bool isLoading;

	[NonSerialized]
	public static Texture2D loadingBG;

	private iPhoneKeyboard keyboard;

	[NonSerialized]
	public static string player1String = "Player A";

	[NonSerialized]
	public static string player2String = "Player B";

	/// <summary>
	/// Tell twoPlayerEnterNameGui which name the open keyboard's text is copied into; at most one
	/// is true.
	/// </summary>
	private bool setPlayer1name;

	private bool setPlayer2name;

	/// <summary>
	/// Index into tableSelectionTex and tableNames, so it must stay 0 to 2; settingsGui cycles it
	/// in that range and saves it.
	/// </summary>
	[NonSerialized]
	public static int selectedTable;

	private Texture2D[] tableSelectionTex;

	/// <summary>
	/// Static so the three control icons, loaded once, stay across scene loads; indexed by the
	/// CONTROLS value cast to int.
	/// </summary>
	[NonSerialized]
	public static Texture2D[] controlsTexArray;

	[NonSerialized]
	public static Texture2D blackFill;

	private Texture2D backgroundImage;

	/// <summary>
	/// Background alpha, raised from 0 to 1 by OnGUI so the background fades in.
	/// </summary>
	private float bgAlpha;

	private Texture2D gameNameTex;

	/// <summary>
	/// Title x positions: off-screen left (set in Start from the texture width), resting place,
	/// current animated value, target, and the SmoothDamp velocity.
	/// </summary>
	private float gameNameOutPos;

	private float gameNameInPos;

	private float gameNamePos;

	private float nextGameNamePos;

	private float gameNameVel;

	/// <summary>
	/// Two back-button rectangles: backButtonRect for the two-player name screen, backBtnRect for
	/// Settings and as the row height on the About screen.
	/// </summary>
	private Rect backButtonRect;

	private Rect backBtnRect;

	/// <summary>
	/// Main-menu button size and column, with the vertical step between buttons and the first
	/// button's y, all scaled by mul in the constructor.
	/// </summary>
	private int BUTTON_W;

	private int BUTTON_H;

	private int BUTTON_X;

	private int BUTTON_Y_DISP;

	private int BUTTON_Y_START;

	/// <summary>
	/// Slide state shared by the main-menu buttons and the loading banner: 0 means in place, 1
	/// means moved off-screen; SmoothDamp moves btnAnimValue toward btnAnimTarget.
	/// </summary>
	private float btnAnimValue;

	private float btnAnimVel;

	private float btnAnimTarget;

	private Font font_01;

	private Font font_02;

	private Font font_03;

	private Font font_04;

	/// <summary>
	/// Shared static styles; several screens change their alignment or colour for one label and set
	/// it back, because other screens draw with the same objects.
	/// </summary>
	[NonSerialized]
	public static GUIStyle buttonStyle = new GUIStyle();

	[NonSerialized]
	public static GUIStyle windowStyle = new GUIStyle();

	[NonSerialized]
	public static GUIStyle middleAlignTextStyle = new GUIStyle();

	[NonSerialized]
	public static GUIStyle middleAlignTextStyleSmall = new GUIStyle();

	[NonSerialized]
	public static GUIStyle leftAlignText = new GUIStyle();

	[NonSerialized]
	public static GUIStyle rightAlignText = new GUIStyle();

	[NonSerialized]
	public static GUIStyle leftAlignBigText = new GUIStyle();

	[NonSerialized]
	public static GUIStyle instText = new GUIStyle();

	[NonSerialized]
	public static GUIStyle tableSelectBtnStyle;

	private GUIStyle textFieldStyle;

	private GUIStyle backBtnStyle;

	private GUIStyle infoBtnStyle;

	private GUIStyle gmgBtnStyle;

	private GUIStyle facebookBtnStyle;

	private GUIStyle twitterBtnStyle;

	private GUIStyle gameCenterBtnStyle;

	private GUIStyle statsBtnStyle;

	[NonSerialized]
	public static Texture2D scrollbarBack;

	[NonSerialized]
	public static Texture2D scrollbarFront;

	[NonSerialized]
	public static int curChallengeLevel;

	/// <summary>
	/// Challenge-level counters kept as statics; the challenge screen method in this class draws
	/// nothing.
	/// </summary>
	[NonSerialized]
	public static int challengeLevelCount = 15;

	[NonSerialized]
	public static int chalLevelsUnlocked = 15;

	/// <summary>
	/// Height of the instructions text in design units; minus instScrollArea.y it gives the largest
	/// normal scroll offset (870 - 240 = 630 at mul 1).
	/// </summary>
	private int instructionsTextHeight;

	/// <summary>
	/// Only the y of instructionsScrollVec is used, as the scroll offset of the rules text; below 0
	/// or above the maximum it is overscrolled and eases back.
	/// </summary>
	private Vector2 instructionsScrollVec;

	/// <summary>
	/// Per-frame scroll delta from dragging; after release it keeps decaying to give momentum.
	/// </summary>
	private float instructionsScrollVal;

	private Vector2 instScrollArea;

	private string instructionsTextString;

	/// <summary>
	/// Touch positions in screen pixels from Input.mousePosition; prevY is last frame's y, so curY
	/// - prevY is the drag step.
	/// </summary>
	private int curY;

	private int prevY;

	private int curX;

	private int prevX;

	/// <summary>
	/// Momentum flags set on release: helpBottomEase keeps a positive delta decaying, helpTopEase a
	/// negative one.
	/// </summary>
	private bool helpTopEase;

	private bool helpBottomEase;

	private float helpEaseVel;

	private GameObject musicObj;

	/// <summary>
	/// Vertical offset factor for the lower-left buttons; at 1 it shifts them down by 45 or 50
	/// times mul.
	/// </summary>
	private float gcBtnPos;

	[NonSerialized]
	public static int totalBallsPocketed;

	[NonSerialized]
	public static int totalTimePlayed;

	[NonSerialized]
	public static int totalGamesPlayed;

	private string version;

	private string aboutTextString;

	[NonSerialized]
	public static string[] controlNames = new string[] { "Set Power", "Power Flick", "Hit With Cue" };

	[NonSerialized]
	public static string[] tableNames = new string[] { "Green", "Blue", "Red" };

	/// <summary>
	/// Per-player settings with two entries; the settings screen edits only entry 0, and
	/// loadSavedData fills both.
	/// </summary>
	[NonSerialized]
	public static CONTROLS[] controlMode = new CONTROLS[] { CONTROLS.SET_POWER, CONTROLS.SET_POWER };

	[NonSerialized]
	public static HAND_MODE[] handMode = new HAND_MODE[] { HAND_MODE.Right, HAND_MODE.Right };

	[NonSerialized]
	public static GUIDE_MODE guideMode = GUIDE_MODE.Standard;

	/// <summary>
	/// Index into cameraModeText, so only 0 or 1 are valid; settingsGui toggles between them.
	/// </summary>
	[NonSerialized]
	public static int cameraMode = 1;

	[NonSerialized]
	public static bool soundEnabled = true;

	[NonSerialized]
	public static bool musicEnabled = true;

	[NonSerialized]
	public static string[] cameraModeText = new string[] { "Follow", "Standing" };

	/// <summary>
	/// Holds 13 identifier strings, filled in by Main.
	/// </summary>
	[NonSerialized]
	public static string[] achievementsArr = new string[13];

	/// <summary>
	/// Reads the static SCREEN_WIDTH, SCREEN_HEIGHT and mul, so these must already be set when the
	/// component is created; the derived sizes are fixed here and not updated if the statics change
	/// later.
	/// </summary>
	public mainMenu()
	{
		this.nativeWidth = (float)mainMenu.SCREEN_WIDTH;
		this.nativeHeight = (float)mainMenu.SCREEN_HEIGHT;
		this.gameNameInPos = (float)(23 * mainMenu.mul);
		this.nextGameNamePos = this.gameNameInPos;
		// Example at mul 1: Back at (10, 265), 160 by 45; at mul 2 every value doubles.
		this.backButtonRect = new Rect((float)(10 * mainMenu.mul), (float)(265 * mainMenu.mul), (float)(160 * mainMenu.mul), (float)(45 * mainMenu.mul));
		this.backBtnRect = new Rect((float)(14 * mainMenu.mul), (float)(265 * mainMenu.mul), (float)(90 * mainMenu.mul), (float)(45 * mainMenu.mul));
		this.BUTTON_W = 160 * mainMenu.mul;
		this.BUTTON_H = 45 * mainMenu.mul;
		// Buttons are right-aligned with 30 units to spare: at SCREEN_WIDTH 480 and mul 1, 480 -
		// 190 = 290, and a 160-wide button ends at 450.
		this.BUTTON_X = mainMenu.SCREEN_WIDTH - 190 * mainMenu.mul;
		this.BUTTON_Y_DISP = 40 * mainMenu.mul;
		this.BUTTON_Y_START = 65 * mainMenu.mul;
		// Starting at 1 keeps the menu buttons off-screen, so once OnGUI begins damping toward the
		// default target of 0 they slide in.
		this.btnAnimValue = 1f;
		this.textFieldStyle = new GUIStyle();
		this.backBtnStyle = new GUIStyle();
		this.infoBtnStyle = new GUIStyle();
		this.gmgBtnStyle = new GUIStyle();
		this.facebookBtnStyle = new GUIStyle();
		this.twitterBtnStyle = new GUIStyle();
		this.gameCenterBtnStyle = new GUIStyle();
		this.statsBtnStyle = new GUIStyle();
		this.instructionsTextHeight = 870 * mainMenu.mul;
		this.instructionsScrollVec = Vector2.zero;
		this.instScrollArea = new Vector2((float)(410 * mainMenu.mul), (float)(240 * mainMenu.mul));
		// Starts with a newline; Main appends the rules text to it.
		this.instructionsTextString = "\n";
		this.gcBtnPos = 1f;
		this.version = "v1.0.0";
		// The version goes on the first line of the about text, and Main appends the rest.
		this.aboutTextString = this.version + "\n\n";
	}

	public virtual void Start()
	{
		// Hides the keyboard's own text input line, so the typed name appears only in the GUI
		// field.
		iPhoneKeyboard.hideInput = true;
		// Sets normal time speed again, since timeScale is global and remains as another scene
		// left it.
		Time.timeScale = 1f;
		Vector3 zero = Vector3.zero;
		// Scale from design space to the real screen; for example 960x640 against a 480x320 layout
		// gives 2 on both axes.
		Vector3 scale = new Vector3((float)Screen.width / this.nativeWidth, (float)Screen.height / this.nativeHeight, 1f);
		this.guiMatrix = Matrix4x4.TRS(zero, Quaternion.identity, scale);
		// Each return to the menu starts on the main screen with Matrix Mode as the default mode.
		mainMenu.gameMode = GAME_MODE.MATRIX_MODE;
		mainMenu.curScreen = CUR_SCREEN.MAIN_MENU;
		// Has to run before the music check below, because it sets musicEnabled from saved
		// preferences.
		this.loadSavedData();
		// Static textures and styles load only while still null, so they are loaded once and kept
		// across scene reloads; per-instance textures reload on each Start.
		if (mainMenu.loadingBG == null)
		{
			mainMenu.loadingBG = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "loadingBG");
		}
		this.tableSelectionTex = new Texture2D[3];
		this.tableSelectionTex[0] = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "tableSelect-green");
		this.tableSelectionTex[1] = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "tableSelect-blue");
		this.tableSelectionTex[2] = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "tableSelect-red");
		if (mainMenu.controlsTexArray == null)
		{
			mainMenu.controlsTexArray = new Texture2D[3];
			this.i = 0;
			while (this.i < 3)
			{
				// Loads files named controls/0, controls/1 and controls/2, matching the three
				// CONTROLS values.
				mainMenu.controlsTexArray[this.i] = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "controls/" + this.i);
				this.i++;
			}
		}
		if (mainMenu.blackFill == null)
		{
			mainMenu.blackFill = (Texture2D)Resources.Load("blackFill");
		}
		this.backgroundImage = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "background");
		this.gameNameTex = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "gameName");
		// Off-screen start: the texture's width plus 30 left of the edge, so the title slides in
		// toward gameNameInPos.
		this.gameNameOutPos = (float)(-this.gameNameTex.width - 30);
		this.gameNamePos = this.gameNameOutPos;
		this.font_01 = (Font)Resources.Load(mainMenu.resourcePrefix + "fonts/DigitalSans-1");
		this.font_02 = (Font)Resources.Load(mainMenu.resourcePrefix + "fonts/DigitalSans-2");
		this.font_03 = (Font)Resources.Load(mainMenu.resourcePrefix + "fonts/DigitalSans-3");
		this.font_04 = (Font)Resources.Load(mainMenu.resourcePrefix + "fonts/Verdana");
		mainMenu.buttonStyle.font = this.font_01;
		mainMenu.buttonStyle.active.textColor = mainMenu.buttonStyle.normal.textColor = Color.white;
		mainMenu.buttonStyle.alignment = TextAnchor.MiddleCenter;
		// A 15*mul border on all sides lets the button texture stretch without distorting its
		// corners.
		mainMenu.buttonStyle.border.left = mainMenu.buttonStyle.border.right = mainMenu.buttonStyle.border.top = mainMenu.buttonStyle.border.bottom = 15 * mainMenu.mul;
		mainMenu.buttonStyle.normal.background = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "button_n");
		mainMenu.buttonStyle.active.background = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "button_h");
		// Made once and kept; the selected texture fills the tile, and blackFill shows while it is
		// pressed.
		if (mainMenu.tableSelectBtnStyle == null)
		{
			mainMenu.tableSelectBtnStyle = new GUIStyle();
			mainMenu.tableSelectBtnStyle.normal.background = (Texture2D)Resources.Load("tableSelected");
			mainMenu.tableSelectBtnStyle.active.background = mainMenu.blackFill;
		}
		mainMenu.windowStyle.normal.background = (Texture2D)Resources.Load("window");
		this.textFieldStyle.font = this.font_01;
		this.textFieldStyle.normal.background = (Texture2D)Resources.Load("textField");
		this.textFieldStyle.padding.left = 15 * mainMenu.mul;
		mainMenu.middleAlignTextStyle.font = this.font_01;
		mainMenu.middleAlignTextStyleSmall.font = this.font_03;
		mainMenu.leftAlignText.font = this.font_01;
		mainMenu.rightAlignText.font = this.font_01;
		mainMenu.leftAlignBigText.font = this.font_02;
		this.backBtnStyle.normal.background = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "backBtn_n");
		this.infoBtnStyle.normal.background = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "infoBtn_n");
		this.gmgBtnStyle.normal.background = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "gmgBtn_n");
		this.gameCenterBtnStyle.normal.background = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "gameCenterBtn");
		this.facebookBtnStyle.normal.background = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "facebookBtn");
		this.twitterBtnStyle.normal.background = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "twitterBtn");
		this.statsBtnStyle.normal.background = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "statsBtn");
		mainMenu.instText.font = this.font_04;
		if (mainMenu.scrollbarBack == null)
		{
			mainMenu.scrollbarBack = (Texture2D)Resources.Load("scrollbar-back");
		}
		if (mainMenu.scrollbarFront == null)
		{
			mainMenu.scrollbarFront = (Texture2D)Resources.Load("scrollbar-front");
		}
		// Expects a GameObject named "music" with an AudioSource; Start and settingsGui use it
		// directly without a null check.
		this.musicObj = GameObject.Find("music");
		if (mainMenu.musicEnabled)
		{
			this.musicObj.audio.Play();
		}
	}

	/// <summary>
	/// Called by name through Invoke, 0.7 s after a game is picked so the slide-out animation can
	/// play first; renaming it breaks those Invoke calls without a compile error.
	/// </summary>
	public virtual void loadLevelAfterDelay()
	{
		Application.LoadLevel("Level1");
	}

	public virtual void Update()
	{
		// Touch drags only scroll the rules text, so they are read just while that screen is open.
		if (mainMenu.curScreen == CUR_SCREEN.INSTRUCTIONS)
		{
			this.handleTouchEvents();
		}
		// Escape (the device back key) steps back one screen, or quits from the main menu; screens
		// that moved the title away also send it back to its resting place.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			CUR_SCREEN screen = mainMenu.curScreen;
			if (screen == CUR_SCREEN.MAIN_MENU)
			{
				Application.Quit();
				return;
			}
			if (screen == CUR_SCREEN.TWO_PLAYER_ENTER_NAME)
			{
				mainMenu.curScreen = CUR_SCREEN.MAIN_MENU;
				return;
			}
			if (screen == CUR_SCREEN.SETTINGS)
			{
				mainMenu.curScreen = CUR_SCREEN.MAIN_MENU;
				this.nextGameNamePos = this.gameNameInPos;
				return;
			}
			if (screen == CUR_SCREEN.STATS)
			{
				mainMenu.curScreen = CUR_SCREEN.MAIN_MENU;
				this.nextGameNamePos = this.gameNameInPos;
				return;
			}
			if (screen == CUR_SCREEN.ABOUT)
			{
				mainMenu.curScreen = CUR_SCREEN.MAIN_MENU;
				return;
			}
			if (screen == CUR_SCREEN.INSTRUCTIONS)
			{
				mainMenu.curScreen = CUR_SCREEN.MAIN_MENU;
				this.nextGameNamePos = this.gameNameInPos;
				return;
			}
		}
	}

	/// <summary>
	/// Runs once per GUI event, possibly more than once a frame, so the fade and damping steps
	/// below advance on every call.
	/// </summary>
	public virtual void OnGUI()
	{
		// GUI.matrix is reset for every OnGUI call, so the design-to-screen scale is applied again
		// each time.
		GUI.matrix = this.guiMatrix;
		if (!(this.bgAlpha >= 1f))
		{
			// At 1.5 per second the fade lasts about 0.67 s; the check below stops overshoot past
			// 1.
			this.bgAlpha += 1.5f * Time.deltaTime;
		}
		if (!(this.bgAlpha <= 1f))
		{
			this.bgAlpha = 1f;
		}
		// Alpha applies only to the background; it is set back to 1 so everything else draws
		// opaque.
		Color color = GUI.color;
		color.a = this.bgAlpha;
		GUI.color = color;
		// Centres the background horizontally; subtraction binds tighter than >>, so with width
		// 480 and a 400-wide image the x is 80 >> 1 = 40.
		GUI.DrawTexture(new Rect((float)(mainMenu.SCREEN_WIDTH - this.backgroundImage.width >> 1), 0f, (float)this.backgroundImage.width, (float)mainMenu.SCREEN_HEIGHT), this.backgroundImage);
		Color color2 = GUI.color;
		color2.a = 1f;
		GUI.color = color2;
		// Holds the buttons off-screen for the first 0.2 s after the scene loads, then damps them
		// toward btnAnimTarget over about 0.4 s.
		if (!(Time.timeSinceLevelLoad <= 0.2f))
		{
			this.btnAnimValue = Mathf.SmoothDamp(this.btnAnimValue, this.btnAnimTarget, ref this.btnAnimVel, 0.4f);
		}
		this.gameNamePos = Mathf.SmoothDamp(this.gameNamePos, this.nextGameNamePos, ref this.gameNameVel, 0.4f);
		// Skips drawing the title while it is within 5 units of its off-screen position.
		if (!(this.gameNamePos <= this.gameNameOutPos + 5f))
		{
			GUI.DrawTexture(new Rect(this.gameNamePos, (float)(23 * mainMenu.mul), (float)this.gameNameTex.width, (float)this.gameNameTex.height), this.gameNameTex);
		}
		if (this.isLoading)
		{
			// The banner's x is -width + btnAnimValue * width: hidden left at 0, flush with the
			// left edge at 1, moving with the buttons' slide-out.
			GUI.DrawTexture(new Rect(-(float)mainMenu.loadingBG.width + this.btnAnimValue * (float)mainMenu.loadingBG.width, (float)(mainMenu.SCREEN_HEIGHT - mainMenu.loadingBG.height), (float)mainMenu.loadingBG.width, (float)mainMenu.loadingBG.height), mainMenu.loadingBG);
			// A two-player start comes from the name screen, so that screen is no longer drawn;
			// for the other modes the main menu keeps drawing while its buttons slide away.
			if (mainMenu.gameMode == GAME_MODE.TWO_PLAYER_15_BALL)
			{
				return;
			}
		}
		CUR_SCREEN screen = mainMenu.curScreen;
		if (screen == CUR_SCREEN.MAIN_MENU)
		{
			this.mainMenuGui();
			return;
		}
		if (screen == CUR_SCREEN.TWO_PLAYER_ENTER_NAME)
		{
			this.twoPlayerEnterNameGui();
			return;
		}
		if (screen == CUR_SCREEN.STATS)
		{
			this.statsGui();
			return;
		}
		if (screen == CUR_SCREEN.ABOUT)
		{
			this.aboutGui();
			return;
		}
		if (screen == CUR_SCREEN.INSTRUCTIONS)
		{
			this.instructionsGui();
			return;
		}
		if (screen == CUR_SCREEN.SETTINGS)
		{
			this.settingsGui();
			return;
		}
		if (screen == CUR_SCREEN.CHALLNEGE_SELECT)
		{
			this.challengeLevelsGui();
		}
	}

	public virtual void mainMenuGui()
	{
		// Each button's y adds btnAnimValue times its own distance (300, 500, 700, 900, 1100 times
		// mul), so lower buttons start farther down and move faster, arriving together.
		if (GUI.Button(new Rect((float)this.BUTTON_X, (float)this.BUTTON_Y_START + this.btnAnimValue * (float)(300 * mainMenu.mul), (float)this.BUTTON_W, (float)this.BUTTON_H), "Time Trial", mainMenu.buttonStyle))
		{
			// Loads a game: marks loading, sends buttons back out by setting the target to 1,
			// records the mode, and loads the level after the slide.
			this.isLoading = true;
			this.btnAnimTarget = 1f;
			mainMenu.gameMode = GAME_MODE.TIME_TRIAL;
			this.Invoke("loadLevelAfterDelay", 0.7f);
		}
		if (GUI.Button(new Rect((float)this.BUTTON_X, (float)(this.BUTTON_Y_START + this.BUTTON_Y_DISP) + this.btnAnimValue * (float)(500 * mainMenu.mul), (float)this.BUTTON_W, (float)this.BUTTON_H), "Matrix Mode", mainMenu.buttonStyle))
		{
			this.isLoading = true;
			this.btnAnimTarget = 1f;
			mainMenu.gameMode = GAME_MODE.MATRIX_MODE;
			this.Invoke("loadLevelAfterDelay", 0.7f);
		}
		if (GUI.Button(new Rect((float)this.BUTTON_X, (float)(this.BUTTON_Y_START + this.BUTTON_Y_DISP * 2) + this.btnAnimValue * (float)(700 * mainMenu.mul), (float)this.BUTTON_W, (float)this.BUTTON_H), "Two Player - 15 Ball", mainMenu.buttonStyle))
		{
			mainMenu.curScreen = CUR_SCREEN.TWO_PLAYER_ENTER_NAME;
		}
		// Settings and Rules sit 20*mul lower than the step alone gives, leaving a gap below the
		// game-mode buttons.
		if (GUI.Button(new Rect((float)this.BUTTON_X, (float)(this.BUTTON_Y_START + this.BUTTON_Y_DISP * 3 + 20 * mainMenu.mul) + this.btnAnimValue * (float)(900 * mainMenu.mul), (float)this.BUTTON_W, (float)this.BUTTON_H), "Settings", mainMenu.buttonStyle))
		{
			mainMenu.curScreen = CUR_SCREEN.SETTINGS;
			this.nextGameNamePos = this.gameNameOutPos;
		}
		if (GUI.Button(new Rect((float)this.BUTTON_X, (float)(this.BUTTON_Y_START + this.BUTTON_Y_DISP * 4 + 20 * mainMenu.mul) + this.btnAnimValue * (float)(1100 * mainMenu.mul), (float)this.BUTTON_W, (float)this.BUTTON_H), "Rules", mainMenu.buttonStyle))
		{
			// Opens the rules at the top with no leftover momentum from an earlier visit.
			mainMenu.curScreen = CUR_SCREEN.INSTRUCTIONS;
			this.nextGameNamePos = this.gameNameOutPos;
			this.instructionsScrollVec.y = 0f;
			this.instructionsScrollVal = 0f;
			this.helpTopEase = false;
			this.helpBottomEase = false;
			this.prevY = this.curY;
		}
		// The lower-left buttons use x = (base - btnAnimValue * k) * mul with different k, so they
		// slide in from the left at different speeds.
		if (GUI.Button(new Rect((22f - this.btnAnimValue * 80f) * (float)mainMenu.mul, (float)(mainMenu.SCREEN_HEIGHT - 215 * mainMenu.mul) + this.gcBtnPos * (float)(45 * mainMenu.mul), (float)(45 * mainMenu.mul), (float)(45 * mainMenu.mul)), string.Empty, this.gmgBtnStyle))
		{
			this.playButtonClickSound();
			Application.OpenURL("market://search?q=weltaria");
		}
		if (GUI.Button(new Rect((22f - this.btnAnimValue * 200f) * (float)mainMenu.mul, (float)(mainMenu.SCREEN_HEIGHT - 170 * mainMenu.mul) + this.gcBtnPos * (float)(50 * mainMenu.mul), (float)(45 * mainMenu.mul), (float)(45 * mainMenu.mul)), string.Empty, this.infoBtnStyle))
		{
			mainMenu.curScreen = CUR_SCREEN.ABOUT;
		}
		if (GUI.Button(new Rect((20f - this.btnAnimValue * 300f) * (float)mainMenu.mul, (float)(mainMenu.SCREEN_HEIGHT - 125 * mainMenu.mul) + this.gcBtnPos * (float)(50 * mainMenu.mul), (float)(50 * mainMenu.mul), (float)(50 * mainMenu.mul)), string.Empty, this.statsBtnStyle))
		{
			mainMenu.curScreen = CUR_SCREEN.STATS;
			// Centres the title on the stats screen, the same as the background centring in OnGUI.
			this.nextGameNamePos = (float)(mainMenu.SCREEN_WIDTH - this.gameNameTex.width >> 1);
		}
	}

	public virtual void settingsGui()
	{
		// Alignment is changed only for this label and then put back to UpperLeft, the value Main
		// gives it and other screens expect.
		mainMenu.leftAlignBigText.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 100 * mainMenu.mul), 0f, (float)(200 * mainMenu.mul), (float)(30 * mainMenu.mul)), "Settings", mainMenu.leftAlignBigText);
		mainMenu.leftAlignBigText.alignment = TextAnchor.UpperLeft;
		// Band of 230*mul, placed a little above the vertical centre: at height 320 and mul 1,
		// (320 - 200) >> 1 = 60, minus 30 gives y 30.
		GUI.BeginGroup(new Rect(0f, (float)((mainMenu.SCREEN_HEIGHT - 200 * mainMenu.mul >> 1) - 30 * mainMenu.mul), (float)mainMenu.SCREEN_WIDTH, (float)(230 * mainMenu.mul)));
		// Half-transparent black fill behind the options, with thin lines drawn at its top and
		// bottom edges.
		Color color = GUI.color;
		color.a = 0.5f;
		GUI.color = color;
		GUI.DrawTexture(new Rect(0f, (float)(2 * mainMenu.mul), (float)mainMenu.SCREEN_WIDTH, (float)(226 * mainMenu.mul)), mainMenu.blackFill);
		Color color2 = GUI.color;
		color2.a = 1f;
		GUI.color = color2;
		GUI.DrawTexture(new Rect(0f, 0f, (float)mainMenu.SCREEN_WIDTH, (float)(2 * mainMenu.mul)), mainMenu.scrollbarBack);
		GUI.DrawTexture(new Rect(0f, (float)(228 * mainMenu.mul), (float)mainMenu.SCREEN_WIDTH, (float)(2 * mainMenu.mul)), mainMenu.scrollbarBack);
		// Inner group 480*mul wide centred across the band; coordinates inside it are relative to
		// this group.
		GUI.BeginGroup(new Rect((float)(mainMenu.SCREEN_WIDTH - 480 * mainMenu.mul >> 1), 0f, (float)(480 * mainMenu.mul), (float)mainMenu.SCREEN_HEIGHT));
		GUI.Label(new Rect((float)(26 * mainMenu.mul), (float)(15 * mainMenu.mul), (float)(100 * mainMenu.mul), (float)(20 * mainMenu.mul)), "Select Control:", mainMenu.leftAlignText);
		// A transparent-looking tile under the icon; each tap moves the control through 0, 1, 2,
		// then back to 0 and saves it right away.
		if (GUI.Button(new Rect((float)(25 * mainMenu.mul), (float)(40 * mainMenu.mul), (float)(110 * mainMenu.mul), (float)(130 * mainMenu.mul)), string.Empty, mainMenu.tableSelectBtnStyle))
		{
			int control = (int)mainMenu.controlMode[0];
			control++;
			if (control > 2)
			{
				control = 0;
			}
			mainMenu.controlMode[0] = (CONTROLS)control;
			PlayerPrefs.SetInt("controlMode0", (int)mainMenu.controlMode[0]);
		}
		// Drawn after the button so the icon lies over the tile; controlMode[0] must be 0 to 2 to
		// index the three-entry arrays.
		GUI.DrawTexture(new Rect((float)(30 * mainMenu.mul), (float)(45 * mainMenu.mul), (float)(100 * mainMenu.mul), (float)(100 * mainMenu.mul)), mainMenu.controlsTexArray[(int)mainMenu.controlMode[0]]);
		mainMenu.leftAlignText.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect((float)(29 * mainMenu.mul), (float)(146 * mainMenu.mul), (float)(100 * mainMenu.mul), (float)(20 * mainMenu.mul)), mainMenu.controlNames[(int)mainMenu.controlMode[0]], mainMenu.leftAlignText);
		mainMenu.leftAlignText.alignment = TextAnchor.UpperLeft;
		// The label uses the enum name, giving "Right Handed" or "Left Handed".
		if (GUI.Button(new Rect((float)(18 * mainMenu.mul), (float)(175 * mainMenu.mul), (float)(124 * mainMenu.mul), (float)(45 * mainMenu.mul)), mainMenu.handMode[0] + " Handed", mainMenu.buttonStyle))
		{
			if (mainMenu.handMode[0] == HAND_MODE.Right)
			{
				mainMenu.handMode[0] = HAND_MODE.Left;
			}
			else
			{
				mainMenu.handMode[0] = HAND_MODE.Right;
			}
			PlayerPrefs.SetInt("handMode0", (int)mainMenu.handMode[0]);
		}
		GUI.Label(new Rect((float)(149 * mainMenu.mul), (float)(15 * mainMenu.mul), (float)(100 * mainMenu.mul), (float)(30 * mainMenu.mul)), "Select Table:", mainMenu.leftAlignText);
		// Same tile pattern as the control selector, cycling the table index 0 to 2.
		if (GUI.Button(new Rect((float)(150 * mainMenu.mul), (float)(40 * mainMenu.mul), (float)(110 * mainMenu.mul), (float)(130 * mainMenu.mul)), string.Empty, mainMenu.tableSelectBtnStyle))
		{
			mainMenu.selectedTable++;
			if (mainMenu.selectedTable > 2)
			{
				mainMenu.selectedTable = 0;
			}
			PlayerPrefs.SetInt("selectedTable", mainMenu.selectedTable);
		}
		GUI.DrawTexture(new Rect((float)(155 * mainMenu.mul), (float)(45 * mainMenu.mul), (float)(100 * mainMenu.mul), (float)(100 * mainMenu.mul)), this.tableSelectionTex[mainMenu.selectedTable]);
		mainMenu.leftAlignText.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect((float)(154 * mainMenu.mul), (float)(146 * mainMenu.mul), (float)(100 * mainMenu.mul), (float)(20 * mainMenu.mul)), mainMenu.tableNames[mainMenu.selectedTable], mainMenu.leftAlignText);
		mainMenu.leftAlignText.alignment = TextAnchor.UpperLeft;
		if (GUI.Button(new Rect((float)(272 * mainMenu.mul), (float)(33 * mainMenu.mul), (float)(190 * mainMenu.mul), (float)(45 * mainMenu.mul)), "Sound FX:  " + (mainMenu.soundEnabled ? "ON" : "OFF"), mainMenu.buttonStyle))
		{
			if (mainMenu.soundEnabled)
			{
				mainMenu.soundEnabled = false;
			}
			else
			{
				mainMenu.soundEnabled = true;
			}
			PlayerPrefs.SetInt("soundEnabled", mainMenu.soundEnabled ? 1 : 0);
		}
		if (GUI.Button(new Rect((float)(272 * mainMenu.mul), (float)(78 * mainMenu.mul), (float)(190 * mainMenu.mul), (float)(45 * mainMenu.mul)), "Music:  " + (mainMenu.musicEnabled ? "ON" : "OFF"), mainMenu.buttonStyle))
		{
			// Muting sets the volume to 0 rather than stopping the clip, so turning music back on
			// carries on; Play is called only when the clip is not already running, for example
			// when music was off at Start.
			if (mainMenu.musicEnabled)
			{
				mainMenu.musicEnabled = false;
				this.musicObj.audio.volume = 0f;
			}
			else
			{
				mainMenu.musicEnabled = true;
				this.musicObj.audio.volume = 1f;
				if (!this.musicObj.audio.isPlaying)
				{
					this.musicObj.audio.Play();
				}
			}
			PlayerPrefs.SetInt("musicEnabled", mainMenu.musicEnabled ? 1 : 0);
		}
		if (GUI.Button(new Rect((float)(272 * mainMenu.mul), (float)(123 * mainMenu.mul), (float)(190 * mainMenu.mul), (float)(45 * mainMenu.mul)), "Camera Mode:  " + mainMenu.cameraModeText[mainMenu.cameraMode], mainMenu.buttonStyle))
		{
			if (mainMenu.cameraMode == 0)
			{
				mainMenu.cameraMode = 1;
			}
			else
			{
				mainMenu.cameraMode = 0;
			}
			PlayerPrefs.SetInt("cameraMode", mainMenu.cameraMode);
		}
		if (GUI.Button(new Rect((float)(272 * mainMenu.mul), (float)(168 * mainMenu.mul), (float)(190 * mainMenu.mul), (float)(45 * mainMenu.mul)), "Guide Mode:  " + mainMenu.guideMode, mainMenu.buttonStyle))
		{
			if (mainMenu.guideMode == GUIDE_MODE.Standard)
			{
				mainMenu.guideMode = GUIDE_MODE.Expert;
			}
			else
			{
				mainMenu.guideMode = GUIDE_MODE.Standard;
			}
			PlayerPrefs.SetInt("guideMode", (int)mainMenu.guideMode);
		}
		// Two EndGroup calls close the inner and outer groups, so the Back button below uses
		// full-screen coordinates.
		GUI.EndGroup();
		GUI.EndGroup();
		if (GUI.Button(this.backBtnRect, "Back", mainMenu.buttonStyle))
		{
			mainMenu.curScreen = CUR_SCREEN.MAIN_MENU;
			this.nextGameNamePos = this.gameNameInPos;
		}
	}

	public virtual void twoPlayerEnterNameGui()
	{
		GUI.Label(new Rect((float)(50 * mainMenu.mul), (float)(mainMenu.SCREEN_HEIGHT - 253 * mainMenu.mul), (float)(140 * mainMenu.mul), (float)(20 * mainMenu.mul)), "Player 1 Name", mainMenu.leftAlignText);
		// A button drawn in the text-field style stands in for a field; a tap opens the on-screen
		// keyboard with the current name and marks which player it is for.
		if (GUI.Button(new Rect((float)(55 * mainMenu.mul), (float)(mainMenu.SCREEN_HEIGHT - 233 * mainMenu.mul), (float)(178 * mainMenu.mul), (float)(35 * mainMenu.mul)), mainMenu.player1String, this.textFieldStyle))
		{
			this.setPlayer1name = true;
			this.setPlayer2name = false;
			this.keyboard = iPhoneKeyboard.Open(mainMenu.player1String, iPhoneKeyboardType.Default, false, false, false, false);
		}
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH - 235 * mainMenu.mul), (float)(mainMenu.SCREEN_HEIGHT - 253 * mainMenu.mul), (float)(140 * mainMenu.mul), (float)(20 * mainMenu.mul)), "Player 2 Name", mainMenu.leftAlignText);
		if (GUI.Button(new Rect((float)(mainMenu.SCREEN_WIDTH - 230 * mainMenu.mul), (float)(mainMenu.SCREEN_HEIGHT - 233 * mainMenu.mul), (float)(178 * mainMenu.mul), (float)(35 * mainMenu.mul)), mainMenu.player2String, this.textFieldStyle))
		{
			this.setPlayer1name = false;
			this.setPlayer2name = true;
			this.keyboard = iPhoneKeyboard.Open(mainMenu.player2String, iPhoneKeyboardType.Default, false, false, false, false);
		}
		// While the keyboard is open, names longer than 10 characters are cut down to their first
		// 10.
		if (this.keyboard != null && this.keyboard.active)
		{
			if (this.keyboard.text.Length > 10)
			{
				string text = string.Empty;
				this.i = 0;
				while (this.i < 10)
				{
					text += this.keyboard.text[this.i];
					this.i++;
				}
				this.keyboard.text = text;
			}
		}
		// Copies the keyboard text into the chosen name every frame, so the name updates while
		// typing and keeps its last text once the keyboard closes.
		if (this.keyboard != null)
		{
			if (this.setPlayer1name)
			{
				mainMenu.player1String = this.keyboard.text;
			}
			else if (this.setPlayer2name)
			{
				mainMenu.player2String = this.keyboard.text;
			}
		}
		// A blank or whitespace-only name shows a prompt and disables Start Game for this frame.
		if (mainMenu.player1String.Trim() == string.Empty || mainMenu.player2String.Trim() == string.Empty)
		{
			GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 150 * mainMenu.mul), (float)(mainMenu.SCREEN_HEIGHT - 110 * mainMenu.mul), (float)(300 * mainMenu.mul), (float)(20 * mainMenu.mul)), "Please enter both player names.", mainMenu.middleAlignTextStyle);
			GUI.enabled = false;
		}
		if (GUI.Button(new Rect((float)(mainMenu.SCREEN_WIDTH - 170 * mainMenu.mul), (float)(mainMenu.SCREEN_HEIGHT - 55 * mainMenu.mul), (float)(160 * mainMenu.mul), (float)(45 * mainMenu.mul)), "Start Game", mainMenu.buttonStyle))
		{
			this.isLoading = true;
			this.btnAnimTarget = 1f;
			mainMenu.gameMode = GAME_MODE.TWO_PLAYER_15_BALL;
			this.saveTwoPlayerNames();
			this.Invoke("loadLevelAfterDelay", 0.7f);
		}
		// Turns the GUI back on before Back, so Back works even when Start is disabled.
		GUI.enabled = true;
		if (GUI.Button(this.backButtonRect, "Back", mainMenu.buttonStyle))
		{
			mainMenu.curScreen = CUR_SCREEN.MAIN_MENU;
		}
	}

	public virtual void challengeLevelsGui()
	{
	}

	public virtual void statsGui()
	{
		// Band 180*mul tall centred vertically: at height 320 and mul 1, (320 - 180) >> 1 = 70.
		GUI.BeginGroup(new Rect(0f, (float)(mainMenu.SCREEN_HEIGHT - 180 * mainMenu.mul >> 1), (float)mainMenu.SCREEN_WIDTH, (float)(180 * mainMenu.mul)));
		Color color = GUI.color;
		color.a = 0.5f;
		GUI.color = color;
		GUI.DrawTexture(new Rect(0f, (float)(2 * mainMenu.mul), (float)mainMenu.SCREEN_WIDTH, (float)(176 * mainMenu.mul)), mainMenu.blackFill);
		Color color2 = GUI.color;
		color2.a = 1f;
		GUI.color = color2;
		GUI.DrawTexture(new Rect(0f, 0f, (float)mainMenu.SCREEN_WIDTH, (float)(2 * mainMenu.mul)), mainMenu.scrollbarBack);
		GUI.DrawTexture(new Rect(0f, (float)(178 * mainMenu.mul), (float)mainMenu.SCREEN_WIDTH, (float)(2 * mainMenu.mul)), mainMenu.scrollbarBack);
		mainMenu.leftAlignBigText.alignment = TextAnchor.MiddleRight;
		// Captions are right-aligned in the left half and values left-aligned in the right half;
		// the matching "\n\n" spacing lines each value up with its caption.
		GUI.Label(new Rect((float)(50 * mainMenu.mul), 0f, (float)(mainMenu.SCREEN_WIDTH >> 1), (float)(175 * mainMenu.mul)), "Total Time Played :\n\nTotal Games Played :\n\nTotal Balls Pocketed :", mainMenu.leftAlignBigText);
		mainMenu.leftAlignBigText.alignment = TextAnchor.MiddleLeft;
		// Zero time shows "- -", since formatTime returns an empty string for 0.
		GUI.Label(new Rect((float)((mainMenu.SCREEN_WIDTH >> 1) + 60 * mainMenu.mul), 0f, (float)(mainMenu.SCREEN_WIDTH >> 1), (float)(175 * mainMenu.mul)), ((mainMenu.totalTimePlayed > 0) ? this.formatTime(mainMenu.totalTimePlayed) : "- -") + "\n\n" + mainMenu.totalGamesPlayed + "\n\n" + mainMenu.totalBallsPocketed, mainMenu.leftAlignBigText);
		mainMenu.leftAlignBigText.alignment = TextAnchor.UpperLeft;
		GUI.EndGroup();
		if (GUI.Button(new Rect((float)(10 * mainMenu.mul), (float)(260 * mainMenu.mul), (float)(50 * mainMenu.mul), (float)(50 * mainMenu.mul)), string.Empty, this.backBtnStyle))
		{
			mainMenu.curScreen = CUR_SCREEN.MAIN_MENU;
			this.nextGameNamePos = this.gameNameInPos;
		}
	}

	public virtual void aboutGui()
	{
		mainMenu.leftAlignBigText.alignment = TextAnchor.UpperRight;
		// The about text is right-aligned, with its right edge 23*mul inside the screen edge.
		GUI.Label(new Rect((float)(-23 * mainMenu.mul), (float)(mainMenu.SCREEN_HEIGHT - 220 * mainMenu.mul >> 1), (float)mainMenu.SCREEN_WIDTH, (float)(220 * mainMenu.mul)), this.aboutTextString, mainMenu.leftAlignBigText);
		mainMenu.leftAlignBigText.alignment = TextAnchor.UpperLeft;
		// Alpha 0 makes the next button invisible while it still takes taps, making the area over
		// the about text's last line clickable; alpha is set back to 1 afterwards.
		Color color = GUI.color;
		color.a = 0f;
		GUI.color = color;
		if (GUI.Button(new Rect((float)(mainMenu.SCREEN_WIDTH - 270 * mainMenu.mul), (float)(mainMenu.SCREEN_HEIGHT / 2 + 43 * mainMenu.mul), (float)(250 * mainMenu.mul), (float)(40 * mainMenu.mul)), string.Empty))
		{
			Application.OpenURL("http://www." + "weltaria.example/");
		}
		Color color2 = GUI.color;
		color2.a = 1f;
		GUI.color = color2;
		if (GUI.Button(new Rect((float)(mainMenu.SCREEN_WIDTH - 193 * mainMenu.mul), this.backBtnRect.y - (float)(3 * mainMenu.mul), (float)(180 * mainMenu.mul), (float)this.BUTTON_H), "Rate this Game", mainMenu.buttonStyle))
		{
			Application.OpenURL("market://details?id=com.weltaria.PoolGame3D");
		}
		// The two social buttons meet at the horizontal centre, one BUTTON_H wide on each side.
		if (GUI.Button(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - this.BUTTON_H), this.backBtnRect.y - (float)(3 * mainMenu.mul), (float)this.BUTTON_H, (float)this.BUTTON_H), string.Empty, this.facebookBtnStyle))
		{
			Application.OpenURL("http://www." + "facebook.com/weltaria");
		}
		if (GUI.Button(new Rect((float)(mainMenu.SCREEN_WIDTH / 2), this.backBtnRect.y - (float)(3 * mainMenu.mul), (float)this.BUTTON_H, (float)this.BUTTON_H), string.Empty, this.twitterBtnStyle))
		{
			Application.OpenURL("http://twitter.com/weltaria");
		}
		if (GUI.Button(new Rect((float)(10 * mainMenu.mul), (float)(260 * mainMenu.mul), (float)(50 * mainMenu.mul), (float)(50 * mainMenu.mul)), string.Empty, this.backBtnStyle))
		{
			mainMenu.curScreen = CUR_SCREEN.MAIN_MENU;
		}
	}

	public virtual void instructionsGui()
	{
		// While there is no touch, overscroll eases back: above the top it damps to 0, past the
		// end it damps to the maximum offset.
		if (!Input.GetMouseButton(0))
		{
			if (!(this.instructionsScrollVec.y >= 0f))
			{
				this.instructionsScrollVec.y = Mathf.SmoothDamp(this.instructionsScrollVec.y, 0f, ref this.helpEaseVel, 0.45f);
			}
			else if (!(this.instructionsScrollVec.y <= (float)this.instructionsTextHeight - this.instScrollArea.y))
			{
				this.instructionsScrollVec.y = Mathf.SmoothDamp(this.instructionsScrollVec.y, (float)this.instructionsTextHeight - this.instScrollArea.y, ref this.helpEaseVel, 0.4f);
			}
		}
		// Window frame is 460*mul wide and centred; the text group inside is 400*mul from the left
		// edge of centring, and its size in instScrollArea clips the text.
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH - 460 * mainMenu.mul >> 1), (float)(10 * mainMenu.mul), (float)(460 * mainMenu.mul), (float)(300 * mainMenu.mul)), string.Empty, mainMenu.windowStyle);
		GUI.BeginGroup(new Rect((float)(mainMenu.SCREEN_WIDTH - 400 * mainMenu.mul >> 1), (float)(40 * mainMenu.mul), this.instScrollArea.x, this.instScrollArea.y));
		// Headings are orange at offsets 0, 375 and 645 times mul to line up with the rules text
		// blocks; the shared style's colour goes back to white afterwards.
		mainMenu.leftAlignBigText.normal.textColor = new Color(1f, 0.54f, 0f, 1f);
		GUI.Label(new Rect(0f, 0f - this.instructionsScrollVec.y, this.instScrollArea.x - (float)(20 * mainMenu.mul), (float)(30 * mainMenu.mul)), "Time Trial", mainMenu.leftAlignBigText);
		GUI.Label(new Rect(0f, (float)(375 * mainMenu.mul) - this.instructionsScrollVec.y, this.instScrollArea.x - (float)(20 * mainMenu.mul), (float)(30 * mainMenu.mul)), "Matrix Mode", mainMenu.leftAlignBigText);
		GUI.Label(new Rect(0f, (float)(645 * mainMenu.mul) - this.instructionsScrollVec.y, this.instScrollArea.x - (float)(20 * mainMenu.mul), (float)(30 * mainMenu.mul)), "Pass And Play Mode", mainMenu.leftAlignBigText);
		mainMenu.leftAlignBigText.normal.textColor = new Color(1f, 1f, 1f, 1f);
		// Starts 12*mul down so the first paragraph sits under the first heading; everything in
		// the group moves up by the scroll offset.
		GUI.Label(new Rect(0f, (float)(12 * mainMenu.mul) - this.instructionsScrollVec.y, this.instScrollArea.x - (float)(10 * mainMenu.mul), (float)this.instructionsTextHeight), this.instructionsTextString, mainMenu.instText);
		GUI.EndGroup();
		// Scrollbar track in the rightmost 10*mul of the text area; the 70*mul thumb is drawn over
		// it in one of three ways.
		GUI.DrawTexture(new Rect((float)(mainMenu.SCREEN_WIDTH - 400 * mainMenu.mul >> 1) + this.instScrollArea.x - (float)(10 * mainMenu.mul), (float)(40 * mainMenu.mul), (float)(10 * mainMenu.mul), this.instScrollArea.y), mainMenu.scrollbarBack);
		// Above the top, the thumb stays at the top and shrinks by the overscroll, down to 8*mul
		// (70 - 62).
		if (!(this.instructionsScrollVec.y >= -1f))
		{
			GUI.DrawTexture(new Rect((float)(mainMenu.SCREEN_WIDTH - 400 * mainMenu.mul >> 1) + this.instScrollArea.x - (float)(9 * mainMenu.mul), (float)(41 * mainMenu.mul), (float)(8 * mainMenu.mul), (float)(70 * mainMenu.mul) + Mathf.Clamp(this.instructionsScrollVec.y, -62f * (float)mainMenu.mul, 0f)), mainMenu.scrollbarFront);
		}
		else if (!(this.instructionsScrollVec.y <= (float)this.instructionsTextHeight - this.instScrollArea.y + 1f))
		{
			GUI.DrawTexture(new Rect((float)(mainMenu.SCREEN_WIDTH - 400 * mainMenu.mul >> 1) + this.instScrollArea.x - (float)(9 * mainMenu.mul), (float)(41 * mainMenu.mul) + (this.instScrollArea.y - (float)(72 * mainMenu.mul)) + Mathf.Clamp(this.instructionsScrollVec.y - ((float)this.instructionsTextHeight - this.instScrollArea.y), 0f, 62f * (float)mainMenu.mul), (float)(8 * mainMenu.mul), (float)(70 * mainMenu.mul) - Mathf.Clamp(this.instructionsScrollVec.y - ((float)this.instructionsTextHeight - this.instScrollArea.y), 0f, 62f * (float)mainMenu.mul)), mainMenu.scrollbarFront);
		}
		else
		{
			// Normal case: thumb y = 41 + (240 - 72) / (630 / offset) at mul 1, so offset 315
			// gives 41 + 84 = 125; offset 0 makes the divisor infinite, and the thumb sits at 41.
			GUI.DrawTexture(new Rect((float)(mainMenu.SCREEN_WIDTH - 400 * mainMenu.mul >> 1) + this.instScrollArea.x - (float)(9 * mainMenu.mul), (float)(41 * mainMenu.mul) + (this.instScrollArea.y - (float)(72 * mainMenu.mul)) / (((float)this.instructionsTextHeight - this.instScrollArea.y) / this.instructionsScrollVec.y), (float)(8 * mainMenu.mul), (float)(70 * mainMenu.mul)), mainMenu.scrollbarFront);
		}
		if (GUI.Button(new Rect(0f, (float)(270 * mainMenu.mul), (float)(50 * mainMenu.mul), (float)(50 * mainMenu.mul)), string.Empty, this.backBtnStyle))
		{
			mainMenu.curScreen = CUR_SCREEN.MAIN_MENU;
			this.nextGameNamePos = this.gameNameInPos;
		}
	}

	/// <summary>
	/// Turns one-finger drags into a per-frame scroll delta, keeps it decaying after release for
	/// momentum, and adds it to the scroll offset with extra resistance when overscrolled.
	/// </summary>
	public virtual void handleTouchEvents()
	{
		// Press: records the start position and cancels any momentum in progress.
		if (Input.GetMouseButtonDown(0))
		{
			this.prevX = (int)Input.mousePosition.x;
			this.prevY = (int)Input.mousePosition.y;
			this.curY = this.prevY;
			this.helpTopEase = false;
			this.helpBottomEase = false;
		}
		else if (Input.GetMouseButton(0))
		{
			this.curX = (int)Input.mousePosition.x;
			this.curY = (int)Input.mousePosition.y;
			this.helpTopEase = false;
			this.helpBottomEase = false;
			this.instructionsScrollVal = 0f;
			// Input.mousePosition has y up, so dragging upward gives a positive delta, which
			// raises the offset and moves the text up; a frame with no movement leaves the delta
			// at 0.
			if (this.curY > this.prevY)
			{
				this.instructionsScrollVal = (float)(this.curY - this.prevY);
				this.prevY = this.curY;
			}
			else if (this.curY < this.prevY)
			{
				this.instructionsScrollVal = (float)(this.curY - this.prevY);
				this.prevY = this.curY;
			}
		}
		// After release, a last delta over 2*mul sets the matching momentum flag; below that the
		// earlier flag stays and decay goes on.
		if (!Input.GetMouseButton(0))
		{
			if (!(this.instructionsScrollVal <= (float)(2 * mainMenu.mul)))
			{
				this.helpTopEase = false;
				this.helpBottomEase = true;
			}
			else if (!(this.instructionsScrollVal >= (float)(-2 * mainMenu.mul)))
			{
				this.helpTopEase = true;
				this.helpBottomEase = false;
			}
			if (this.helpTopEase)
			{
				// Each frame divides the delta by 1.1, so 30 becomes about 27.3 and then 24.8; the
				// sign check sets it to 0 if it flips.
				this.instructionsScrollVal /= 1.1f;
				if (!(this.instructionsScrollVal <= 0f))
				{
					this.instructionsScrollVal = 0f;
				}
			}
			else if (this.helpBottomEase)
			{
				this.instructionsScrollVal /= 1.1f;
				if (!(this.instructionsScrollVal >= 0f))
				{
					this.instructionsScrollVal = 0f;
				}
			}
			else
			{
				this.instructionsScrollVal = 0f;
			}
		}
		// Overscrolled offsets take only a third of the delta, so the text pulls back against the
		// drag; instructionsGui eases it back once released.
		if (this.instructionsScrollVec.y < 0f || !(this.instructionsScrollVec.y <= (float)this.instructionsTextHeight - this.instScrollArea.y))
		{
			this.instructionsScrollVec.y = this.instructionsScrollVec.y + this.instructionsScrollVal / 3f;
			return;
		}
		// The delta is in real screen pixels and is added without applying the GUI scale.
		this.instructionsScrollVec.y = this.instructionsScrollVec.y + this.instructionsScrollVal;
	}

	public virtual void saveTwoPlayerNames()
	{
		PlayerPrefs.SetString("player1name", mainMenu.player1String);
		PlayerPrefs.SetString("player2name", mainMenu.player2String);
	}

	/// <summary>
	/// Each key falls back to a default when not yet saved; stored ints are cast straight to the
	/// enums and indexes without range checks.
	/// </summary>
	public virtual void loadSavedData()
	{
		// The current names serve as defaults, so a first run keeps "Player A" and "Player B".
		mainMenu.player1String = PlayerPrefs.GetString("player1name", mainMenu.player1String);
		mainMenu.player2String = PlayerPrefs.GetString("player2name", mainMenu.player2String);
		mainMenu.cameraMode = PlayerPrefs.GetInt("cameraMode", 1);
		mainMenu.controlMode[0] = (CONTROLS)PlayerPrefs.GetInt("controlMode0", 0);
		mainMenu.controlMode[1] = (CONTROLS)PlayerPrefs.GetInt("controlMode1", 0);
		mainMenu.handMode[0] = (HAND_MODE)PlayerPrefs.GetInt("handMode0", 0);
		mainMenu.handMode[1] = (HAND_MODE)PlayerPrefs.GetInt("handMode1", 0);
		mainMenu.guideMode = (GUIDE_MODE)PlayerPrefs.GetInt("guideMode", 0);
		mainMenu.soundEnabled = (PlayerPrefs.GetInt("soundEnabled", 1) != 0);
		mainMenu.musicEnabled = (PlayerPrefs.GetInt("musicEnabled", 1) != 0);
		mainMenu.selectedTable = PlayerPrefs.GetInt("selectedTable", 0);
		mainMenu.totalBallsPocketed = PlayerPrefs.GetInt("totalBallsPocketed", 0);
		mainMenu.totalTimePlayed = PlayerPrefs.GetInt("totalTimePlayed", 0);
		mainMenu.totalGamesPlayed = PlayerPrefs.GetInt("totalGamesPlayed", 0);
	}

	/// <summary>
	/// Splits seconds into parts and leaves out zero parts: 3725 gives "1h 2m 5s", 3600 gives "1h
	/// ", 0 gives an empty string.
	/// </summary>
	public virtual string formatTime(int curTime)
	{
		int hours = curTime / 3600;
		int minutes = curTime / 60 % 60;
		int seconds = curTime % 60;
		return ((hours > 0) ? hours + "h " : string.Empty) + ((minutes > 0) ? minutes + "m " : string.Empty) + ((seconds > 0) ? seconds + "s" : string.Empty);
	}

	public virtual void playButtonClickSound()
	{
	}

	/// <summary>
	/// Sets alignment and colours on the shared styles, builds the rules and about text by
	/// appending, and fills achievementsArr.
	/// </summary>
	public virtual void Main()
	{
		// This window border is 16 and is not multiplied by mul, unlike the button border in
		// Start.
		mainMenu.windowStyle.border.left = mainMenu.windowStyle.border.right = mainMenu.windowStyle.border.top = mainMenu.windowStyle.border.bottom = 16;
		this.textFieldStyle.normal.textColor = Color.white;
		this.textFieldStyle.alignment = TextAnchor.MiddleLeft;
		mainMenu.middleAlignTextStyle.alignment = TextAnchor.MiddleCenter;
		mainMenu.middleAlignTextStyle.normal.textColor = Color.white;
		mainMenu.middleAlignTextStyleSmall.alignment = TextAnchor.MiddleCenter;
		mainMenu.middleAlignTextStyleSmall.normal.textColor = Color.white;
		mainMenu.leftAlignText.alignment = TextAnchor.UpperLeft;
		mainMenu.leftAlignText.normal.textColor = Color.white;
		mainMenu.rightAlignText.alignment = TextAnchor.UpperRight;
		mainMenu.rightAlignText.normal.textColor = Color.white;
		mainMenu.leftAlignBigText.alignment = TextAnchor.UpperLeft;
		mainMenu.leftAlignBigText.normal.textColor = Color.white;
		mainMenu.instText.alignment = TextAnchor.UpperLeft;
		mainMenu.instText.normal.textColor = Color.white;
		// Word wrap with overflow clipping lets the long rules text wrap to its width while the
		// group in instructionsGui does the clipping.
		mainMenu.instText.wordWrap = true;
		mainMenu.instText.clipping = TextClipping.Overflow;
		this.instructionsTextString += "Pot as many balls as you can before the time runs out.\n\n";
		this.instructionsTextString += "When you finish a rack within the time limit, you will get a new rack with 15 more balls to pot. For each ball potted you will get bonus time of 10 seconds multiplied by your multiplier. Multiplier is a number which depends upon the back to back (continuously potted) balls you pot between 1 to 6. Suppose you potted 4 balls at a time then your multiplier will be increased by 3. Then there is infinite possibility of multiplier number and it directly affects to your final score.\n\n";
		this.instructionsTextString += "If you miss a shot then you will lose 0.2 from multiplier. And if your cue ball potted then you will loose 0.5 from multiplier.\n\n";
		this.instructionsTextString += "Every ball has its own score 250 and suppose your multiplier is 4 then you will get 1000 points. And if your multiplier is 1 then you will get 250 points. The main motto should be to achieve the highest number of multiplier, then you will get higher score with every pot.\n\n";
		this.instructionsTextString += "Potting the cue ball at any point of time will cause you 10 seconds loss from your whole time multiplied by the multiplier.\n\n";
		// Blank lines between the mode sections leave room for the headings that instructionsGui
		// draws at fixed offsets; changing this text means moving those offsets and
		// instructionsTextHeight.
		this.instructionsTextString += "\n\n";
		this.instructionsTextString += "In matrix mode you have 15 balls. Here each ball number is important. Every potted ball will multiply or divide the score. If your current potted ball number is greater then your previous one then your score will be the multiplied by the difference of these two ball.\n\n";
		this.instructionsTextString += "If you current ball is smaller then your previous potted ball then your score will be divided by the current ball number.\n\n";
		this.instructionsTextString += "On the top of the screen you have 15 slots for 15 ball, where you can monitor your action.\n\n";
		this.instructionsTextString += "And another exciting thing in this mode is, if you pot 1 to 15 continuously then your final score will be '1', which is the achievement of this mode.\n\n";
		this.instructionsTextString += "\n\n";
		this.instructionsTextString += "This is two player mode, where you can compete against your friend. Here you both have your own turn to pot the balls. According to the number of balls from 1 to 15 you will get the score. Higher ball number will give you higher score. If you pot a ball then your turn remains with you. If you missed a shot the turn automatically goes to your opponent.\n\n";
		this.instructionsTextString += "Here in this mode both player has 3 life. And if you pot the cue ball then you will lose 1 life. in the end the player with higher score wins. If you lost your 3 life then you will lose the game.\n\n";
		this.instructionsTextString += "If you win a rack then you will gain 2 more life for the next.";
		// Fills all 13 entries with fixed identifier strings.
		mainMenu.achievementsArr[0] = "329794";
		mainMenu.achievementsArr[1] = "329804";
		mainMenu.achievementsArr[2] = "329814";
		mainMenu.achievementsArr[3] = "329824";
		mainMenu.achievementsArr[4] = "329834";
		mainMenu.achievementsArr[5] = "329844";
		mainMenu.achievementsArr[6] = "329884";
		mainMenu.achievementsArr[7] = "329894";
		mainMenu.achievementsArr[8] = "329904";
		mainMenu.achievementsArr[9] = "329914";
		mainMenu.achievementsArr[10] = "329924";
		mainMenu.achievementsArr[11] = "329934";
		mainMenu.achievementsArr[12] = "329944";
		// Appends the credit lines after the version, ending with the website prompt that the
		// invisible button on the About screen covers.
		this.aboutTextString += "Copyright © WeltaRia\n\nDeveloped by WeltaRia\nJordan Hale\nRiley Hale\n\n";
		this.aboutTextString += "Go to WeltaRia Website »";
	}
}
