/*
 * Runs the cue ball of a pool game: it places the ball in hand, aims the cue from touch, mouse or
 * editor keys, turns one of three power controls into a shot, and scripts the first ball contact
 * from a sphere-cast prediction. Update handles input, detects when every ball has stopped, runs
 * turn and multiplier bookkeeping, and moves the cue and camera. FixedUpdate damps speed and
 * applies the predicted contact velocities once the cue ball reaches the contact point. OnGUI
 * draws the HUD, pause, settings and game-over screens on a scaled GUI matrix. Pockets report
 * through OnTriggerEnter for the cue ball and holesTriggerOnEnter for numbered balls, and these
 * update scores per game mode. Static audio clips and cached rack and hole positions are loaded in
 * Start only while still null, so they survive scene reloads.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ballScript : MonoBehaviour
{
	/// <summary>
	/// Copied from mainMenu.mul when the component is constructed; every GUI rect and pixel
	/// threshold below is multiplied by it.
	/// </summary>
	private int mul = mainMenu.mul;

	/// <summary>
	/// Set in Start to mul / 2 on iPad devices and to mul otherwise; only the swing meter's thumb
	/// and slider math use it.
	/// </summary>
	private int mul2;

	/// <summary>
	/// One loop index shared by Start, Update, OnGUI, the HUD methods, setAllBallKinematic and
	/// replaceAllBalls, so a loop in one of them overwrites the value any other left behind.
	/// </summary>
	private int i;

	/// <summary>
	/// GUI layout space; dividing the real screen size by these sizes gives the scale used by
	/// guiMatrix and by every manual hit test in Update and the power meters.
	/// </summary>
	private float nativeWidth = mainMenu.SCREEN_WIDTH;

	private float nativeHeight = mainMenu.SCREEN_HEIGHT;

	private Matrix4x4 guiMatrix;

	private bool isLoading;

	private bool gamePaused;

	private bool gameOver;

	/// <summary>
	/// Recomputed every physics step as the midpoint between the camera and the point (0, 58, 0).
	/// </summary>
	[NonSerialized]
	public static Vector3 specLookAtPos;

	private float cueDistance = 9.5f;

	private Transform thisTransform;

	private Rigidbody thisRigidbody;

	private GameObject cueObject;

	private Transform cueObjectTransform;

	private Transform cueParentObjTransform;

	private GameObject cameraObj;

	private Transform cameraObjTransform;

	private Transform shadowObjTransform;

	private GameObject ballInHandIndicatorObj;

	private GameObject ballPlaceLineObj;

	public LayerMask ballLineLayerMask;

	public LayerMask ballsLayerMask;

	public LayerMask tableLayerMask;

	private GameObject ballLineObj;

	private Transform ballLineObjTransform;

	private Renderer aimColRingObjRenderer;

	private Transform aimColRingObjTransform;

	private Transform aimDirectionStrikerObjTransform;

	private Transform aimDirectionTargetObjTransform;

	private GameObject aimDirectionStrikerObjMesh;

	private GameObject aimDirectionTargetObjMesh;

	private Renderer aimDirectionTargetRenderer;

	/// <summary>
	/// Shared raycast result that updateGuide, hitTheBall and powerMeterUpdate4 each overwrite.
	/// </summary>
	private RaycastHit lineHit;

	private Vector3 rayReflectDir;

	private bool guideVisible = true;

	private float guideTempAngle;

	/// <summary>
	/// Cue yaw in degrees about the world Y axis; cueY is the fixed cue pitch used when building
	/// cueRotation.
	/// </summary>
	private float cueX;

	private float cueY = 6f;

	private float xSpeed = 0.08f;

	private float curX;

	private float curY;

	private float prevX;

	private float prevY;

	/// <summary>
	/// Touch x at TouchPhase.Began; it decides whether the touch may rotate the cue and bounds the
	/// vertical-swipe band that tilts the camera.
	/// </summary>
	private float startX;

	/// <summary>
	/// Clamp range in degrees for cameraYtarget, the pitch that the follow camera eases toward.
	/// </summary>
	private float CAMERA_Y_MIN = 10;

	private float CAMERA_Y_MAX = 70;

	private float camDistance = 14f;

	private Quaternion camRotation;

	/// <summary>
	/// Current camera pitch; it starts at 80 and SmoothDampAngle moves it toward cameraYtarget (30
	/// at start) in Update.
	/// </summary>
	private float cameraY = 80;

	private float cameraYtarget = 30;

	private float camVelocityY;

	private bool topCamera;

	/// <summary>
	/// Last horizontal touch delta, clamped to ±60 × mul; it drives cue rotation while dragging
	/// and, after release, the decaying inertia.
	/// </summary>
	private float iPhoneTouchX;

	private bool leftEasing;

	private bool rightEasing;

	private bool canRotate = true;

	private Quaternion cueRotation;

	private Vector3 cuePosition;

	/// <summary>
	/// Direction the target ball will be pushed, taken from the target arrow in updateGuide and
	/// applied in FixedUpdate.
	/// </summary>
	private Vector3 lastTargetVector;

	/// <summary>
	/// Forward of the striker arrow at the moment of the shot; used as the cue ball's direction
	/// after the scripted ball contact or the snapped rail bounce.
	/// </summary>
	private Vector3 cueBallReboundVector;

	/// <summary>
	/// Cue ball speed at the shot; FixedUpdate damps it by the same factor as the real velocity so
	/// the scripted impulse matches the slowed ball.
	/// </summary>
	private float velocityOnHit;

	private Vector3 aimColRingPosOnHit;

	private GameObject firstTargetBallToHit;

	private float angleOnHit;

	/// <summary>
	/// Set by hitTheBall only when its sphere cast found a ball; FixedUpdate clears it after
	/// applying the scripted contact once.
	/// </summary>
	private bool checkFixedUpdateBallTouch;

	private float cueBallToAimColRingDistanceOnHit;

	private Vector3 cueBallPosOnHit;

	/// <summary>
	/// False from each shot until the first rail, hole or scripted ball contact; while false,
	/// OnCollisionEnter snaps the cue ball onto the predicted path.
	/// </summary>
	private bool collidedWithSide;

	/// <summary>
	/// Shots since the last rack; while 0, ball placement is limited to z ≤ -12 and the placement
	/// line stays shown.
	/// </summary>
	private int strikeCount;

	/// <summary>
	/// True only after every active ball has come to rest; aiming, the guide and the power meters
	/// wait for it.
	/// </summary>
	private bool ballIsStanding;

	/// <summary>
	/// True while the player drags the cue ball to a new spot; object balls are kinematic during
	/// this state.
	/// </summary>
	private bool ballInHand;

	/// <summary>
	/// Enables the re-place button after placement is confirmed or a rack is reset; hitTheBall
	/// clears it.
	/// </summary>
	private bool canRePlaceCueBall;

	[NonSerialized]
	public static float BALL_STANDING_VEL = 0.1f;

	/// <summary>
	/// The cue sits behind the ball at MIN + (MAX - MIN) × power / 2, so it ranges from 9.5 at
	/// power 0 to 13.25 at power 1.
	/// </summary>
	private float MIN_STRIKE_POWER = 9.5f;

	private float MAX_STRIKE_POWER = 17f;

	/// <summary>
	/// Shot power in 0..1; in swing and drag modes it holds the peak slider value reached during
	/// the stroke.
	/// </summary>
	private float strikePowerVal = 0.5f;

	private bool settingPowerNow;

	private float sliderThumbY;

	/// <summary>
	/// Layout rects in GUI space, built for right-hand use; switchControls moves their x to the
	/// left edge for left-handed play.
	/// </summary>
	private Rect powerMeter1Rect = new Rect((float)(mainMenu.SCREEN_WIDTH - 43 * mainMenu.mul), (float)(mainMenu.SCREEN_HEIGHT - 260 * mainMenu.mul), (float)(43 * mainMenu.mul), (float)(208 * mainMenu.mul));

	private Rect meter1strikeBtnRect = new Rect((float)(mainMenu.SCREEN_WIDTH - 49 * mainMenu.mul), (float)(mainMenu.SCREEN_HEIGHT - 49 * mainMenu.mul), (float)(49 * mainMenu.mul), (float)(49 * mainMenu.mul));

	/// <summary>
	/// Power of the last SET_POWER shot, restored by setInitialStrikePower so the set-power slider
	/// keeps its value between shots.
	/// </summary>
	private float powerMeter1LastPower = 0.5f;

	private Rect powerMeter3Rect = new Rect((float)(mainMenu.SCREEN_WIDTH - 43 * mainMenu.mul), (float)(mainMenu.SCREEN_HEIGHT - 230 * mainMenu.mul), (float)(43 * mainMenu.mul), (float)(208 * mainMenu.mul));

	private Rect powerMeter3StartRect = new Rect((float)(mainMenu.SCREEN_WIDTH - 50 * mainMenu.mul), (float)(mainMenu.SCREEN_HEIGHT - 230 * mainMenu.mul), (float)(50 * mainMenu.mul), (float)(50 * mainMenu.mul));

	/// <summary>
	/// Live swing slider position in 0..1, separate from strikePowerVal, which keeps the peak.
	/// </summary>
	private float powerMeter3SliderVal;

	public LayerMask cueLayerMask;

	private float powerMeter4SliderVal;

	/// <summary>
	/// Pointer position when the drag stroke began on the cue; pull distance is measured from here.
	/// </summary>
	private Vector2 powerMeter4TapStartPos;

	/// <summary>
	/// False during a drag stroke; touch rotation is blocked until the stroke ends.
	/// </summary>
	private bool powerMeter4Done = true;

	/// <summary>
	/// In top camera view, the screen direction the drag must move to pull the cue back, chosen
	/// from the cue's yaw.
	/// </summary>
	private MOUSE_CLICK_AREA mouseClickArea = MOUSE_CLICK_AREA.LEFT;

	/// <summary>
	/// Time the drag slider first fell below its peak; 0 means the forward stroke has not started.
	/// </summary>
	private float powerMeter4ShotStartTime;

	private Texture2D powerSliderBG;

	private Texture2D powerSliderThumbTex;

	private GUIStyle powerSliderFillStyle = new GUIStyle();

	private GUIStyle strikeBtnStyle = new GUIStyle();

	private Texture2D hudButtonsLeft;

	private Texture2D hudButtonsLeftN;

	private int leftSideBtnsX;

	private int okBtnX;

	/// <summary>
	/// Index i holds the scene object named i + 1, so ball number n lives at index n - 1.
	/// </summary>
	private GameObject[] ballsArray = new GameObject[15];

	private Rigidbody[] ballsRigidbodyArray = new Rigidbody[15];

	[NonSerialized]
	public static Texture[] btbBallsTex;

	/// <summary>
	/// Ball numbers of the current back-to-back streak, six slots, drawn as icons in time trial.
	/// </summary>
	private int[] btbBallsPottedArray;

	/// <summary>
	/// Ball numbers in the order they were potted, used by matrix scoring and its HUD row.
	/// </summary>
	private int[] singlePlayerBallsPottedArray;

	[NonSerialized]
	public static Vector3[] holesTriggerPos;

	[NonSerialized]
	public static Vector3[] ballPositions;

	private bool showBallNumbers;

	private Rect showBallNumBtnRect;

	private int score;

	private int livesLeft = 3;

	private int player1score;

	private int player1livesLeft = 3;

	private int player2score;

	private int player2livesLeft = 3;

	private int player1wins;

	private int player2wins;

	private int twoPlayerDrawCount;

	private string twoPlayerGameOverText = string.Empty;

	/// <summary>
	/// Which player is shooting in two-player mode; it drives the HUD dimming and the turn marker.
	/// </summary>
	private bool player1Turn = true;

	private TURN currentTurn = TURN.PLAYER_1;

	private bool showTwoPlayerFinishGui;

	private int pottedBalls;

	/// <summary>
	/// Starts true so the first rest check does not count as a missed turn; hitTheBall sets it
	/// false and a pot sets it true.
	/// </summary>
	private bool ballPottedInThisTurn = true;

	private bool firstBallTouched;

	private string alertText = string.Empty;

	private bool showAlert;

	/// <summary>
	/// Alert box y values when shown and when parked above the screen; alertsPosY eases toward
	/// alertsPosTargetY.
	/// </summary>
	private float alertsPosInY = (float)(100 * mainMenu.mul);

	private float alertsPosOutY = (float)(-90 * mainMenu.mul);

	private float alertsPosY;

	private float alertsPosTargetY;

	private float alertVelocity;

	private bool foulInThisTurn;

	private bool cueBallPotted;

	private bool pauseMenuGoing;

	private float pauseMenuBtnAnimPos;

	private float pausedTextYpos;

	private bool showQuitMessage;

	private Texture2D gameOverText;

	/// <summary>
	/// Time trial length in seconds; timeTrialTime gains 10 per pot and loses 10 when the cue ball
	/// is potted.
	/// </summary>
	private int TIME_TRIAL_TIME = 240;

	private int timeTrialTime;

	/// <summary>
	/// Time trial score multiplier; every decrease is floored at 1.
	/// </summary>
	private float timeTrialScoreMultiplier = 1f;

	/// <summary>
	/// Pots in a row without a missed turn or a cue ball foul.
	/// </summary>
	private int backToBackPots;

	private Texture2D hudBackTex;

	private Texture2D btbPlace;

	private Texture2D ballPlaceOne;

	private Texture2D ballPlaceOnePot;

	private Texture2D cueBallTwoPlayerTex;

	/// <summary>
	/// Current x of the two-player turn marker; it eases toward cueBallTwoPlayerPosNext each GUI
	/// call.
	/// </summary>
	private float cueBallTwoPlayerPos = (float)(10 * mainMenu.mul);

	private float cueBallTwoPlayerPosNext = (float)(10 * mainMenu.mul);

	private GUIStyle roundRectBoxStyle = new GUIStyle();

	private GUIStyle okBtnStyle = new GUIStyle();

	private GUIStyle placeCueBtnStyle = new GUIStyle();

	private Texture tableTexture;

	private bool showSettingsGui;

	private GUIStyle settingsBtnStyle = new GUIStyle();

	[NonSerialized]
	public static AudioSource audioComponent;

	[NonSerialized]
	public static AudioClip cueballHitSound;

	[NonSerialized]
	public static AudioClip ballPocketSound;

	[NonSerialized]
	public static AudioClip[] ballHitSound;

	[NonSerialized]
	public static AudioClip railHitSound;

	[NonSerialized]
	public static Transform railHitAudioTransform;

	[NonSerialized]
	public static AudioSource railHitAudioComponent;

	/// <summary>
	/// Whole seconds since level load already added to mainMenu.totalTimePlayed, so repeated saves
	/// add only the new seconds.
	/// </summary>
	private int totalTimeSavedInCurrentSession;

	public ballScript()
	{
		// The alert box starts parked off screen and the time trial clock starts full.
		alertsPosY = alertsPosOutY;
		alertsPosTargetY = alertsPosOutY;
		timeTrialTime = TIME_TRIAL_TIME;
	}

	public virtual void Start()
	{
		// Time.timeScale is global and pauseUnpauseGame sets it to 0, so it is restored when this
		// scene starts.
		Time.timeScale = 1f;
		if (mainMenu.iPadDevice)
			mul2 = mul / 2;
		else
			mul2 = mul;
		// Scale from GUI space to pixels; with SCREEN_WIDTH 480 on a 960-pixel-wide screen, x
		// scale is 2.
		Vector3 s = new Vector3((float)Screen.width / nativeWidth, (float)Screen.height / nativeHeight, 1f);
		guiMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, s);
		// Slight random opening yaw, between -0.2 and 0.2 degrees.
		cueX = UnityEngine.Random.Range(-0.2f, 0.2f);
		setInitialStrikePower();
		thisTransform = base.transform;
		thisRigidbody = base.rigidbody;
		cueObject = GameObject.Find("cue");
		cueObjectTransform = cueObject.transform;
		cueParentObjTransform = GameObject.Find("cueParent").transform;
		cameraObj = GameObject.Find("Camera");
		cameraObjTransform = cameraObj.transform;
		// The shadow is found as a child path built from this object's own name.
		shadowObjTransform = GameObject.Find(base.gameObject.name + "/shadow-ball-" + base.gameObject.name).transform;
		ballInHandIndicatorObj = GameObject.Find("ballInHandIndicator");
		ballPlaceLineObj = GameObject.Find("ballPlaceLine");
		ballLineObj = GameObject.Find("ballLine");
		ballLineObjTransform = ballLineObj.transform;
		aimColRingObjRenderer = GameObject.Find("aimColRing").renderer;
		aimColRingObjTransform = GameObject.Find("aimColRing").transform;
		aimDirectionStrikerObjTransform = GameObject.Find("aimDirectionStriker").transform;
		aimDirectionTargetObjTransform = GameObject.Find("aimDirectionTarget").transform;
		aimDirectionStrikerObjMesh = GameObject.Find("aimDirectionStriker/aimDirectionLine");
		aimDirectionTargetObjMesh = GameObject.Find("aimDirectionTarget/aimDirectionLine");
		aimDirectionTargetRenderer = aimDirectionTargetObjMesh.renderer;
		cueBallPosOnHit = thisTransform.position;
		strikeCount = 0;
		cueObject.renderer.enabled = false;
		guideShowHide(false);
		// Each game begins with the cue ball in hand, the cue and guide hidden, and the top camera
		// on.
		ballInHand = true;
		cameraSwitchToTop(true);
		ballInHandIndicatorObj.SetActive(true);
		for (i = 0; i < 15; i++)
		{
			// Balls are looked up by their names "1" to "15".
			ballsArray[i] = GameObject.Find((i + 1).ToString());
			ballsRigidbodyArray[i] = ballsArray[i].rigidbody;
		}
		// Static caches are filled only when null, so a scene reload reuses what an earlier load
		// set.
		if (btbBallsTex == null)
		{
			btbBallsTex = new Texture[15];
			for (i = 0; i < 15; i++)
				btbBallsTex[i] = (Texture)Resources.Load(mainMenu.resourcePrefix + "btb-balls/" + (i + 1));
		}
		btbBallsPottedArray = new int[6];
		singlePlayerBallsPottedArray = new int[15];
		if (holesTriggerPos == null)
		{
			holesTriggerPos = new Vector3[6];
			for (i = 0; i < 6; i++)
				holesTriggerPos[i] = GameObject.Find("eachHolesForceTriggers/Cube" + (i + 1)).transform.position;
		}
		// Positions the meters for the current hand mode and resets the strike power.
		switchControls();
		powerSliderBG = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "powerSlider/normalBG");
		powerSliderThumbTex = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "powerSlider/powerThumb");
		powerSliderFillStyle.normal.background = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "powerSlider/powerFill");
		strikeBtnStyle.normal.background = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "powerSlider/strikeBtn_n");
		// Only the texture for the active mode is loaded; OnGUI draws the matching one.
		if (mainMenu.gameMode == GAME_MODE.TIME_TRIAL)
			hudButtonsLeft = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "hudButtonsLeft");
		else
			hudButtonsLeftN = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "hudButtonsLeftN");
		gameOverText = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "gameOverText");
		hudBackTex = (Texture2D)Resources.Load("hud_back");
		btbPlace = (Texture2D)Resources.Load("btb-place");
		ballPlaceOne = (Texture2D)Resources.Load("ball-place-1");
		ballPlaceOnePot = (Texture2D)Resources.Load("ball-place-1-pot");
		cueBallTwoPlayerTex = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "cueBall-twoPlayer");
		roundRectBoxStyle.normal.background = (Texture2D)Resources.Load("roundRectBox");
		// A 10-pixel border keeps the box's rounded corners unstretched when it is drawn at any
		// size.
		roundRectBoxStyle.border.left = roundRectBoxStyle.border.right = roundRectBoxStyle.border.top = roundRectBoxStyle.border.bottom = 10;
		okBtnStyle.normal.background = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "okBtn");
		placeCueBtnStyle.normal.background = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "placeCueBtn");
		settingsBtnStyle.normal.background = (Texture2D)Resources.Load(mainMenu.resourcePrefix + "settingsIcon");
		changeTableTexture();
		audioComponent = base.audio;
		if (cueballHitSound == null)
			cueballHitSound = (AudioClip)Resources.Load("sounds/cueball-hit");
		if (ballPocketSound == null)
			ballPocketSound = (AudioClip)Resources.Load("sounds/ball-pocket");
		if (ballHitSound == null)
		{
			ballHitSound = new AudioClip[2];
			ballHitSound[0] = ((AudioClip)Resources.Load("sounds/ball-hit-1"));
			ballHitSound[1] = ((AudioClip)Resources.Load("sounds/ball-hit-2"));
		}
		if (railHitSound == null)
			railHitSound = (AudioClip)Resources.Load("sounds/rail-hit");
		railHitAudioTransform = GameObject.Find("railHitAudioObj").transform;
		railHitAudioComponent = GameObject.Find("railHitAudioObj").audio;
		// Captured on first start, before any ball moves, so these are the rack positions.
		if (ballPositions == null)
		{
			ballPositions = new Vector3[15];
			for (i = 0; i < 15; i++)
				ballPositions[i] = GameObject.Find((i + 1).ToString()).transform.position;
		}
	}

	public virtual void FixedUpdate()
	{
		// Midpoint between the camera and (0, 58, 0): camera position plus the unit direction
		// times half the distance.
		specLookAtPos = cameraObjTransform.position + ((new Vector3(0f, 58f, 0f) - cameraObjTransform.position).normalized * (Vector3.Distance(new Vector3(0f, 58f, 0f), cameraObjTransform.position) / 2));
		// Above speed 4 the ball keeps 99.3% of its speed each step (10 becomes 9.93); below that
		// it keeps 97.2% and is zeroed once under BALL_STANDING_VEL.
		if (!(thisRigidbody.velocity.magnitude <= 4))
		{
			thisRigidbody.velocity = thisRigidbody.velocity * 0.993f;
			velocityOnHit *= 0.993f;
		}
		else if (!(thisRigidbody.velocity.magnitude <= 0))
		{
			thisRigidbody.velocity = thisRigidbody.velocity * 0.972f;
			velocityOnHit *= 0.972f;
			if (!(thisRigidbody.velocity.magnitude >= BALL_STANDING_VEL))
				thisRigidbody.velocity = Vector3.zero;
		}
		// The shadow child shifts by the ball position divided by 45 on x and 70 on z.
		Vector3 shadowPosition = shadowObjTransform.localPosition;
		shadowPosition.x = thisTransform.position.x / 45f;
		shadowObjTransform.localPosition = shadowPosition;
		shadowPosition = shadowObjTransform.localPosition;
		shadowPosition.z = thisTransform.position.z / 70f;
		shadowObjTransform.localPosition = shadowPosition;
		// Fires once, when the cue ball is more than (predicted contact distance - 0.3) from its
		// shot position; with a predicted distance of 5 it fires past 4.7.
		if (checkFixedUpdateBallTouch && !firstBallTouched && !ballIsStanding && !(Vector3.Distance(thisTransform.position, cueBallPosOnHit) <= cueBallToAimColRingDistanceOnHit - 0.3f))
		{
			checkFixedUpdateBallTouch = false;
			firstBallTouched = true;
			// Target speed is velocityOnHit × |1.05 - angle/90|: a head-on hit (0°) gives 1.05×, a
			// 45° cut gives 0.55×.
			firstTargetBallToHit.rigidbody.velocity = lastTargetVector * (velocityOnHit * Mathf.Abs(1.05f - angleOnHit / 90f));
			// Cue ball keeps angle/90 of the speed above 8°, e.g. 30° gives one third; at 8° or
			// less it keeps angle/20, e.g. 4° gives 0.2.
			if (!(angleOnHit <= 8))
				thisRigidbody.velocity = cueBallReboundVector * (angleOnHit / 90f * velocityOnHit);
			else
				thisRigidbody.velocity = cueBallReboundVector * (angleOnHit / 20f * velocityOnHit);
			// Marks the contact as handled, so OnCollisionEnter does not also snap the ball for a
			// rail.
			collidedWithSide = true;
			if (!audioComponent.isPlaying)
				playSoundFX(ballHitSound[UnityEngine.Random.Range(0, 2)], Mathf.Clamp(thisRigidbody.velocity.magnitude / 55f, 0.04f, 1f));
		}
	}

	public virtual void Update()
	{
		// Input and game logic stop while paused or over; OnGUI still draws the menus.
		if (gamePaused || gameOver)
			return;
		// Power meter input runs only while aiming with every ball stopped, and the meter type
		// comes from controlMode[0].
		if (!ballInHand && ballIsStanding)
		{
			CONTROLS currentControl = mainMenu.controlMode[0];
			if (currentControl == CONTROLS.SET_POWER)
				powerMeterUpdate1();
			else if (currentControl == CONTROLS.SWING)
				powerMeterUpdate3();
			else if (currentControl == CONTROLS.DRAG)
				powerMeterUpdate4();
		}
		if (Input.GetMouseButtonDown(0))
		{
			if (mainMenu.gameMode != GAME_MODE.TIME_TRIAL)
			{
				// Button rects are defined in GUI space and scaled to pixels here; while the
				// ball-numbers button is pressed the labels show, and release hides them.
				Rect ballNumbersBtnRect = new Rect(showBallNumBtnRect.x * (Screen.width / nativeWidth), showBallNumBtnRect.y * (Screen.height / nativeHeight), showBallNumBtnRect.width * (Screen.width / nativeWidth), showBallNumBtnRect.height * (Screen.height / nativeHeight));
				// Since nativeHeight holds SCREEN_HEIGHT, the product equals Screen.height, so
				// |mouse y - Screen.height| turns Unity's bottom-up mouse y into GUI's top-down y.
				if (ballNumbersBtnRect.Contains(new Vector2(Input.mousePosition.x, Mathf.Abs(Input.mousePosition.y - (float)(mainMenu.SCREEN_HEIGHT * (Screen.height / nativeHeight))))))
					showBallNumbers = true;
			}
			if (!ballInHand)
			{
				// The guide toggle sits 150 × mul above the bottom in the side column and only
				// works while all balls are stopped.
				Rect guideBtnRect = new Rect((float)(leftSideBtnsX * (Screen.width / nativeWidth)), (float)((mainMenu.SCREEN_HEIGHT - 150 * mul) * (Screen.height / nativeHeight)), (float)(50 * mul * (Screen.width / nativeWidth)), (float)(50 * mul * (Screen.height / nativeHeight)));
				if (guideBtnRect.Contains(new Vector2(Input.mousePosition.x, Mathf.Abs(Input.mousePosition.y - (float)(mainMenu.SCREEN_HEIGHT * (Screen.height / nativeHeight))))) && ballIsStanding)
					guideShowHide(!guideVisible);
				// The top camera toggle sits one slot lower; switching it off only turns off
				// orthographic mode, and Update then moves the camera.
				Rect topCameraBtnRect = new Rect((float)(leftSideBtnsX * (Screen.width / nativeWidth)), (float)((mainMenu.SCREEN_HEIGHT - 100 * mul) * (Screen.height / nativeHeight)), (float)(50 * mul * (Screen.width / nativeWidth)), (float)(50 * mul * (Screen.height / nativeHeight)));
				if (topCameraBtnRect.Contains(new Vector2(Input.mousePosition.x, Mathf.Abs(Input.mousePosition.y - (float)(mainMenu.SCREEN_HEIGHT * (Screen.height / nativeHeight))))))
				{
					topCamera = !topCamera;
					cameraSwitchToTop(topCamera);
				}
			}
			// The pause button is the bottom slot and is checked even while the ball is in hand.
			Rect pauseBtnRect = new Rect((float)(leftSideBtnsX * (Screen.width / nativeWidth)), (float)((mainMenu.SCREEN_HEIGHT - 50 * mul) * (Screen.height / nativeHeight)), (float)(50 * mul * (Screen.width / nativeWidth)), (float)(50 * mul * (Screen.height / nativeHeight)));
			if (pauseBtnRect.Contains(new Vector2(Input.mousePosition.x, Mathf.Abs(Input.mousePosition.y - (float)(mainMenu.SCREEN_HEIGHT * (Screen.height / nativeHeight))))))
				pauseGameFunction();
		}
		else if (Input.GetMouseButtonUp(0))
			showBallNumbers = false;
		// Runs on the frame the cue ball drops below standing speed, then checks each active
		// object ball against 0.05; if any still moves, the flag stays false and the check repeats
		// next frame.
		if (!(thisRigidbody.velocity.magnitude >= BALL_STANDING_VEL) && !ballIsStanding)
		{
			ballIsStanding = true;
			for (i = 0; i < 15; i++)
				if (ballsArray[i].activeSelf)
					if (!(ballsRigidbodyArray[i].velocity.magnitude <= 0.05f))
						ballIsStanding = false;
			if (ballIsStanding)
			{
				// The cue and guide return only when aiming, not during ball-in-hand placement.
				if (!ballInHand)
				{
					cueObject.renderer.enabled = true;
					guideShowHide(true);
				}
				// A turn ended with no pot since the last shot.
				if (!ballPottedInThisTurn)
				{
					GAME_MODE gameMode = mainMenu.gameMode;
					if (gameMode == GAME_MODE.TWO_PLAYER_15_BALL)
					{
						// A foul already switched the turn in OnTriggerEnter, so the turn passes
						// here only without a foul; the marker slides to the new player's side.
						if (!foulInThisTurn)
						{
							player1Turn = !player1Turn;
							if (player1Turn)
								cueBallTwoPlayerPosNext = (float)(10 * mul);
							else
								cueBallTwoPlayerPosNext = (float)(mainMenu.SCREEN_WIDTH - 28 * mul);
						}
					}
					else if (gameMode == GAME_MODE.TIME_TRIAL)
					{
						// Streak of 3 adds 2, exactly one pot adds 0.1, and no pot costs 0.2,
						// floored at 1.
						if (backToBackPots > 1)
							timeTrialScoreMultiplier += backToBackPots - 1;
						else if (backToBackPots > 0)
							timeTrialScoreMultiplier += 0.1f;
						else
						{
							timeTrialScoreMultiplier -= 0.2f;
							if (!(timeTrialScoreMultiplier >= 1f))
								timeTrialScoreMultiplier = 1f;
						}
						backToBackPots = 0;
					}
				}
				// A streak over five adds its own length, e.g. 6 adds 6, and starts a new streak.
				if (backToBackPots > 5)
				{
					timeTrialScoreMultiplier += backToBackPots;
					backToBackPots = 0;
				}
				// A potted cue ball comes back in hand at the break spot (0, 13.93, -12) with the
				// top camera; index 99 matches no ball, so every active ball turns kinematic and
				// cannot be pushed while placing.
				if (cueBallPotted)
				{
					thisTransform.position = new Vector3(0f, 13.93f, (float)(-12));
					thisRigidbody.velocity = Vector3.zero;
					cueParentObjTransform.position = thisTransform.position;
					cueBallPosOnHit = thisTransform.position;
					ballInHand = true;
					cueObject.renderer.enabled = false;
					ballInHandIndicatorObj.SetActive(true);
					cameraSwitchToTop(true);
					guideShowHide(false);
					setAllBallKinematic(true, 99);
				}
				// The cue pivot follows the stopped ball so the next aim starts from it.
				cueParentObjTransform.position = thisTransform.position;
				thisRigidbody.velocity = Vector3.zero;
				cueBallPotted = false;
			}
		}
		if (Input.touchCount > 0)
		{
			TouchPhase phase = Input.GetTouch(0).phase;
			if (phase == TouchPhase.Began)
			{
				prevX = Input.GetTouch(0).position.x;
				prevY = Input.GetTouch(0).position.y;
				startX = prevX;
				leftEasing = false;
				rightEasing = false;
				// A touch rotates the cue during placement or while balls move; when aiming, a
				// touch that starts over the power meter is treated as a meter press instead.
				if (ballInHand || !ballIsStanding)
					canRotate = true;
				else
				{
					CONTROLS touchControl = mainMenu.controlMode[(int)currentTurn];
					if (touchControl == CONTROLS.SET_POWER)
						if (mainMenu.handMode[(int)currentTurn] == HAND_MODE.Right)
							if (!(startX >= powerMeter1Rect.x * (Screen.width / nativeWidth)))
								canRotate = true;
							else
								canRotate = false;
						else if (!(startX <= (powerMeter1Rect.x + powerMeter1Rect.width) * (Screen.width / nativeWidth)))
							canRotate = true;
						else
							canRotate = false;
					else if (touchControl == CONTROLS.SWING)
						if (mainMenu.handMode[(int)currentTurn] == HAND_MODE.Right)
							if (!(startX >= powerMeter3Rect.x * (Screen.width / nativeWidth)))
								canRotate = true;
							else
								canRotate = false;
						else if (!(startX <= (powerMeter3Rect.x + powerMeter3Rect.width) * (Screen.width / nativeWidth)))
							canRotate = true;
						else
							canRotate = false;
					else if (touchControl == CONTROLS.DRAG)
						if (!powerMeter4Done)
							canRotate = false;
						else
							canRotate = true;
				}
			}
			if (canRotate && phase == TouchPhase.Moved)
			{
				curX = Input.GetTouch(0).position.x;
				curY = Input.GetTouch(0).position.y;
				leftEasing = false;
				rightEasing = false;
				iPhoneTouchX = Mathf.Clamp(Input.GetTouch(0).deltaPosition.x, (float)(-60 * mul), (float)(60 * mul));
				// While in hand, vertical swipes move the ball along x and horizontal swipes along
				// -z, at 0.1 units per pixel divided by mul, then the position is clamped to the
				// table.
				if (ballInHand)
				{
					Vector3 position = thisTransform.position;
					position.x = thisTransform.position.x + Input.GetTouch(0).deltaPosition.y * 0.1f / (float)mul;
					thisTransform.position = position;
					position = thisTransform.position;
					position.z = thisTransform.position.z - Input.GetTouch(0).deltaPosition.x * 0.1f / (float)mul;
					thisTransform.position = position;
					// Before the first shot the ball may not go past z = -12; afterwards the limit
					// is 24.3.
					if (strikeCount == 0)
					{
						if (!(thisTransform.position.z <= -12))
						{
							position = thisTransform.position;
							position.z = -12;
							thisTransform.position = position;
						}
					}
					else if (!(thisTransform.position.z <= 24.3f))
					{
						position = thisTransform.position;
						position.z = 24.3f;
						thisTransform.position = position;
					}
					if (!(thisTransform.position.z >= -24.3f))
					{
						position = thisTransform.position;
						position.z = -24.3f;
						thisTransform.position = position;
					}
					if (!(thisTransform.position.x <= 11.5f))
					{
						position = thisTransform.position;
						position.x = 11.5f;
						thisTransform.position = position;
					}
					if (!(thisTransform.position.x >= -11.5f))
					{
						position = thisTransform.position;
						position.x = -11.5f;
						thisTransform.position = position;
					}
					cueParentObjTransform.position = thisTransform.position;
					if (!(thisRigidbody.velocity.magnitude <= 0))
						thisRigidbody.velocity = Vector3.zero;
				}
				else
				{
					// Rotation grows with the square of the swipe speed: a delta of 10 with mul 1
					// turns the cue 10 × 0.08 × 2 = 1.6 degrees.
					cueX += iPhoneTouchX * xSpeed * Mathf.Abs(iPhoneTouchX / 5f) / (float)mul;
					// Pitch swipes count only in perspective view and while the finger stays
					// within 40 × mul pixels of its start horizontally.
					if (!topCamera && !(startX - curX <= (float)(-40 * mul)) && !(startX - curX >= (float)(40 * mul)))
					{
						// Each 80 pixels of vertical travel steps the target pitch by 10 degrees,
						// with upward swipes lowering it; prevY resets after each step.
						if (!(curY - prevY <= 80f))
						{
							cameraYtarget -= 10f;
							prevY = curY;
						}
						else if (!(curY - prevY >= -80f))
						{
							cameraYtarget += 10f;
							prevY = curY;
						}
						if (!(cameraYtarget >= CAMERA_Y_MIN))
							cameraYtarget = CAMERA_Y_MIN;
						else if (!(cameraYtarget <= CAMERA_Y_MAX))
							cameraYtarget = CAMERA_Y_MAX;
					}
				}
			}
			if (phase == TouchPhase.Ended)
			{
				// A release with more than 5 × mul pixels of horizontal speed starts inertia in
				// that direction.
				if (!(iPhoneTouchX <= (float)(5 * mul)))
				{
					rightEasing = true;
					leftEasing = false;
				}
				else if (!(iPhoneTouchX >= (float)(-5 * mul)))
				{
					leftEasing = true;
					rightEasing = false;
				}
			}
		}
		// Inertia keeps 95.5% per frame and is clipped at zero, so it can never reverse direction.
		if (rightEasing)
		{
			iPhoneTouchX *= 0.955f;
			if (!(iPhoneTouchX >= 0))
				iPhoneTouchX = 0;
		}
		else if (leftEasing)
		{
			iPhoneTouchX *= 0.955f;
			if (!(iPhoneTouchX <= 0))
				iPhoneTouchX = 0;
		}
		if (rightEasing || leftEasing)
			cueX += iPhoneTouchX * xSpeed * Mathf.Abs(iPhoneTouchX / 5f) / (float)mul;
		if (ballInHand)
		{
			// The indicator tracks the ball on x and z, spins 50 degrees per second and pulses its
			// scale between 1 and 2.8.
			Vector3 indicatorPosition = ballInHandIndicatorObj.transform.position;
			indicatorPosition.x = thisTransform.position.x;
			ballInHandIndicatorObj.transform.position = indicatorPosition;
			indicatorPosition = ballInHandIndicatorObj.transform.position;
			indicatorPosition.z = thisTransform.position.z;
			ballInHandIndicatorObj.transform.position = indicatorPosition;
			Quaternion indicatorRotation = ballInHandIndicatorObj.transform.localRotation;
			Vector3 indicatorAngles = indicatorRotation.eulerAngles;
			indicatorAngles.y = ballInHandIndicatorObj.transform.localRotation.eulerAngles.y + 50 * Time.deltaTime;
			indicatorRotation.eulerAngles = indicatorAngles;
			ballInHandIndicatorObj.transform.localRotation = indicatorRotation;
			ballInHandIndicatorObj.transform.localScale = new Vector3(Mathf.PingPong(Time.time * 2f, 1.8f) + 1f, Mathf.PingPong(Time.time * 2f, 1.8f) + 1f, 1f);
		}
		// Keyboard axes mirror the touch controls, but only inside the macOS editor.
		if (Application.platform == RuntimePlatform.OSXEditor)
		{
			if (ballInHand)
			{
				Vector3 position = thisTransform.position;
				position.z = thisTransform.position.z - Input.GetAxis("Horizontal") * xSpeed * 10f;
				thisTransform.position = position;
				position = thisTransform.position;
				position.x = thisTransform.position.x + Input.GetAxis("Vertical") * xSpeed * 10f;
				thisTransform.position = position;
				if (strikeCount == 0)
				{
					if (!(thisTransform.position.z <= -12))
					{
						position = thisTransform.position;
						position.z = -12;
						thisTransform.position = position;
					}
				}
				else if (!(thisTransform.position.z <= 24.3f))
				{
					position = thisTransform.position;
					position.z = 24.3f;
					thisTransform.position = position;
				}
				if (!(thisTransform.position.z >= -24.3f))
				{
					position = thisTransform.position;
					position.z = -24.3f;
					thisTransform.position = position;
				}
				if (!(thisTransform.position.x <= 11.5f))
				{
					position = thisTransform.position;
					position.x = 11.5f;
					thisTransform.position = position;
				}
				if (!(thisTransform.position.x >= -11.5f))
				{
					position = thisTransform.position;
					position.x = -11.5f;
					thisTransform.position = position;
				}
				cueParentObjTransform.position = thisTransform.position;
				if (!(thisRigidbody.velocity.magnitude <= 0))
					thisRigidbody.velocity = Vector3.zero;
			}
			else
			{
				if (Input.GetAxis("Horizontal") != 0)
					cueX += Input.GetAxis("Horizontal") * xSpeed * 50f;
				if (Input.GetAxis("Vertical") != 0)
				{
					cameraYtarget += Input.GetAxis("Vertical") * xSpeed * 50f;
					if (!(cameraYtarget >= CAMERA_Y_MIN))
						cameraYtarget = CAMERA_Y_MIN;
					else if (!(cameraYtarget <= CAMERA_Y_MAX))
						cameraYtarget = CAMERA_Y_MAX;
				}
			}
		}
		if (!ballInHand)
		{
			// The cue is placed behind the ball along its own backward axis at the power-based
			// distance; power 0.5 puts it 11.375 units back.
			cueRotation = Quaternion.Euler(cueY, cueX, 0f);
			cuePosition = cueRotation * new Vector3(0f, 0f, -(MIN_STRIKE_POWER + (MAX_STRIKE_POWER - MIN_STRIKE_POWER) * (strikePowerVal / 2f))) + thisTransform.position;
			cueObjectTransform.rotation = cueRotation;
			cueObjectTransform.position = cuePosition;
			Quaternion rotation = cueParentObjTransform.rotation;
			rotation.eulerAngles = new Vector3(0f, cueX, 0f);
			cueParentObjTransform.rotation = rotation;
			if (!topCamera)
			{
				// Camera distance grows with pitch, camDistance + (pitch - 10) / 3, so 30° gives
				// about 20.67 units.
				cameraY = Mathf.SmoothDampAngle(cameraY, cameraYtarget, ref camVelocityY, 0.3f);
				camRotation = Quaternion.Euler(cameraY, cueObjectTransform.rotation.eulerAngles.y, 0f);
				cameraObjTransform.rotation = camRotation;
				Vector3 cameraPosition = default(Vector3);
				// Camera mode 0 always follows the ball; other modes follow it only at rest and
				// stay anchored at the shot position while balls move.
				if (mainMenu.cameraMode == 0)
				{
					cameraPosition = camRotation * new Vector3(0f, 2f, -(camDistance + (cameraY - CAMERA_Y_MIN) / 3f)) + thisTransform.position;
					cameraObjTransform.position = cameraPosition;
				}
				else if (ballIsStanding)
				{
					cameraPosition = camRotation * new Vector3(0f, 2f, -(camDistance + (cameraY - CAMERA_Y_MIN) / 3f)) + thisTransform.position;
					cameraObjTransform.position = cameraPosition;
				}
				else
				{
					cameraPosition = camRotation * new Vector3(0f, 2f, -(camDistance + (cameraY - CAMERA_Y_MIN) / 3f)) + cueBallPosOnHit;
					cameraObjTransform.position = cameraPosition;
				}
			}
			// The aiming guide is recomputed only while all balls are stopped.
			if (ballIsStanding)
				updateGuide();
		}
	}

	public virtual void OnGUI()
	{
		// Ball number labels use screen pixels from WorldToScreenPoint, so they are drawn before
		// the GUI matrix is set and scaled by hand.
		if (showBallNumbers)
		{
			for (i = 0; i < 15; i++)
				if (ballsArray[i].activeSelf)
				{
					Vector3 ballScreenPos = cameraObj.camera.WorldToScreenPoint(ballsArray[i].transform.position);
					GUI.Label(new Rect(ballScreenPos.x - (float)(15 * mul * (Screen.width / nativeWidth)), (float)Screen.height - (ballScreenPos.y + (float)(27 * mul * (Screen.height / nativeHeight))), (float)(30 * mul * (Screen.width / nativeWidth)), (float)(30 * mul * (Screen.height / nativeHeight))), ballsArray[i].name, mainMenu.middleAlignTextStyleSmall);
				}
		}
		// From here on every rect is in GUI layout space.
		GUI.matrix = guiMatrix;
		if (isLoading)
			GUI.DrawTexture(new Rect(0f, (float)(mainMenu.SCREEN_HEIGHT - mainMenu.loadingBG.height), (float)mainMenu.loadingBG.width, (float)mainMenu.loadingBG.height), mainMenu.loadingBG);
		else if (gameOver)
			gameOverGui();
		else if (gamePaused)
		{
			if (showSettingsGui)
				settingsGui();
			else
				pauseGui();
		}
		else
		{
			GUI.DrawTexture(new Rect(0f, 0f, (float)mainMenu.SCREEN_WIDTH, (float)(56 * mul)), hudBackTex);
			if (mainMenu.gameMode == GAME_MODE.TIME_TRIAL)
				GUI.DrawTexture(new Rect((float)leftSideBtnsX, (float)(mainMenu.SCREEN_HEIGHT - 150 * mul), (float)(50 * mul), (float)(150 * mul)), hudButtonsLeft);
			else
				GUI.DrawTexture(new Rect((float)leftSideBtnsX, (float)(mainMenu.SCREEN_HEIGHT - 270 * mul), (float)(50 * mul), (float)(270 * mul)), hudButtonsLeftN);
			if (ballInHand)
			{
				// The shared text style's alignment is changed only for this label and reset
				// after; the text pulses between alpha 0.5 and 1.
				mainMenu.leftAlignBigText.alignment = TextAnchor.MiddleCenter;
				Color color = GUI.color;
				color.a = Mathf.PingPong(Time.time * 2f, 0.5f) + 0.5f;
				GUI.color = color;
				GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 100 * mul), (float)(mainMenu.SCREEN_HEIGHT - 40 * mul), (float)(200 * mul), (float)(40 * mul)), "Place the Cue Ball", mainMenu.leftAlignBigText);
				color = GUI.color;
				color.a = 1f;
				GUI.color = color;
				mainMenu.leftAlignBigText.alignment = TextAnchor.UpperLeft;
			}
			if (showAlert)
			{
				// The alert eases toward its target; once hiding and within 5 × mul of the parked
				// y, it stops being drawn.
				alertsPosY = Mathf.SmoothDamp(alertsPosY, alertsPosTargetY, ref alertVelocity, 0.3f);
				GUI.Box(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 100 * mul), alertsPosY, (float)(200 * mul), (float)(60 * mul)), string.Empty, roundRectBoxStyle);
				GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 100 * mul), alertsPosY, (float)(200 * mul), (float)(60 * mul)), alertText, mainMenu.middleAlignTextStyle);
				if (alertsPosTargetY == alertsPosOutY && !(alertsPosY >= alertsPosOutY + (float)(5 * mul)))
					showAlert = false;
				// A tap while the box is lower than y 98 cancels the timer and starts hiding it at
				// once.
				if (!(alertsPosY <= 98f) && Input.GetMouseButtonDown(0))
				{
					CancelInvoke("hideAlert");
					hideAlert();
				}
			}
			GAME_MODE gameMode = mainMenu.gameMode;
			if (gameMode == GAME_MODE.MATRIX_MODE)
				matrixModeGui();
			else if (gameMode == GAME_MODE.TWO_PLAYER_15_BALL)
				twoPlayerGui();
			else if (gameMode == GAME_MODE.TIME_TRIAL)
				singlePlayerTimeTrialGui();
			// Lets the player pick the cue ball up again after placement, as long as no shot has
			// been taken since.
			if (canRePlaceCueBall && GUI.Button(new Rect((float)leftSideBtnsX, (float)(mainMenu.SCREEN_HEIGHT - 199 * mul), (float)(50 * mul), (float)(50 * mul)), string.Empty, placeCueBtnStyle))
			{
				canRePlaceCueBall = false;
				ballInHand = true;
				ballInHandIndicatorObj.SetActive(true);
				cameraSwitchToTop(true);
				cueObject.renderer.enabled = false;
				guideShowHide(false);
				setAllBallKinematic(true, 99);
			}
			if (ballInHand)
			{
				if (GUI.Button(new Rect((float)okBtnX, (float)(mainMenu.SCREEN_HEIGHT - 50 * mul), (float)(50 * mul), (float)(50 * mul)), string.Empty, okBtnStyle))
				{
					// Confirming placement turns the cue to face ball "1" with LookAt and rebuilds
					// the cue pose and camera rotation from that yaw, unless the ball sits at x
					// 0.12.
					if (thisTransform.position.x != 0.12f)
					{
						cueParentObjTransform.LookAt(ballsArray[0].transform);
						cueX = cueParentObjTransform.rotation.eulerAngles.y;
						cueRotation = Quaternion.Euler(cueY, cueX, 0f);
						cuePosition = cueRotation * new Vector3(0f, 0f, -(MIN_STRIKE_POWER + (MAX_STRIKE_POWER - MIN_STRIKE_POWER) * (strikePowerVal / 2f))) + thisTransform.position;
						cueObjectTransform.rotation = cueRotation;
						cueObjectTransform.position = cuePosition;
						Quaternion rotation = cueParentObjTransform.rotation;
						rotation.eulerAngles = new Vector3(0f, cueX, 0f);
						cueParentObjTransform.rotation = rotation;
						camRotation = Quaternion.Euler(cameraY, cueObjectTransform.rotation.eulerAngles.y, 0f);
					}
					// Leaves ball-in-hand, restores the player's chosen camera and gives physics
					// back to the object balls.
					ballInHand = false;
					canRePlaceCueBall = true;
					cameraSwitchToTop(topCamera);
					cueObject.renderer.enabled = true;
					guideShowHide(true);
					ballInHandIndicatorObj.SetActive(false);
					setAllBallKinematic(false, 99);
				}
			}
			else if (ballIsStanding)
			{
				CONTROLS currentControl = mainMenu.controlMode[0];
				if (currentControl == CONTROLS.SET_POWER)
					powerMeterGui1();
				else if (currentControl == CONTROLS.SWING)
					powerMeterGui3();
				else if (currentControl == CONTROLS.DRAG)
					powerMeterGui4();
			}
		}
	}

	public virtual void powerMeterGui1()
	{
		// The strike button fires at the current slider value.
		if (GUI.Button(new Rect(meter1strikeBtnRect), string.Empty, strikeBtnStyle))
			hitTheBall(strikePowerVal);
		GUI.DrawTexture(powerMeter1Rect, powerSliderBG);
		// The fill is clipped by a group whose height is 20 + (height - 40) × power, so it grows
		// with the power value.
		GUI.BeginGroup(new Rect(powerMeter1Rect.x, powerMeter1Rect.y, powerMeter1Rect.width, 20f + (powerMeter1Rect.height - 40f) * strikePowerVal));
		GUI.Label(new Rect(0f, 0f, powerMeter1Rect.width, powerMeter1Rect.height), string.Empty, powerSliderFillStyle);
		GUI.EndGroup();
		// The thumb travels from 5 × mul below the top across height - 35 × mul as power goes
		// 0..1.
		sliderThumbY = powerMeter1Rect.y + (float)(5 * mul) + (powerMeter1Rect.height - (float)(35 * mul)) * strikePowerVal;
		GUI.DrawTexture(new Rect(powerMeter1Rect.x + (float)(8 * mul), sliderThumbY, (float)(21 * mul), (float)(23 * mul)), powerSliderThumbTex);
		if (settingPowerNow)
		{
			GUI.Box(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 35 * mul), (float)(110 * mul), (float)(70 * mul), (float)(50 * mul)), string.Empty, roundRectBoxStyle);
			mainMenu.leftAlignBigText.alignment = TextAnchor.MiddleCenter;
			GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 35 * mul), (float)(110 * mul), (float)(70 * mul), (float)(50 * mul)), (int)(100f * strikePowerVal) + "%", mainMenu.leftAlignBigText);
			mainMenu.leftAlignBigText.alignment = TextAnchor.UpperLeft;
		}
		Color color = GUI.color;
		color.a = 0.7f;
		GUI.color = color;
		GUI.Label(new Rect(powerMeter1Rect.x - (float)(4 * mul), powerMeter1Rect.y - (float)(14 * mul), powerMeter1Rect.width, (float)(20 * mul)), ((int)(100f * strikePowerVal)).ToString(), mainMenu.middleAlignTextStyleSmall);
		color = GUI.color;
		color.a = 1f;
		GUI.color = color;
	}

	public virtual void powerMeterUpdate1()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// A press inside the scaled meter starts a drag; any release ends it.
			Rect rect = new Rect(powerMeter1Rect.x * (Screen.width / nativeWidth), powerMeter1Rect.y * (Screen.height / nativeHeight), powerMeter1Rect.width * (Screen.width / nativeWidth), powerMeter1Rect.height * (Screen.height / nativeHeight));
			if (rect.Contains(new Vector2(Input.mousePosition.x, Mathf.Abs(Input.mousePosition.y - (float)(mainMenu.SCREEN_HEIGHT * (Screen.height / nativeHeight))))))
				settingPowerNow = true;
		}
		if (Input.GetMouseButtonUp(0))
			settingPowerNow = false;
		if (settingPowerNow)
		{
			// Power is the pointer's top-down y measured from the meter top, divided by meter
			// height, clamped to 0.01..1; with the top at 60 and height 208 pixels, y = 164 gives
			// 0.5.
			strikePowerVal = Mathf.Clamp((Mathf.Abs(Input.mousePosition.y - (float)(mainMenu.SCREEN_HEIGHT * (Screen.height / nativeHeight))) - powerMeter1Rect.y * (Screen.height / nativeHeight)) / (powerMeter1Rect.height * (Screen.height / nativeHeight)), 0.01f, 1f);
			cueDistance = MIN_STRIKE_POWER + (MAX_STRIKE_POWER - MIN_STRIKE_POWER) * strikePowerVal;
		}
	}

	public virtual void powerMeterGui3()
	{
		// Fill shows the peak power, while the strike button image rides at the live slider value.
		GUI.DrawTexture(powerMeter3Rect, powerSliderBG);
		GUI.BeginGroup(new Rect(powerMeter3Rect.x, powerMeter3Rect.y, powerMeter3Rect.width, 20f + (powerMeter3Rect.height - 40f) * strikePowerVal));
		GUI.Label(new Rect(0f, 0f, powerMeter3Rect.width, powerMeter3Rect.height), string.Empty, powerSliderFillStyle);
		GUI.EndGroup();
		sliderThumbY = powerMeter3Rect.y + (powerMeter3Rect.height - (float)(30 * mul2)) * powerMeter3SliderVal;
		GUI.DrawTexture(new Rect(powerMeter3Rect.x - (float)(6 * mul2), sliderThumbY, (float)(49 * mul2), (float)(49 * mul2)), strikeBtnStyle.normal.background);
	}

	public virtual void powerMeterUpdate3()
	{
		// A swing begins only when pressed inside the start rect at the top of the meter.
		if (Input.GetMouseButtonDown(0))
		{
			Rect rect = new Rect(powerMeter3StartRect.x * (Screen.width / nativeWidth), powerMeter3StartRect.y * (Screen.height / nativeHeight), powerMeter3StartRect.width * (Screen.width / nativeWidth), powerMeter3StartRect.height * (Screen.height / nativeHeight));
			if (rect.Contains(new Vector2(Input.mousePosition.x, Mathf.Abs(Input.mousePosition.y - (float)(mainMenu.SCREEN_HEIGHT * (Screen.height / nativeHeight))))))
				settingPowerNow = true;
		}
		if (Input.GetMouseButtonUp(0))
		{
			settingPowerNow = false;
			// On release the shot fires only if the slider came back below half the peak: pull to
			// 0.8 and release at 0.3 fires at 0.8, release at 0.6 fires nothing; both cases reset.
			if (!(strikePowerVal <= 0) && !(powerMeter3SliderVal >= strikePowerVal / 2f))
				hitTheBall(strikePowerVal);
			powerMeter3SliderVal = 0;
			strikePowerVal = 0;
			cueDistance = 0;
		}
		if (settingPowerNow)
		{
			// Slider is the pointer y below the meter top plus 16 × mul2, over height minus 20 ×
			// mul2, clamped to 0..1.
			powerMeter3SliderVal = Mathf.Clamp((Mathf.Abs(Input.mousePosition.y - (float)(mainMenu.SCREEN_HEIGHT * (Screen.height / nativeHeight))) - (float)(powerMeter3Rect.y + 16 * mul2) * (Screen.height / nativeHeight)) / ((float)(powerMeter3Rect.height - 20 * mul2) * (Screen.height / nativeHeight)), 0f, 1f);
			// Power keeps the deepest pull of the stroke.
			if (!(powerMeter3SliderVal <= strikePowerVal))
				strikePowerVal = powerMeter3SliderVal;
			// Pushing the slider all the way back to 0 fires at the peak at once without waiting
			// for release.
			if (!(strikePowerVal <= 0) && powerMeter3SliderVal == 0)
			{
				settingPowerNow = false;
				hitTheBall(strikePowerVal);
				powerMeter3SliderVal = 0;
				strikePowerVal = 0;
			}
			cueDistance = powerMeter3SliderVal;
		}
	}

	public virtual void powerMeterGui4()
	{
		if (settingPowerNow)
		{
			GUI.Box(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 35 * mul), (float)(110 * mul), (float)(70 * mul), (float)(50 * mul)), string.Empty, roundRectBoxStyle);
			mainMenu.leftAlignBigText.alignment = TextAnchor.MiddleCenter;
			GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 35 * mul), (float)(110 * mul), (float)(70 * mul), (float)(50 * mul)), (int)(100f * strikePowerVal) + "%", mainMenu.leftAlignBigText);
			mainMenu.leftAlignBigText.alignment = TextAnchor.UpperLeft;
		}
	}

	public virtual void powerMeterUpdate4()
	{
		// A drag stroke must start on the cue collider itself, hit by a ray from the pointer
		// through the cueLayerMask.
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out lineHit, 100f, cueLayerMask) && lineHit.collider.name == "cue")
		{
			settingPowerNow = true;
			powerMeter4TapStartPos = Input.mousePosition;
			powerMeter4Done = false;
			// In top view the pull direction follows the cue's yaw quadrant; yaws exactly on 45,
			// 135, 225 or 315 keep the previous area.
			if (topCamera)
			{
				float cueAngle = cueParentObjTransform.rotation.eulerAngles.y;
				if (cueAngle < 315f && cueAngle > 225f)
					mouseClickArea = MOUSE_CLICK_AREA.TOP;
				else if (cueAngle < 225f && cueAngle > 135f)
					mouseClickArea = MOUSE_CLICK_AREA.LEFT;
				else if (cueAngle < 135f && cueAngle > 45f)
					mouseClickArea = MOUSE_CLICK_AREA.BOTTOM;
				else if (cueAngle < 45f || cueAngle > 315f)
					mouseClickArea = MOUSE_CLICK_AREA.RIGHT;
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			settingPowerNow = false;
			powerMeter4Done = true;
			// On release the shot fires only if the slider is below a third of the peak; power is
			// divided by 1 plus the forward-stroke time clamped to 0..1, so a 0.5 s stroke gives
			// peak / 1.5.
			if (!(strikePowerVal <= 0) && !(powerMeter4SliderVal >= strikePowerVal / 3f))
			{
				strikePowerVal /= 1f + Mathf.Clamp(Time.timeSinceLevelLoad - powerMeter4ShotStartTime, 0f, 1f) / 1f;
				hitTheBall(strikePowerVal);
			}
			powerMeter4ShotStartTime = 0;
			powerMeter4SliderVal = 0;
			strikePowerVal = 0;
			cueDistance = 0;
		}
		if (settingPowerNow)
		{
			// Full power takes 70 × mul pixels of pull; in perspective view pulling means dragging
			// downward.
			if (!topCamera)
				powerMeter4SliderVal = Mathf.Clamp((powerMeter4TapStartPos.y - Input.mousePosition.y) / (float)(70 * mul), 0f, 1f);
			else if (mouseClickArea == MOUSE_CLICK_AREA.TOP)
				powerMeter4SliderVal = Mathf.Clamp((Input.mousePosition.y - powerMeter4TapStartPos.y) / (float)(70 * mul), 0f, 1f);
			else if (mouseClickArea == MOUSE_CLICK_AREA.BOTTOM)
				powerMeter4SliderVal = Mathf.Clamp((powerMeter4TapStartPos.y - Input.mousePosition.y) / (float)(70 * mul), 0f, 1f);
			else if (mouseClickArea == MOUSE_CLICK_AREA.RIGHT)
				powerMeter4SliderVal = Mathf.Clamp((Input.mousePosition.x - powerMeter4TapStartPos.x) / (float)(70 * mul), 0f, 1f);
			else if (mouseClickArea == MOUSE_CLICK_AREA.LEFT)
				powerMeter4SliderVal = Mathf.Clamp((powerMeter4TapStartPos.x - Input.mousePosition.x) / (float)(70 * mul), 0f, 1f);
			if (!(powerMeter4SliderVal <= strikePowerVal))
				strikePowerVal = powerMeter4SliderVal;
			// The forward-stroke timer starts on the first frame the slider falls below its peak.
			if (!(powerMeter4SliderVal >= strikePowerVal) && powerMeter4ShotStartTime == 0)
				powerMeter4ShotStartTime = Time.timeSinceLevelLoad;
			// Returning the slider to 0 fires immediately with the same stroke-time reduction.
			if (!(strikePowerVal <= 0) && powerMeter4SliderVal == 0)
			{
				settingPowerNow = false;
				strikePowerVal /= 1f + Mathf.Clamp(Time.timeSinceLevelLoad - powerMeter4ShotStartTime, 0f, 1f) / 1f;
				hitTheBall(strikePowerVal);
				powerMeter4ShotStartTime = 0;
				powerMeter4SliderVal = 0;
				strikePowerVal = 0;
			}
			cueDistance = powerMeter4SliderVal;
		}
	}

	public virtual void setInitialStrikePower()
	{
		CONTROLS currentControl = mainMenu.controlMode[0];
		// Set-power mode restores the last shot's power; swing and drag start each stroke from 0.
		if (currentControl == CONTROLS.SET_POWER)
			strikePowerVal = powerMeter1LastPower;
		else if (currentControl == CONTROLS.SWING || currentControl == CONTROLS.DRAG)
			strikePowerVal = 0;
		cueDistance = strikePowerVal;
	}

	public virtual void hitTheBall(float shotPower)
	{
		// The first shot of a rack removes the placement line.
		if (strikeCount == 0)
			ballPlaceLineObj.SetActive(false);
		strikeCount++;
		canRePlaceCueBall = false;
		showTwoPlayerFinishGui = false;
		cueBallPosOnHit = thisTransform.position;
		// Launch speed is 105 × power along the aim, so power 0.5 gives 52.5.
		thisRigidbody.velocity = cueParentObjTransform.forward * 105f * shotPower;
		aimColRingPosOnHit = aimColRingObjTransform.position;
		// A sphere of radius 0.49 cast along the aim predicts the first ball hit; FixedUpdate uses
		// the stored angle, speed and ghost-ball distance to script the contact.
		if (Physics.SphereCast(thisTransform.position, 0.49f, cueParentObjTransform.forward, out lineHit, 100f, ballsLayerMask))
		{
			checkFixedUpdateBallTouch = true;
			velocityOnHit = thisRigidbody.velocity.magnitude;
			firstTargetBallToHit = lineHit.collider.gameObject;
			angleOnHit = Vector3.Angle(cueParentObjTransform.forward, -lineHit.normal);
			cueBallToAimColRingDistanceOnHit = Vector3.Distance(cueBallPosOnHit, aimColRingPosOnHit);
		}
		else
			checkFixedUpdateBallTouch = false;
		// Taken from the striker arrow that updateGuide placed before the shot.
		cueBallReboundVector = aimDirectionStrikerObjTransform.forward;
		playSoundFX(cueballHitSound, 1f);
		cueObject.renderer.enabled = false;
		guideShowHide(false);
		// Per-turn flags reset so the rest check in Update judges this shot afresh.
		ballIsStanding = false;
		ballPottedInThisTurn = false;
		foulInThisTurn = false;
		cueBallPotted = false;
		firstBallTouched = false;
		collidedWithSide = false;
		if (mainMenu.controlMode[0] == CONTROLS.SET_POWER)
			powerMeter1LastPower = shotPower;
	}

	public virtual void updateGuide()
	{
		// The line sits at the ball, lies flat through its 270° pitch, and turns with the cue's
		// yaw.
		Vector3 linePosition = ballLineObjTransform.position;
		linePosition.x = thisTransform.position.x;
		ballLineObjTransform.position = linePosition;
		linePosition = ballLineObjTransform.position;
		linePosition.z = thisTransform.position.z;
		ballLineObjTransform.position = linePosition;
		ballLineObjTransform.rotation = Quaternion.Euler(270f, cueObjectTransform.rotation.eulerAngles.y, 0f);
		// In Expert mode the line is stretched to the first table surface hit along the aim.
		if (mainMenu.guideMode == GUIDE_MODE.Expert && Physics.Raycast(thisTransform.position, cueParentObjTransform.forward, out lineHit, 100f, tableLayerMask))
		{
			Vector3 lineScale = ballLineObjTransform.localScale;
			lineScale.y = lineHit.distance;
			ballLineObjTransform.localScale = lineScale;
		}
		// The ghost ring goes where the cue ball's centre would be at contact, half a unit back
		// along the surface normal.
		if (Physics.SphereCast(thisTransform.position, 0.49f, cueParentObjTransform.forward, out lineHit, 100f, ballLineLayerMask))
		{
			rayReflectDir = Vector3.Reflect(cueParentObjTransform.forward, lineHit.normal).normalized;
			aimColRingObjTransform.position = lineHit.point + lineHit.normal * 0.5f;
			// For a ball hit the striker arrow starts along the line of centres and is turned up
			// to 90° to the side given by the sign of the cross product's y.
			if (lineHit.collider.tag == "ballTag")
			{
				aimDirectionStrikerObjTransform.position = lineHit.point + lineHit.normal * 0.5f;
				aimDirectionStrikerObjTransform.forward = -lineHit.normal;
				guideTempAngle = Vector3.Angle(cueParentObjTransform.forward, -lineHit.normal);
				if (!(Vector3.Cross(-lineHit.normal, thisTransform.position - (lineHit.point - lineHit.normal * 0.5f)).y <= 0))
				{
					Quaternion strikerRotation = aimDirectionStrikerObjTransform.rotation;
					Vector3 strikerAngles = strikerRotation.eulerAngles;
					// The turn grows linearly up to a 5° cut, so a 2.5° cut turns it 45°; any
					// larger cut turns it the full 90°.
					if (!(guideTempAngle > 5f))
						strikerAngles.y = aimDirectionStrikerObjTransform.rotation.eulerAngles.y - 90f * (guideTempAngle / 5f);
					else
						strikerAngles.y = aimDirectionStrikerObjTransform.rotation.eulerAngles.y - 90f;
					strikerRotation.eulerAngles = strikerAngles;
					aimDirectionStrikerObjTransform.rotation = strikerRotation;
				}
				else if (!(Vector3.Cross(-lineHit.normal, thisTransform.position - (lineHit.point - lineHit.normal * 0.5f)).y >= 0))
				{
					Quaternion strikerRotation = aimDirectionStrikerObjTransform.rotation;
					Vector3 strikerAngles = strikerRotation.eulerAngles;
					if (!(guideTempAngle > 5f))
						strikerAngles.y = aimDirectionStrikerObjTransform.rotation.eulerAngles.y + 90f * (guideTempAngle / 5f);
					else
						strikerAngles.y = aimDirectionStrikerObjTransform.rotation.eulerAngles.y + 90f;
					strikerRotation.eulerAngles = strikerAngles;
					aimDirectionStrikerObjTransform.rotation = strikerRotation;
				}
			}
			else
			{
				// For a rail hit the striker arrow shows the mirror reflection of the aim.
				aimDirectionStrikerObjTransform.position = lineHit.point + lineHit.normal * 0.5f;
				aimDirectionStrikerObjTransform.forward = rayReflectDir;
			}
			// The target arrow starts at the far side of the contact and points along the line of
			// centres; its forward is kept for FixedUpdate.
			aimDirectionTargetObjTransform.position = lineHit.point - lineHit.normal * 0.5f;
			aimDirectionTargetObjTransform.forward = -lineHit.normal;
			lastTargetVector = aimDirectionTargetObjTransform.forward;
			if (mainMenu.guideMode == GUIDE_MODE.Standard)
			{
				Vector3 lineScale = ballLineObjTransform.localScale;
				lineScale.y = lineHit.distance - 0.45f;
				ballLineObjTransform.localScale = lineScale;
			}
			// With the guide hidden, the target arrow's height is left as is.
			if (!guideVisible)
				return;
			if (lineHit.collider.tag == "ballTag")
			{
				// A ball hit puts the target arrow at table height 13.95; any other hit lifts it
				// to y 100.
				if (aimDirectionTargetObjTransform.position.y != 13.95f)
				{
					Vector3 targetPosition = aimDirectionTargetObjTransform.position;
					targetPosition.y = 13.95f;
					aimDirectionTargetObjTransform.position = targetPosition;
				}
			}
			else if (aimDirectionTargetObjTransform.position.y != 100f)
			{
				Vector3 targetPosition = aimDirectionTargetObjTransform.position;
				targetPosition.y = 100;
				aimDirectionTargetObjTransform.position = targetPosition;
			}
		}
	}

	public virtual void cameraSwitchToTop(bool val)
	{
		if (val)
		{
			// Top view is an orthographic camera at (3, 40, 0) looking straight down with 90° yaw;
			// turning it off only restores perspective, and Update moves the camera afterwards.
			Camera.main.orthographic = true;
			Camera.main.transform.position = new Vector3(3f, 40f, 0f);
			Camera.main.transform.rotation = Quaternion.identity;
			Quaternion rotation = Camera.main.transform.rotation;
			rotation.eulerAngles = new Vector3(90f, 90f, 0f);
			Camera.main.transform.rotation = rotation;
		}
		else
			Camera.main.orthographic = false;
	}

	public virtual void guideShowHide(bool val)
	{
		if (val)
		{
			showGuide();
			// guideVisible records the choice so pauseUnpauseGame can restore it.
			guideVisible = true;
		}
		else
		{
			hideGuide();
			guideVisible = false;
		}
	}

	public virtual void showGuide()
	{
		ballLineObj.renderer.enabled = true;
		// Expert mode shows only the straight line, without the ring and direction arrows.
		if (mainMenu.guideMode == GUIDE_MODE.Standard)
		{
			aimColRingObjRenderer.enabled = true;
			aimDirectionStrikerObjMesh.renderer.enabled = true;
			aimDirectionTargetObjMesh.renderer.enabled = true;
		}
		else
		{
			aimColRingObjRenderer.enabled = false;
			aimDirectionStrikerObjMesh.renderer.enabled = false;
			aimDirectionTargetObjMesh.renderer.enabled = false;
		}
	}

	public virtual void hideGuide()
	{
		ballLineObj.renderer.enabled = false;
		aimColRingObjRenderer.enabled = false;
		aimDirectionStrikerObjMesh.renderer.enabled = false;
		aimDirectionTargetObjMesh.renderer.enabled = false;
	}

	public virtual void setAllBallKinematic(bool val, int exception)
	{
		// Skips index exception and inactive balls; callers pass 99 to exclude none.
		for (i = 0; i < 15; i++)
			if (exception != i && ballsArray[i].activeSelf)
				ballsRigidbodyArray[i].isKinematic = val;
	}

	public virtual void changeTableTexture()
	{
		int selectedTable = mainMenu.selectedTable;
		// Table 0 replaces the texture only on retina displays; the others always do, on material
		// slot 1.
		if (selectedTable == 0)
		{
			if (mainMenu.retinaDisplay)
			{
				tableTexture = (Texture)Resources.Load(mainMenu.resourcePrefix + "tableTex/TopGreen");
				GameObject.Find("Table").renderer.materials[1].mainTexture = tableTexture;
			}
		}
		else if (selectedTable == 1)
		{
			tableTexture = (Texture)Resources.Load(mainMenu.resourcePrefix + "tableTex/TopBlue");
			GameObject.Find("Table").renderer.materials[1].mainTexture = tableTexture;
		}
		else if (selectedTable == 2)
		{
			tableTexture = (Texture)Resources.Load(mainMenu.resourcePrefix + "tableTex/TopRed");
			GameObject.Find("Table").renderer.materials[1].mainTexture = tableTexture;
		}
	}

	public virtual void matrixModeGui()
	{
		GUI.Label(new Rect((float)(10 * mul), (float)(7 * mul), (float)(150 * mul), (float)(20 * mul)), "Score", mainMenu.leftAlignText);
		GUI.Label(new Rect((float)(10 * mul), (float)(22 * mul), (float)(150 * mul), (float)(20 * mul)), score.ToString(), mainMenu.leftAlignBigText);
		GUI.DrawTexture(new Rect((float)(mainMenu.SCREEN_WIDTH - 381 * mul), (float)(12 * mul), (float)(283 * mul), (float)(16 * mul)), ballPlaceOne);
		if (pottedBalls > 0)
		{
			// One potted marker per ball, about 19 × mul apart, labelled with the ball number in
			// potting order.
			for (i = 0; i < pottedBalls; i++)
			{
				GUI.DrawTexture(new Rect((float)(mainMenu.SCREEN_WIDTH - 381 * mul) + (float)i * 19.1f * (float)mul, (float)(12 * mul), (float)(16 * mul), (float)(16 * mul)), ballPlaceOnePot);
				GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH - 381 * mul + i * 19 * mul), (float)(12 * mul), (float)(16 * mul), (float)(16 * mul)), singlePlayerBallsPottedArray[i].ToString(), mainMenu.middleAlignTextStyleSmall);
			}
		}
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH - 115 * mul), (float)(7 * mul), (float)(100 * mul), (float)(20 * mul)), "Life", mainMenu.rightAlignText);
		mainMenu.leftAlignBigText.alignment = TextAnchor.UpperRight;
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH - 115 * mul), (float)(22 * mul), (float)(100 * mul), (float)(20 * mul)), livesLeft.ToString(), mainMenu.leftAlignBigText);
		mainMenu.leftAlignBigText.alignment = TextAnchor.UpperLeft;
	}

	public virtual void singlePlayerTimeTrialGui()
	{
		GUI.Label(new Rect((float)(10 * mul), (float)(7 * mul), (float)(150 * mul), (float)(20 * mul)), "Score", mainMenu.leftAlignText);
		GUI.Label(new Rect((float)(10 * mul), (float)(22 * mul), (float)(150 * mul), (float)(20 * mul)), score.ToString(), mainMenu.leftAlignBigText);
		GUI.DrawTexture(new Rect((float)(mainMenu.SCREEN_WIDTH - 370 * mul), (float)(11 * mul), (float)(171 * mul), (float)(26 * mul)), btbPlace);
		if (backToBackPots > 0)
		{
			// At most six streak icons; entries hold ball numbers 1..15, hence the -1 index into
			// the textures.
			for (i = 0; i < Math.Min(backToBackPots, btbBallsPottedArray.Length); i++)
				GUI.DrawTexture(new Rect((float)(mainMenu.SCREEN_WIDTH - 368 * mul + i * 29 * mul), (float)(13 * mul), (float)(22 * mul), (float)(22 * mul)), btbBallsTex[btbBallsPottedArray[i] - 1]);
		}
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH - 140 * mul), (float)(7 * mul), (float)(150 * mul), (float)(20 * mul)), "Multiplier ", mainMenu.leftAlignText);
		// Multiplier truncated to one decimal: 1.37 shows as 1.3x.
		float multiplierTenths = (int)(timeTrialScoreMultiplier * 10f);
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH - 140 * mul), (float)(22 * mul), (float)(150 * mul), (float)(20 * mul)), multiplierTenths / 10f + "x", mainMenu.leftAlignBigText);
		// Time left is the adjustable total minus time since level load, so each +10 or -10 shifts
		// the clock directly.
		int timeLeft = (int)(timeTrialTime - Time.timeSinceLevelLoad);
		string timeText = null;
		if (timeLeft > 0)
			timeText = convertTime(timeLeft);
		else
		{
			// Running out ends the game here, inside the GUI pass, and reports the score.
			timeText = "00:00";
			gameOver = true;
			submitHighscore();
			saveTotalGamesPlayed();
		}
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH - 60 * mul), (float)(7 * mul), (float)(150 * mul), (float)(20 * mul)), "Time ", mainMenu.leftAlignText);
		// Below 10 seconds the time shows red; the shared style's colour is reset to white after.
		if (timeLeft < 10)
			mainMenu.leftAlignBigText.normal.textColor = new Color(1f, 0.1f, 0f, 1f);
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH - 60 * mul), (float)(22 * mul), (float)(150 * mul), (float)(20 * mul)), timeText, mainMenu.leftAlignBigText);
		mainMenu.leftAlignBigText.normal.textColor = new Color(1f, 1f, 1f, 1f);
	}

	public virtual void twoPlayerGui()
	{
		Color color = GUI.color;
		// The active player's side is drawn at full alpha and the other at 0.4.
		color.a = (!player1Turn) ? 0.4f : 1f;
		GUI.color = color;
		GUI.Label(new Rect((float)(10 * mul), (float)(7 * mul), (float)(150 * mul), (float)(20 * mul)), mainMenu.player1String, mainMenu.leftAlignText);
		GUI.Label(new Rect((float)(100 * mul), (float)(7 * mul), (float)(150 * mul), (float)(20 * mul)), "Score", mainMenu.leftAlignText);
		GUI.Label(new Rect((float)(160 * mul), (float)(7 * mul), (float)(150 * mul), (float)(20 * mul)), "Life", mainMenu.leftAlignText);
		GUI.Label(new Rect((float)(100 * mul), (float)(22 * mul), (float)(150 * mul), (float)(20 * mul)), player1score.ToString(), mainMenu.leftAlignBigText);
		GUI.Label(new Rect((float)(160 * mul), (float)(22 * mul), (float)(150 * mul), (float)(20 * mul)), player1livesLeft.ToString(), mainMenu.leftAlignBigText);
		color = GUI.color;
		color.a = (!player1Turn) ? 1f : 0.4f;
		GUI.color = color;
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH - 160 * mul), (float)(7 * mul), (float)(150 * mul), (float)(20 * mul)), mainMenu.player2String, mainMenu.rightAlignText);
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH - 250 * mul), (float)(7 * mul), (float)(150 * mul), (float)(20 * mul)), "Score", mainMenu.rightAlignText);
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH - 310 * mul), (float)(7 * mul), (float)(150 * mul), (float)(20 * mul)), "Life", mainMenu.rightAlignText);
		mainMenu.leftAlignBigText.alignment = TextAnchor.UpperRight;
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH - 250 * mul), (float)(22 * mul), (float)(150 * mul), (float)(20 * mul)), player2score.ToString(), mainMenu.leftAlignBigText);
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH - 310 * mul), (float)(22 * mul), (float)(150 * mul), (float)(20 * mul)), player2livesLeft.ToString(), mainMenu.leftAlignBigText);
		mainMenu.leftAlignBigText.alignment = TextAnchor.UpperLeft;
		color = GUI.color;
		color.a = 1f;
		GUI.color = color;
		// Shows player 1 wins, draws in brackets, then player 2 wins.
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 50 * mul), (float)(17 * mul), (float)(100 * mul), (float)(20 * mul)), player1wins + " [" + twoPlayerDrawCount + "] " + player2wins, mainMenu.middleAlignTextStyle);
		// Marker moves 1/14 of the remaining gap per GUI call.
		cueBallTwoPlayerPos += (cueBallTwoPlayerPosNext - cueBallTwoPlayerPos) / 14f;
		GUI.DrawTexture(new Rect(cueBallTwoPlayerPos, (float)(25 * mul), (float)(18 * mul), (float)(18 * mul)), cueBallTwoPlayerTex);
		if (showTwoPlayerFinishGui)
		{
			GUI.Box(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 125 * mul), (float)(100 * mul), (float)(250 * mul), (float)(50 * mul)), string.Empty, roundRectBoxStyle);
			GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 125 * mul), (float)(100 * mul), (float)(250 * mul), (float)(50 * mul)), twoPlayerGameOverText, mainMenu.middleAlignTextStyle);
		}
	}

	public virtual void pauseGui()
	{
		// Resume slides the buttons down; once they pass SCREEN_HEIGHT + 50 the game unpauses.
		if (pauseMenuGoing)
		{
			pausedTextYpos += (-60f - pausedTextYpos) / 15f;
			pauseMenuBtnAnimPos += ((float)mainMenu.SCREEN_HEIGHT + 60f - pauseMenuBtnAnimPos) / 12f;
			if (!(pauseMenuBtnAnimPos <= (float)mainMenu.SCREEN_HEIGHT + 50f))
			{
				pauseUnpauseGame();
				pauseMenuGoing = false;
			}
		}
		else
		{
			// Entering, the title eases to 20 and the buttons to 80; both are later multiplied by
			// mul.
			pausedTextYpos += (20f - pausedTextYpos) / 15f;
			pauseMenuBtnAnimPos += (80f - pauseMenuBtnAnimPos) / 8f;
		}
		mainMenu.leftAlignBigText.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 100 * mul), pausedTextYpos * (float)mul, (float)(200 * mul), (float)(40 * mul)), "Game Paused", mainMenu.leftAlignBigText);
		mainMenu.leftAlignBigText.alignment = TextAnchor.UpperLeft;
		if (showQuitMessage)
			GUI.Window(0, new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 200 * mul), (float)(mainMenu.SCREEN_HEIGHT / 2 - 75 * mul), (float)(400 * mul), (float)(150 * mul)), MakeQuitWindow, string.Empty, mainMenu.windowStyle);
		else
		{
			if (GUI.Button(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 125 * mul), pauseMenuBtnAnimPos * (float)mul, (float)(250 * mul), (float)(50 * mul)), "Resume Game", mainMenu.buttonStyle))
				pauseMenuGoing = true;
			int buttonOffset = 0;
			// Two-player mode shifts Settings and Quit up by 50.
			if (mainMenu.gameMode == GAME_MODE.TWO_PLAYER_15_BALL)
				buttonOffset = 50;
			if (GUI.Button(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 125 * mul), (float)((pauseMenuBtnAnimPos + 100f - (float)buttonOffset) * mul), (float)(250 * mul), (float)(50 * mul)), "Settings", mainMenu.buttonStyle))
				showSettingsGui = true;
			if (GUI.Button(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 125 * mul), (float)((pauseMenuBtnAnimPos + 150f - (float)buttonOffset) * mul), (float)(250 * mul), (float)(50 * mul)), "Quit to Main Menu", mainMenu.buttonStyle))
				showQuitMessage = true;
		}
	}

	public virtual void settingsGui()
	{
		mainMenu.leftAlignBigText.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 100 * mul), 0f, (float)(200 * mul), (float)(30 * mul)), "Settings", mainMenu.leftAlignBigText);
		mainMenu.leftAlignBigText.alignment = TextAnchor.UpperLeft;
		GUI.BeginGroup(new Rect(0f, (float)((mainMenu.SCREEN_HEIGHT - 200 * mul >> 1) - 30 * mul), (float)mainMenu.SCREEN_WIDTH, (float)(230 * mul)));
		int controlIndex;
		Color color = GUI.color;
		color.a = 0.5f;
		GUI.color = color;
		GUI.DrawTexture(new Rect(0f, (float)(2 * mul), (float)mainMenu.SCREEN_WIDTH, (float)(226 * mul)), mainMenu.blackFill);
		color = GUI.color;
		color.a = 1f;
		GUI.color = color;
		GUI.DrawTexture(new Rect(0f, 0f, (float)mainMenu.SCREEN_WIDTH, (float)(2 * mul)), mainMenu.scrollbarBack);
		GUI.DrawTexture(new Rect(0f, (float)(228 * mul), (float)mainMenu.SCREEN_WIDTH, (float)(2 * mul)), mainMenu.scrollbarBack);
		GUI.BeginGroup(new Rect((float)(mainMenu.SCREEN_WIDTH - 480 * mul >> 1), 0f, (float)(480 * mul), (float)mainMenu.SCREEN_HEIGHT));
		GUI.Label(new Rect((float)(26 * mul), (float)(15 * mul), (float)(100 * mul), (float)(20 * mul)), "Select Control:", mainMenu.leftAlignText);
		if (GUI.Button(new Rect((float)(25 * mul), (float)(40 * mul), (float)(110 * mul), (float)(130 * mul)), string.Empty, mainMenu.tableSelectBtnStyle))
		{
			// Cycles the control through values 0, 1 and 2 and stores it; switchControls applies
			// it on resume.
			controlIndex = (int)mainMenu.controlMode[0];
			controlIndex++;
			if (controlIndex > 2)
				controlIndex = 0;
			mainMenu.controlMode[0] = (CONTROLS)controlIndex;
			PlayerPrefs.SetInt("controlMode0", (int)mainMenu.controlMode[0]);
		}
		GUI.DrawTexture(new Rect((float)(30 * mul), (float)(45 * mul), (float)(100 * mul), (float)(100 * mul)), mainMenu.controlsTexArray[(int)mainMenu.controlMode[0]]);
		mainMenu.leftAlignText.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect((float)(29 * mul), (float)(146 * mul), (float)(100 * mul), (float)(20 * mul)), mainMenu.controlNames[(int)mainMenu.controlMode[0]], mainMenu.leftAlignText);
		mainMenu.leftAlignText.alignment = TextAnchor.UpperLeft;
		if (GUI.Button(new Rect((float)(18 * mul), (float)(175 * mul), (float)(124 * mul), (float)(45 * mul)), mainMenu.handMode[0] + " Handed", mainMenu.buttonStyle))
		{
			if (mainMenu.handMode[0] == HAND_MODE.Right)
				mainMenu.handMode[0] = HAND_MODE.Left;
			else
				mainMenu.handMode[0] = HAND_MODE.Right;
			PlayerPrefs.SetInt("handMode0", (int)mainMenu.handMode[0]);
		}
		if (GUI.Button(new Rect((float)(272 * mul), (float)(33 * mul), (float)(190 * mul), (float)(45 * mul)), "Sound FX:  " + ((!mainMenu.soundEnabled) ? "OFF" : "ON"), mainMenu.buttonStyle))
		{
			if (mainMenu.soundEnabled)
				mainMenu.soundEnabled = false;
			else
				mainMenu.soundEnabled = true;
			PlayerPrefs.SetInt("soundEnabled", (!mainMenu.soundEnabled) ? 0 : 1);
		}
		if (GUI.Button(new Rect((float)(272 * mul), (float)(78 * mul), (float)(190 * mul), (float)(45 * mul)), "Camera Mode:  " + mainMenu.cameraModeText[mainMenu.cameraMode], mainMenu.buttonStyle))
		{
			if (mainMenu.cameraMode == 0)
				mainMenu.cameraMode = 1;
			else
				mainMenu.cameraMode = 0;
			PlayerPrefs.SetInt("cameraMode", mainMenu.cameraMode);
		}
		if (GUI.Button(new Rect((float)(272 * mul), (float)(123 * mul), (float)(190 * mul), (float)(45 * mul)), "Guide Mode:  " + mainMenu.guideMode, mainMenu.buttonStyle))
		{
			if (mainMenu.guideMode == GUIDE_MODE.Standard)
				mainMenu.guideMode = GUIDE_MODE.Expert;
			else
				mainMenu.guideMode = GUIDE_MODE.Standard;
			PlayerPrefs.SetInt("guideMode", (int)mainMenu.guideMode);
		}
		GUI.EndGroup();
		GUI.EndGroup();
		if (GUI.Button(new Rect((float)(14 * mul), (float)(265 * mul), (float)(90 * mul), (float)(45 * mul)), "Back", mainMenu.buttonStyle))
			showSettingsGui = false;
	}

	public virtual void gameOverGui()
	{
		Color color = GUI.color;
		color.a = 0.7f;
		GUI.color = color;
		GUI.DrawTexture(new Rect(0f, 0f, (float)mainMenu.SCREEN_WIDTH, (float)mainMenu.SCREEN_HEIGHT), mainMenu.blackFill);
		color = GUI.color;
		color.a = 1f;
		GUI.color = color;
		// Centred horizontally with a shift instead of division by 2.
		GUI.DrawTexture(new Rect((float)(mainMenu.SCREEN_WIDTH - gameOverText.width >> 1), (float)(40 * mul), (float)gameOverText.width, (float)gameOverText.height), gameOverText);
		if (GUI.Button(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 125 * mul), (float)(100 * mul), (float)(250 * mul), (float)(50 * mul)), "Play Again", mainMenu.buttonStyle))
		{
			// isLoading makes the next GUI pass show only the loading background while the scene
			// loads.
			isLoading = true;
			Application.LoadLevel("Level1");
		}
		if (GUI.Button(new Rect((float)(mainMenu.SCREEN_WIDTH / 2 - 125 * mul), (float)(220 * mul), (float)(250 * mul), (float)(50 * mul)), "Quit to Main Menu", mainMenu.buttonStyle))
		{
			isLoading = true;
			Application.LoadLevel("mainMenu");
		}
	}

	public virtual void MakeQuitWindow(int id)
	{
		GUI.Label(new Rect((float)(50 * mul), (float)(30 * mul), (float)(300 * mul), (float)(30 * mul)), "Are you sure you want to Leave the Game?", mainMenu.middleAlignTextStyle);
		// Confirming records the game and play time before leaving.
		if (GUI.Button(new Rect((float)(200 * mul), (float)(80 * mul), (float)(160 * mul), (float)(45 * mul)), "Yes", mainMenu.buttonStyle))
		{
			isLoading = true;
			saveTotalGamesPlayed();
			Application.LoadLevel("mainMenu");
		}
		if (GUI.Button(new Rect((float)(40 * mul), (float)(80 * mul), (float)(160 * mul), (float)(45 * mul)), "No", mainMenu.buttonStyle))
			showQuitMessage = false;
	}

	public virtual void switchControls()
	{
		setInitialStrikePower();
		// Right-handed play puts the meters on the right edge and the side buttons at x 0;
		// left-handed mirrors them and moves the confirm button to x 0.
		if (mainMenu.handMode[(int)currentTurn] == HAND_MODE.Right)
		{
			powerMeter1Rect.x = (float)(mainMenu.SCREEN_WIDTH - 43 * mul);
			meter1strikeBtnRect.x = (float)(mainMenu.SCREEN_WIDTH - 50 * mul);
			powerMeter3Rect.x = (float)(mainMenu.SCREEN_WIDTH - 43 * mul);
			powerMeter3StartRect.x = (float)(mainMenu.SCREEN_WIDTH - 50 * mul);
			leftSideBtnsX = 0;
			okBtnX = mainMenu.SCREEN_WIDTH - 50 * mul;
		}
		else
		{
			powerMeter1Rect.x = (float)(6 * mainMenu.mul);
			meter1strikeBtnRect.x = 0f;
			powerMeter3Rect.x = (float)(6 * mul);
			powerMeter3StartRect.x = 0f;
			leftSideBtnsX = mainMenu.SCREEN_WIDTH - 50 * mul;
			okBtnX = 0;
		}
		// The ball-numbers button sits at the top of the side column, 270 × mul above the bottom.
		showBallNumBtnRect = new Rect((float)leftSideBtnsX, (float)(mainMenu.SCREEN_HEIGHT - 270 * mainMenu.mul), (float)(50 * mainMenu.mul), (float)(50 * mainMenu.mul));
	}

	public virtual void alertMessageFunction(string msg)
	{
		alertMessageFunction(msg, 3f);
	}

	public virtual void alertMessageFunction(string msg, float timeout)
	{
		// A pending hide is cancelled so every new message gets its full timeout.
		CancelInvoke("hideAlert");
		showAlert = true;
		alertText = msg;
		alertsPosTargetY = alertsPosInY;
		Invoke("hideAlert", timeout);
	}

	public virtual void hideAlert()
	{
		alertsPosTargetY = alertsPosOutY;
	}

	public virtual void pauseGameFunction()
	{
		// Pressing pause with the quit dialog open closes the dialog instead.
		if (showQuitMessage)
			showQuitMessage = false;
		else
		{
			showAlert = false;
			// The menu starts off screen so pauseGui can animate it in.
			pauseMenuBtnAnimPos = (float)mainMenu.SCREEN_HEIGHT + 60f;
			pausedTextYpos = -60f;
			pauseUnpauseGame();
		}
	}

	public virtual void pauseUnpauseGame()
	{
		gamePaused = !gamePaused;
		// Time.timeScale 0 stops physics while paused; resume re-applies settings that may have
		// changed.
		if (gamePaused)
			Time.timeScale = 0f;
		else
		{
			Time.timeScale = 1f;
			switchControls();
			guideShowHide(guideVisible);
		}
	}

	public virtual string convertTime(int curTime)
	{
		int totalSeconds = curTime;
		int minutes = totalSeconds / 60;
		int seconds = totalSeconds % 60;
		// Pads minutes and seconds to two digits: 125 gives "02:05".
		return ((minutes >= 10) ? string.Empty : "0") + minutes + ":" + ((seconds >= 10) ? string.Empty : "0") + seconds;
	}

	public virtual void submitHighscore()
	{
		GAME_MODE gameMode = mainMenu.gameMode;
		// Only matrix and time trial scores are reported; the callback result is ignored.
		if (gameMode == GAME_MODE.MATRIX_MODE)
			Social.ReportScore(score, "3dpg_matrix_mode", delegate(bool result)
			{
			});
		else if (gameMode == GAME_MODE.TIME_TRIAL)
			Social.ReportScore(score, "3dpg_time_trial", delegate(bool result)
			{
			});
	}

	public virtual void saveTotalGamesPlayed()
	{
		mainMenu.totalGamesPlayed++;
		PlayerPrefs.SetInt("totalGamesPlayed", mainMenu.totalGamesPlayed);
		saveTotalTimePlayed();
	}

	public virtual void saveTotalTimePlayed()
	{
		// Adds only the whole seconds since the last save: saved at 100, now 250.7 adds 150 and
		// records 250.
		mainMenu.totalTimePlayed = (int)(mainMenu.totalTimePlayed + (Mathf.Floor(Time.timeSinceLevelLoad) - totalTimeSavedInCurrentSession));
		totalTimeSavedInCurrentSession = (int)Mathf.Floor(Time.timeSinceLevelLoad);
		PlayerPrefs.SetInt("totalTimePlayed", mainMenu.totalTimePlayed);
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (gameOver)
			return;
		if (collision.collider.tag == "colSideTag" || collision.collider.tag == "colHoleTag")
		{
			// Before any contact is handled, a rail or hole hit moves the ball to the ghost ring
			// spot and sends it along the rebound vector at its current speed.
			if (!collidedWithSide)
			{
				thisTransform.position = aimColRingPosOnHit;
				thisRigidbody.velocity = cueBallReboundVector * thisRigidbody.velocity.magnitude;
				collidedWithSide = true;
			}
			// Rail sound plays only for hits within 80° of the contact normal, with volume speed /
			// 45 clamped to 0.06..1.
			if (mainMenu.soundEnabled && !railHitAudioComponent.isPlaying && !(Vector3.Angle(thisRigidbody.velocity, collision.contacts[0].normal) >= 80))
			{
				railHitAudioTransform.position = thisTransform.position;
				railHitAudioComponent.volume = Mathf.Clamp(thisRigidbody.velocity.magnitude / 45f, 0.06f, 1f);
				railHitAudioComponent.PlayOneShot(railHitSound);
			}
		}
		if (collision.collider.tag == "ballTag")
		{
			// When no scripted contact was pending and a rail was hit first, the first ball
			// collision still counts as the first touch.
			if (!firstBallTouched && !ballInHand && !checkFixedUpdateBallTouch && collidedWithSide && !ballIsStanding)
				firstBallTouched = true;
			if (!(thisRigidbody.velocity.magnitude <= 0.05f) && !audioComponent.isPlaying)
				playSoundFX(ballHitSound[UnityEngine.Random.Range(0, 2)], Mathf.Clamp(thisRigidbody.velocity.magnitude / 50f, 0.06f, 1f));
		}
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (gameOver)
			return;
		if (collision.collider.name == "holesTrigger")
		{
			// A pocketed cue ball sets a flag that the rest check in Update turns into
			// ball-in-hand.
			cueBallPotted = true;
			GAME_MODE gameMode = mainMenu.gameMode;
			if (gameMode == GAME_MODE.MATRIX_MODE)
			{
				livesLeft = livesLeft - 1;
				alertMessageFunction("FOUL\n1 Life Lost");
				if (livesLeft < 1)
				{
					gameOver = true;
					submitHighscore();
					saveTotalGamesPlayed();
				}
			}
			else if (gameMode == GAME_MODE.TWO_PLAYER_15_BALL)
			{
				// Two-player foul costs the shooter a life and passes the turn at once, which is
				// why Update skips the turn switch after a foul.
				foulInThisTurn = true;
				if (player1Turn)
				{
					player1livesLeft--;
					alertMessageFunction("FOUL\n" + mainMenu.player1String + " Lost 1 Life");
				}
				else
				{
					player2livesLeft--;
					alertMessageFunction("FOUL\n" + mainMenu.player2String + " Lost 1 Life");
				}
				if (player1livesLeft < 1 || player2livesLeft < 1)
					StartCoroutine_Auto(finishTwoPlayerGame());
				else
				{
					player1Turn = !player1Turn;
					if (player1Turn)
						cueBallTwoPlayerPosNext = (float)(10 * mainMenu.mul);
					else
						cueBallTwoPlayerPosNext = (float)(mainMenu.SCREEN_WIDTH - 28 * mainMenu.mul);
				}
			}
			else if (gameMode == GAME_MODE.TIME_TRIAL)
			{
				// Time trial foul costs 10 seconds, the streak, and 0.5 of the multiplier, floored
				// at 1.
				timeTrialTime -= 10;
				backToBackPots = 0;
				alertMessageFunction("FOUL\nCue Ball Pocketed");
				timeTrialScoreMultiplier -= 0.5f;
				if (!(timeTrialScoreMultiplier >= 1f))
					timeTrialScoreMultiplier = 1f;
			}
			playSoundFX(ballPocketSound, 1f);
		}
	}

	public virtual void holesTriggerOnEnter(int ballName)
	{
		if (gameOver)
			return;
		// ballName is the ball number, so index ballName - 1.
		ballsArray[ballName - 1].SetActive(false);
		pottedBalls++;
		mainMenu.totalBallsPocketed++;
		PlayerPrefs.SetInt("totalBallsPocketed", mainMenu.totalBallsPocketed);
		GAME_MODE gameMode = mainMenu.gameMode;
		if (gameMode == GAME_MODE.TIME_TRIAL)
		{
			// Each pot scores 250 × multiplier, truncated; at 1.5 that adds 375.
			score = (int)(score + 250 * timeTrialScoreMultiplier);
			timeTrialTime += 10;
			backToBackPots++;
			// Streaks past six keep overwriting the last slot.
			btbBallsPottedArray[Math.Min(backToBackPots, btbBallsPottedArray.Length) - 1] = ballName;
		}
		else if (gameMode == GAME_MODE.MATRIX_MODE)
		{
			// First pot adds its number; a higher number multiplies by the difference and a lower
			// one divides, using integer division. Potting 3, then 7, then 5 gives 3, 12, then 2;
			// an equal number leaves the score unchanged.
			if (score == 0 || pottedBalls == 1)
				score += ballName;
			else if (ballName > singlePlayerBallsPottedArray[pottedBalls - 2])
				score *= ballName - singlePlayerBallsPottedArray[pottedBalls - 2];
			else if (ballName < singlePlayerBallsPottedArray[pottedBalls - 2])
				score /= ballName;
			singlePlayerBallsPottedArray[pottedBalls - 1] = ballName;
		}
		else if (gameMode == GAME_MODE.TWO_PLAYER_15_BALL)
		{
			if (player1Turn)
				player1score += ballName;
			else
				player2score += ballName;
			// The rack ends once either two-player score passes 60.
			if (player2score > 60 || player1score > 60)
				StartCoroutine_Auto(finishTwoPlayerGame());
		}
		ballPottedInThisTurn = true;
		playSoundFX(ballPocketSound, 1f);
		// After all 15 are potted, single-player modes re-rack and two-player ends the rack.
		if (pottedBalls == 15)
		{
			pottedBalls = 0;
			GAME_MODE currentGameMode = mainMenu.gameMode;
			if (currentGameMode == GAME_MODE.MATRIX_MODE)
				replaceAllBalls();
			else if (currentGameMode == GAME_MODE.TWO_PLAYER_15_BALL)
				StartCoroutine_Auto(finishTwoPlayerGame());
			else if (currentGameMode == GAME_MODE.TIME_TRIAL)
				replaceAllBalls();
		}
	}

	public static void playSoundFX(AudioClip sClip, float vol)
	{
		if (mainMenu.soundEnabled)
		{
			// Uses the shared source set in Start; nothing plays when sound is off.
			audioComponent.volume = vol;
			audioComponent.PlayOneShot(sClip);
		}
	}

	public virtual void replaceAllBalls()
	{
		guideShowHide(true);
		thisRigidbody.velocity = Vector3.zero;
		// The cue ball returns to the break spot and strikeCount 0 restores the placement limit;
		// each re-rack also counts as a game played.
		thisTransform.position = new Vector3(0f, 13.93f, (float)(-12));
		cueParentObjTransform.position = thisTransform.position;
		cueBallPosOnHit = thisTransform.position;
		for (i = 0; i < 15; i++)
		{
			if (!ballsArray[i].activeSelf)
				ballsArray[i].SetActive(true);
			ballsArray[i].rigidbody.velocity = Vector3.zero;
			ballsArray[i].transform.position = ballPositions[i];
		}
		cueX = 0f;
		strikeCount = 0;
		ballPlaceLineObj.SetActive(true);
		canRePlaceCueBall = true;
		saveTotalGamesPlayed();
	}

	public virtual IEnumerator finishTwoPlayerGame()
	{
		cueBallTwoPlayerPosNext = (float)(10 * mainMenu.mul);
		if (player1score > player2score)
		{
			player1wins++;
			// The winner gets 2 lives and the next break; a draw gives each player 1, and any
			// player left with none is reset to 3.
			player1livesLeft += 2;
			player1Turn = true;
			twoPlayerGameOverText = mainMenu.player1String + " is the Winner";
		}
		else if (player1score < player2score)
		{
			player2wins++;
			player2livesLeft += 2;
			player1Turn = false;
			twoPlayerGameOverText = mainMenu.player2String + " is the Winner";
			cueBallTwoPlayerPosNext = (float)(mainMenu.SCREEN_WIDTH - 28 * mainMenu.mul);
		}
		else
		{
			twoPlayerDrawCount++;
			player1livesLeft++;
			player2livesLeft++;
			player1Turn = true;
			twoPlayerGameOverText = "The match is Draw";
		}
		if (player1livesLeft < 1)
			player1livesLeft = 3;
		if (player2livesLeft < 1)
			player2livesLeft = 3;
		player1score = 0;
		player2score = 0;
		foulInThisTurn = false;
		pottedBalls = 0;
		replaceAllBalls();
		showTwoPlayerFinishGui = true;
		// The result banner stays for 10 seconds of scaled time.
		yield return new WaitForSeconds(10f);
		showTwoPlayerFinishGui = false;
	}

	public virtual void OnApplicationPause(bool paused)
	{
		// Returning from the background opens the pause menu unless already paused or over.
		if (!paused && !gamePaused && !gameOver)
			pauseGameFunction();
	}

	public virtual void OnDisable()
	{
		ballsArray = null;
		tableTexture = null;
	}
}
