/*
 * Runs the end-of-level results screen: the verdict text, three stars, the pack score with its
 * progress bar, a leaderboard and the menu and next buttons. Start builds every element once and
 * hides it all. RefreshScreen then loads the level's indices, rating and scores, and
 * ScreenIntroRoutine plays one of two Animation clips. While a clip plays, AnimationRoutine copies
 * the public animated fields into the sprites on each frame, and AddStar counts the pack score up
 * as stars arrive. A button pressed during the clip only speeds the clip up and is remembered, so
 * its action runs when the clip ends. Leaderboard rows come back asynchronously from GameCommunity
 * and go into a UIToolkit scroll view or, on iPhone, into LeaderboardTableView.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Start and the handlers fetch AppViewController, UserDataController, InGameViewController and
/// Animation with GetComponent, so all four must sit on the same GameObject as this component.
/// </summary>
public class SuccessViewController : MonoBehaviour {

	/// <summary>
	/// Used for the fades and the verdict tween. StartStarAddAnimation uses a third of it (0.2 s)
	/// for each pack score count-up, and AnimateProgressBars uses 2.5 times it (1.5 s).
	/// </summary>
	protected const float tweenDuration = .6f;
	protected const float levelStatusDuration = 2.0f;
	protected const float levelSummaryDuration = 0.6f;
	protected const float NUMBER_COUNT_TIMER = 0.1f;
	protected const int MAX_LEADERBOARD_ENTRY = 25;

	protected AppViewController appViewController;
	protected LevelManager levelManager;
	protected UserDataController userDataController;
	protected InGameViewController inGameViewController;
	protected string analyticsKey;

	protected UIToolkit uiToolkit;

	/// <summary>
	/// Full-screen layer. Update, OnComplete and DidPressRestartLevelButton use its hidden flag to
	/// tell whether the results screen is up.
	/// </summary>
	protected UIGradientLayer background;
	protected UIGradientLayer levelPanel;

	//SUCCESS
	protected UITextInstance levelStatusPrompt;
	/// <summary>
	/// Empty star outlines. The matching starFillSprites sit at the same positions on top of them,
	/// and RefreshStar drives both arrays by index 0 to 2.
	/// </summary>
	protected UISprite[] starSprites = new UISprite[3];
	protected UISprite[] starFillSprites = new UISprite[3];
	/// <summary>
	/// Invisible full-screen button with a fully transparent colour. It catches a tap anywhere
	/// during the intro and runs the clip at 10x. It stays disabled outside ScreenIntroRoutine and
	/// AnimationRoutine.
	/// </summary>
	protected UIButton _skipIntroButton;

	//LEVEL
	protected UITextInstance packNameText;
	protected UITextInstance levelNameText;

	//PACK
	protected UITextInstance currentPackScoreText;
	protected UISprite currentPackScoreStar;
	protected ProgressBar packProgressBar;
	

	protected UIGradientLayer[] dividers;	//general dividers

	protected GuiButton menuButton;
	protected GuiButton nextLevelButton;

	protected UITextInstance loadingText;
	protected UITextInstance leaderboardErrorText;
	protected GuiButton leaderboardButton;
	protected GuiButton gPlusButton;

	/// <summary>
	/// Button whose press arrived while a clip was playing. While this is non-null,
	/// OnTouchUpInsideButton ignores every other button. AnimationRoutine replays the press once
	/// the clip ends, unless the button is _skipIntroButton.
	/// </summary>
	protected UIButton _fastForwardButton;

	[HideInInspector]
	protected bool isPerfect;

	protected LevelRating levelRating;
	protected int tapsCount;
	protected int packIdx;
	protected int levelIdx;
	protected int maxTaps;
	protected int currentLevelRatingStage; // will show [0, 1], 2, 3, 4 => 0, 1, 2, 3 stars
	protected int targetLevelRatingStage;

	protected float progressSegment;

	/// <summary>
	/// New rating score minus the best earlier rating score; for example 3 - 1 = 2. AddStar adds
	/// pack points only when this is 1, 2 or 3, so zero or a negative value gives no count-up.
	/// </summary>
	protected int _scoreDifference;

	protected int _previousPackScore;
	protected int _newPackScore;
	protected int _displayedLevelScore;

	/// <summary>
	/// High score before this level's gain (stored high score minus _scoreDifference). newScore
	/// holds the stored high score itself.
	/// </summary>
	protected int currentScore;
	protected int newScore;

	protected LevelRating bestRating;

	protected Color levelColour;

	protected UIScrollableVerticalLayout leaderBoardScrollView;
	public List<UITextInstance> leaderboardList = new List<UITextInstance>();

	protected Color32 bodyTextColour;
	protected Color32 tapsColour = new Color32(98,98,98,255);

	protected Color32 emColour;

	protected bool isLoadingLeaderboard;
	/// <summary>
	/// The enum values double as indices, and LEADERBOARD_FILTER_COUNT becomes 2, the number of
	/// filters.
	/// </summary>
	protected enum LeaderboardFilter
	{
		LEADERBOARD_FILTER_GLOBAL = 0,
		LEADERBOARD_FILTER_FRIENDS = 1,

		LEADERBOARD_FILTER_COUNT,
	}

	protected LeaderboardFilter leaderboardFilter;

	/// <summary>
	/// Checked inside the leaderboard callback, so results that arrive after the screen has hidden
	/// are dropped without touching the UI.
	/// </summary>
	protected bool isViewControllerVisible;

	protected float sideMarginN;

	protected float verdictStartCentreY;

	/// <summary>
	/// These three flags are set in RefreshLevelSummary. RefreshAnimatables uses them to decide
	/// whether the next button shows, and OnTouchUpInsideButton uses them to pick the next button's
	/// action.
	/// </summary>
	private bool showCompleteScreen;

	private bool showPerfectScreen;

	private bool canProceedToNextLevel;

	/// <summary>
	/// Gates the Android back key in Update. It turns true when a clip starts or a fade-in ends,
	/// and false on hide, on restart or after one back press.
	/// </summary>
	public bool enablePhysicalButtons;

	/// <summary>
	/// Turned off on iPhone in Start. That switches every leaderboard step to LeaderboardTableView.
	/// </summary>
	protected bool useUIToolkitScrollView = true;

	/// <summary>
	/// Static copies of the AppViewController depth values, read once when the class initialises.
	/// </summary>
	private static int depthBackground = AppViewController.depthBackground;
	private static int depthMain = AppViewController.depthUI;
	private static int depthTest = AppViewController.depthMonoPlain;

	/// <summary>
	/// Speed factor applied to both clips when next or the back key fast-forwards. The skip button
	/// uses a fixed 10 instead.
	/// </summary>
	public float fastForwardSpeed = 2f;

	/// <summary>
	/// Public so they can be set from outside this class. Apart from the resets in
	/// ScreenIntroRoutine, this code only reads them, in RefreshAnimatables on each frame of the
	/// clip.
	/// </summary>
	public float star1Alpha;
	public float star2Alpha;
	public float star3Alpha;

	public float star1Scale;
	public float star2Scale;
	public float star3Scale;

	public float ratingTextMove;

	public float backgroundAlpha;
	public float backgroundFade;

	public float mainAlpha;
	
	// Use this for initialization
	public virtual void Start () {

		// Every other reference below depends on these lookups, so Start must run before any
		// public method is called.
		appViewController = gameObject.GetComponent<AppViewController>();
		levelManager = appViewController.GetLevelManager();
		userDataController = gameObject.GetComponent<UserDataController>();
		inGameViewController = gameObject.GetComponent<InGameViewController>();

		uiToolkit = appViewController.uiToolkit;

		// Opaque black at first. ScreenIntroRoutine replaces the colour, and RefreshAnimatables
		// later drives its alpha from backgroundAlpha.
		background = UIGradientLayer.Create(appViewController.backgroundToolkit, "whiteBox.png", new Rect(0, 0, UIScreen.width, UIScreen.height), depthBackground, Color.black, Color.black);
		levelPanel = UIGradientLayer.Create(appViewController.backgroundToolkit, "whiteBox.png", new Rect(0, 0, UIScreen.width, UIScreen.dptouiY(170)), depthBackground, Color.black, Color.black);

		levelStatusPrompt = TextManager.CreateHeaderTextH1("level status", depthTest);
		levelStatusPrompt.positionFromTopLeft(0.5f, 0.5f, UIyAnchor.Center, UIxAnchor.Center);
		levelStatusPrompt.hidden = true;
		verdictStartCentreY = levelStatusPrompt.position.y;

		// Size 0 here; setSize below stretches it over the whole screen.
		_skipIntroButton = UIButton.create(uiToolkit, "whiteBox.png", "whiteBox.png", 0, 0, 4);
		_skipIntroButton.color = new Color32(0,0,0,0);
		_skipIntroButton.onTouchUpInside += OnTouchUpInsideButton;
		_skipIntroButton.setSize(UIScreen.width, UIScreen.height);
		_skipIntroButton.disabled = true;

		// Layout values ending in N are normalised screen fractions from 0 to 1. The others are UI
		// pixels.
		float contentWidthN = UIScreen.dptoNX(appViewController.contentWidthDP);

		float leftScreenEdge = 0;
		float rightScreenEdge = 1;

		float bottomButtonMarginN = 1 - UIScreen.uitoNY(Constants.BOTTOM_CONTENT_MARGIN);
		// Centres the content column. For example, contentWidthN 0.8 gives a margin of (1 - 0 -
		// 0.8) / 2 = 0.1 on each side.
		sideMarginN = (rightScreenEdge - leftScreenEdge - contentWidthN) / 2;

		float header1TopMargin = UIScreen.dptoNY(285);
		float header2TopMargin = header1TopMargin + UIScreen.dptoNY(4);

		float dividerTopMargin1 = UIScreen.dptoNY(97);

		float divider3TopMargin = UIScreen.dptoNY(256);
		float leaderboardDividerTopMargin = UIScreen.dptoNY(280);
		float divider2TopMargin = bottomButtonMarginN - UIScreen.dptoNY(69);

		// The same content width in UI pixels. For example, a 1000-pixel screen with sideMarginN
		// 0.1 gives 1000 * 0.8 = 800.
		float contentWidth = UIScreen.width * (1f - (sideMarginN * 2f));
		float progressBarThickness = UIScreen.dptouiY(6);

		dividers = new UIGradientLayer[2];
		dividers[0] = UIGradientLayer.CreateLineDivider(appViewController.uiToolkit);
		dividers[1] = UIGradientLayer.CreateLineDivider(appViewController.uiToolkit);

		packNameText = TextManager.CreateBodyTextBold("pack", depthMain);
		levelNameText = TextManager.CreateHeaderTextH2("level", depthMain);

		menuButton = GuiButton.create(appViewController.uiToolkit, "icn_end_main.png", 0, 0, depthMain);
		menuButton.onTouchUpInside += OnTouchUpInsideButton;
		nextLevelButton = GuiButton.create(appViewController.uiToolkit, "icn_end_next.png", 0, 0, depthMain);
		nextLevelButton.onTouchUpInside += OnTouchUpInsideButton;

		packProgressBar = ProgressBar.Create(uiToolkit, contentWidth, progressBarThickness, depthMain);

		starSprites [0] = uiToolkit.addSprite("starEmptySuccess.png", 0, 0, depthMain);
		starSprites [1] = uiToolkit.addSprite("starEmptySuccess.png", 0, 0, depthMain);
		starSprites [2] = uiToolkit.addSprite("starEmptySuccess.png", 0, 0, depthMain);

		starFillSprites [0] = uiToolkit.addSprite("starFullSuccess.png", 0, 0, depthMain);
		starFillSprites [1] = uiToolkit.addSprite("starFullSuccess.png", 0, 0, depthMain);
		starFillSprites [2] = uiToolkit.addSprite("starFullSuccess.png", 0, 0, depthMain);

		// Level summary views.
		levelPanel.positionFromTop(UIScreen.dptoNY(50));

		// Success header views.
		packNameText.positionFromTopLeft(divider3TopMargin - ((progressBarThickness*2f) / UIScreen.height), sideMarginN - UIScreen.dptoNX(1.75f), UIyAnchor.Center, UIxAnchor.Left);
		levelNameText.positionFromTopLeft(dividerTopMargin1, 0.5f, UIyAnchor.Center, UIxAnchor.Center);
		levelNameText.alignMode = UITextAlignMode.Center;
		// The outer stars sit 1.2 star widths left and right of centre, with the width converted
		// to a screen fraction. All three use starSprites[0].width, so equal sprite sizes are
		// assumed.
		starSprites[0].positionFromTopLeft(UIScreen.dptoNY(180), 0.5f - (1.2f * (starSprites[0].width / UIScreen.width)), UIyAnchor.Center, UIxAnchor.Center);
		starFillSprites[0].positionFromTopLeft(UIScreen.dptoNY(180), 0.5f - (1.2f * (starSprites[0].width / UIScreen.width)), UIyAnchor.Center, UIxAnchor.Center);
		starSprites[1].positionFromTopLeft(UIScreen.dptoNY(180), 0.5f, UIyAnchor.Center, UIxAnchor.Center);
		starFillSprites[1].positionFromTopLeft(UIScreen.dptoNY(180), 0.5f, UIyAnchor.Center, UIxAnchor.Center);
		starSprites[2].positionFromTopLeft(UIScreen.dptoNY(180), 0.5f + (1.2f * (starSprites[0].width / UIScreen.width)), UIyAnchor.Center, UIxAnchor.Center);
		starFillSprites[2].positionFromTopLeft(UIScreen.dptoNY(180), 0.5f + (1.2f * (starSprites[0].width / UIScreen.width)), UIyAnchor.Center, UIxAnchor.Center);

		// Pack progress bar.
		packProgressBar.SetPositionFromTopLeft(divider3TopMargin, sideMarginN);

		currentPackScoreStar = uiToolkit.addSprite("starInline.png", 0, 0, depthMain);
		// Dividing by UIScreen.height turns two bar thicknesses into a normalised offset, which
		// lifts the star and the text above the progress bar.
		currentPackScoreStar.positionFromTopRight(divider3TopMargin - ((progressBarThickness*2f) / UIScreen.height) - UIScreen.dptoNY(3f), sideMarginN, UIyAnchor.Center, UIxAnchor.Right);
		currentPackScoreText = TextManager.CreateBodyTextPlain("pack score", depthMain);
		// Puts the score text's right edge left of the inline star, by the star's width plus 3 dp,
		// so the two don't overlap.
		currentPackScoreText.positionFromTopRight(divider3TopMargin - ((progressBarThickness*2f) / UIScreen.height), sideMarginN + ((currentPackScoreStar.width/UIScreen.width)) + UIScreen.dptoNX(3f), UIyAnchor.Center, UIxAnchor.Right);

		// Mid screen divider.
		dividers[0].positionFromTopLeft(leaderboardDividerTopMargin, 0.5f, UIyAnchor.Center, UIxAnchor.Center);

		// Menu and next buttons.
		menuButton.positionFromTopLeft(UIScreen.uitoNY(UIScreen.height - Constants.BOTTOM_BUTTON_MARGIN), UIScreen.uitoNX(Constants.SIDE_BUTTON_MARGIN), UIyAnchor.Center, UIxAnchor.Center);
		nextLevelButton.positionFromTopLeft(UIScreen.uitoNY(UIScreen.height - Constants.BOTTOM_BUTTON_MARGIN), UIScreen.uitoNX(UIScreen.width - Constants.SIDE_BUTTON_MARGIN), UIyAnchor.Center, UIxAnchor.Center);
		
		// Screen bottom divider.
		dividers[1].positionFromTopLeft(divider2TopMargin, 0.5f, UIyAnchor.Center, UIxAnchor.Center);

		loadingText = TextManager.CreateBodyTextPlain("Loading ...", depthMain);

		leaderboardButton = GuiButton.create(appViewController.uiToolkit, "icn_world_unselected.png", 0, 0, depthMain);
		leaderboardButton.onTouchUpInside += OnTouchUpInsideButton;

		// Converts the normalised top (divider plus 7 dp) into UI pixels for the scroll view
		// position.
		float leaderboardTopMargin = (leaderboardDividerTopMargin + UIScreen.dptoNY(7)) * UIScreen.height;
		float leaderboardHeight = (divider2TopMargin - header2TopMargin) * UIScreen.height;

		// Leaves 1.5 leaderboard-button widths free on the right so the social buttons fit beside
		// the list.
		float leaderboardRightMargin = UIScreen.width-(UIScreen.NtouiX(sideMarginN) + leaderboardButton.width*1.5f);

		float leaderboardLeftMargin = UIScreen.NtouiX(sideMarginN);

		float abs_X = leaderboardLeftMargin;

		float abs_Y = header2TopMargin * UIScreen.height;

		Rect leaderboardFrame = new Rect(
			abs_X,
			abs_Y,
			leaderboardRightMargin - leaderboardLeftMargin,
			leaderboardHeight
		);
		// Both list paths use the same frame; the table view is created here even when the scroll
		// view is used.
		LeaderboardTableView.CreateTableView(leaderboardFrame);
		// Both social buttons share this spot. RefreshSocialButton and RefreshAnimatables show
		// only one of them, chosen by sign-in state.
		float socialButtonTop = header2TopMargin + UIScreen.uitoNY(leaderboardButton.height * 0.5f) + UIScreen.dptoNY(1);
		leaderboardButton.positionFromTopRight(socialButtonTop, sideMarginN + ((.5f*leaderboardButton.width/UIScreen.width)), UIyAnchor.Center, UIxAnchor.Center);

		gPlusButton = GuiButton.create(appViewController.uiToolkit, "gplus.png", 0, 0, depthMain);
		gPlusButton.onTouchUpInside += OnTouchUpInsideButton;
		gPlusButton.positionFromTopRight(socialButtonTop, sideMarginN + ((.5f*gPlusButton.width/UIScreen.width)), UIyAnchor.Center, UIxAnchor.Center);

		// The frame's horizontal centre and top edge in UI pixels. The divisions below turn them
		// back into screen fractions.
		Vector3 loadingTextOffset = leaderboardFrame.center;
		loadingTextOffset.y = leaderboardFrame.yMin;

		loadingText.positionFromTopLeft(loadingTextOffset.y / UIScreen.height, loadingTextOffset.x / UIScreen.width, UIyAnchor.Top, UIxAnchor.Center);
		loadingText.alignMode = UITextAlignMode.Center;
		loadingText.verticalAlignMode = UITextVerticalAlignMode.Top;

		leaderboardErrorText = TextManager.CreateBodyTextPlain("Loading ...", depthMain);
		leaderboardErrorText.positionFromTopLeft(loadingTextOffset.y / UIScreen.height, loadingTextOffset.x / UIScreen.width, UIyAnchor.Top, UIxAnchor.Center);
		leaderboardErrorText.alignMode = UITextAlignMode.Center;
		leaderboardErrorText.verticalAlignMode = UITextVerticalAlignMode.Top;

		if(Application.platform == RuntimePlatform.IPhonePlayer){
			useUIToolkitScrollView = false;
		}
		if (useUIToolkitScrollView)
		{
			leaderBoardScrollView = new UIScrollableVerticalLayout(uiToolkit);
			leaderBoardScrollView.verticalAlignMode = UIAbstractContainer.UIContainerVerticalAlignMode.Bottom;
			leaderBoardScrollView.setSize(
				leaderboardRightMargin - leaderboardLeftMargin,
				leaderboardHeight
			);
			// The y value is negated because these layouts measure downward as more negative
			// values, the same convention RefreshAnimatables uses for ratingEndPos.
			leaderBoardScrollView.position = new Vector3(
				leaderboardLeftMargin,
				-leaderboardTopMargin,
				0.0f
			);
			leaderBoardScrollView.zIndex = 0;
			leaderBoardScrollView.pagingEnabled = false;
			leaderBoardScrollView.edgeInsets = new UIEdgeInsets(0);
		}
		isLoadingLeaderboard = false;

		// Everything starts hidden, and SetUIVisible(false) also empties any leaderboard rows.
		SetUIVisible(false);

		analyticsKey = "Menu_SuccessScreen";

	}

    public virtual void Update() {

		// The back key is handled only on Android, while the screen is up and
		// enablePhysicalButtons is true.
		if (Application.platform == RuntimePlatform.Android && !background.hidden && enablePhysicalButtons && Input.GetKeyUp(KeyCode.Escape)) {

			if (gameObject.GetComponent<Animation>().isPlaying) {
				// The code does not track which clip is playing, so both clip speeds are set.
				gameObject.GetComponent<Animation>()["SuccessPerfect"].speed = fastForwardSpeed;
				gameObject.GetComponent<Animation>()["SuccessComplete"].speed = fastForwardSpeed;
			} else {
				// Cleared before notifying, so a second back press does nothing until a clip or
				// fade turns it on again.
				enablePhysicalButtons = false;
				gameObject.GetComponent<AppViewController>().DidPressSuccessBackButton();
			}
		}
	}
	
	/// <summary>
	/// Shows or hides every screen element together and records the state in
	/// isViewControllerVisible. Hiding also destroys the leaderboard rows.
	/// </summary>
	protected void SetUIVisible(bool _visible)
	{
		background.hidden = !_visible;
		levelPanel.hidden = !_visible;

		_skipIntroButton.hidden = !_visible;
		loadingText.hidden = !_visible;

		levelNameText.hidden = !_visible;
		foreach (UISprite star in starSprites)
		{
			star.hidden = !_visible;
		}
		foreach (UISprite starFill in starFillSprites)
		{
			starFill.hidden = !_visible;
		}


		packNameText.hidden = !_visible;

		menuButton.hidden = !_visible;
		nextLevelButton.hidden = !_visible;

		leaderboardButton.hidden = !_visible;
		packNameText.hidden = !_visible;

		// gPlusButton is hidden here in both cases. RefreshSocialButton or RefreshAnimatables
		// shows it later when the user is not signed in.
		if (gPlusButton != null)
		{
			gPlusButton.hidden = true;
		}

		currentPackScoreText.hidden = !_visible;
		currentPackScoreStar.hidden = !_visible;

		packProgressBar.SetVisible(_visible);

		levelStatusPrompt.hidden = !_visible;

		isViewControllerVisible = _visible;

		leaderboardErrorText.hidden = !_visible;

		foreach (UIGradientLayer divider in dividers)
		{
			divider.hidden = !_visible;
		}

		if (useUIToolkitScrollView) {
			leaderBoardScrollView.hidden = !_visible;
		}
		
		if (!_visible)
		{
			ClearLeaderboard();

			if (!useUIToolkitScrollView) {
				LeaderboardTableView.SetTableViewVisible (false);
			}
		}
	}

	/// <summary>
	/// Only the scroll-view path creates rows, so only that path has anything to destroy. Each text
	/// instance is destroyed before the list and the scroll view are emptied.
	/// </summary>
	void ClearLeaderboard()
	{
		if (useUIToolkitScrollView) {
			if (leaderboardList.Count > 0) {
				
				foreach (UITextInstance nameText in leaderboardList) {
					
					if (nameText != null) {
						nameText.destroy ();
					}
				}
				leaderboardList.Clear ();
			}
		
			leaderBoardScrollView.Clear ();
		}
	}

	// **** Public Methods
	public void ShowGlobalLeaderboard()
	{
		// Reset first so a new request can start even if an earlier callback never cleared the
		// flag.
		isLoadingLeaderboard = false;

		leaderboardFilter = LeaderboardFilter.LEADERBOARD_FILTER_GLOBAL;
		// Skipped while a button press waits for the clip to end.
		if (_fastForwardButton == null) {
			RefreshLeaderboard ();

			//check if Ads are enabled
			if (Constants.SHOW_ADS) {
				AdService.Instance ().CacheAd (AdService.Slot.StartLevel);
			}
		}
				
	}
	// *** Protected Methods
	
	protected void RefreshLeaderboard ()
	{
		// The social buttons refresh even when a load is already running and the method returns
		// early.
		RefreshSocialButton ();

		// Blocks overlapping requests. The flag is cleared only inside the callback while the
		// screen is visible, so a reply that comes after a hide leaves it set until
		// ShowGlobalLeaderboard resets it.
		if (isLoadingLeaderboard) {
			return;
		}

		ClearLeaderboard ();



		if (!useUIToolkitScrollView) {
			LeaderboardTableView.SetTableViewVisible (false);
		}

		// Set the loading message.
		loadingText.text = "Loading...";
		loadingText.hidden = false;
		leaderboardErrorText.hidden = true;

		// The global filter asks for everyone; the friends filter for friends only.
		UserScope userScope = UserScope.Global;

		if (leaderboardFilter == LeaderboardFilter.LEADERBOARD_FILTER_FRIENDS) {
			userScope = UserScope.FriendsOnly;
		}

		isLoadingLeaderboard = true;



		if (!useUIToolkitScrollView) {
			LeaderboardTableView.SetHighlightColour (emColour);
		} 

		// namesAndScores is a flat array of pairs: name, score, name, score. The loop steps by 2
		// and expects every name to have a score after it.
		GameCommunity.Instance().GetLeaderboard(userScope, TimeScope.AllTime, (bool results, string[] namesAndScores) => {
			
			if(isViewControllerVisible){
				if (results) {
					if (useUIToolkitScrollView) {
						float newContentHeight = 0;
						int currentUserIndex = 0;
						Vector2 entryTextSize = new Vector2 ();
						for (int i = 0; i < namesAndScores.Length; i+=2) {

							// Rank counts from 1. For example, i = 4 gives rank 3 and the row text
							// "3.name".
							int currentRank = i / 2 + 1;
							
							string entryName = string.Empty + currentRank + "." + namesAndScores [i];
							if (useUIToolkitScrollView) {
								
								entryTextSize = TextManager.bodyTextPlain.sizeForText (entryName);
								
								UIAbsoluteLayout leaderboardEntry = new UIAbsoluteLayout ();
								leaderboardEntry.setContainerSize (leaderBoardScrollView.width, entryTextSize.y);
								
								float x = 0f;
								Color textColour = bodyTextColour;
								
								// The current user's row is the one that carries the user's name.
								if (namesAndScores [i] == GameCommunity.Instance ().GetUserName ()) {
									textColour = emColour;

									currentUserIndex = i / 2;
								}
								UITextInstance nameTXTInstance = TextManager.CreateBodyTextPlain (entryName, depthMain, textColour, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
								leaderboardEntry.addChild (nameTXTInstance);
								nameTXTInstance.positionFromLeft (x);
								leaderboardList.Add (nameTXTInstance);
								
								// The score is the partner entry at i + 1, drawn right-aligned in
								// the same row colour as the name.
								UITextInstance scoreTXTInstance = TextManager.CreateBodyTextPlain (namesAndScores [i + 1], depthMain, textColour, UITextAlignMode.Right, UITextVerticalAlignMode.Middle);
								leaderboardEntry.addChild (scoreTXTInstance);
								scoreTXTInstance.positionFromRight (0);
								leaderboardList.Add (scoreTXTInstance);
								
								leaderBoardScrollView.addChild (leaderboardEntry);		
								newContentHeight += entryTextSize.y;
							}
							
						}
	
						// Centres the user's row, using the last row's height for every row. For
						// example, index 10, rows 20 high and a view 100 high give 200 - (50 - 10)
						// = 160. That is clamped to at least 0 and at most content height minus
						// view height (500 - 100 = 400 for 25 rows), so it stays 160.
						float yPos = (currentUserIndex * entryTextSize.y);
						yPos =  yPos - ((leaderBoardScrollView.height/2)-(entryTextSize.y/2));
						yPos = Mathf.Max(yPos, 0f);
						yPos = Mathf.Min(yPos, (newContentHeight) - leaderBoardScrollView.height);
						
						// Small number of lines appear towards top if fix not applied
						if (newContentHeight <= leaderBoardScrollView.height) {
							yPos = 0;
						}
						
						leaderBoardScrollView.scrollTo ((int)-yPos, false);
						
						leaderBoardScrollView.beginUpdates ();
						leaderBoardScrollView.setContentSize (leaderBoardScrollView.getContentSize ().x, newContentHeight);
						// Scrolling is turned off when every row already fits in view.
						leaderBoardScrollView.disableScroll = (newContentHeight <= leaderBoardScrollView.height);
						leaderBoardScrollView.endUpdates ();
						
						leaderBoardScrollView.hidden = false;


					}

					// On the table-view path the callback only shows the table.
					if (!useUIToolkitScrollView) {
						LeaderboardTableView.SetTableViewVisible (true);
					}

					loadingText.hidden = true;
					leaderboardErrorText.hidden = true;
					isLoadingLeaderboard = false;
				} else {
					leaderboardErrorText.text = "Sign in to g+ or\ncheck network\nconnection";
					loadingText.hidden = true;
					leaderboardErrorText.hidden = false;

					isLoadingLeaderboard = false;
				}
			}
		});
	}
	
	private void RefreshSocialButton()
	{
		if (GameCommunity.Instance().IsSignedIn())
		{
			leaderboardButton.hidden = false;
			gPlusButton.hidden = true;
		}
		else
		{
			leaderboardButton.hidden = true;
			gPlusButton.hidden = false;
		}
	}
	
	/// <summary>
	/// Fading in calls SetUIVisible(true) first and takes the background from 0 to 0.86 alpha.
	/// Fading out takes it from 1 to 0 and hides everything only after the tween. Waiting on
	/// ani.chain() holds the coroutine until the tween finishes.
	/// </summary>
	protected IEnumerator FadeRoutine(float duration, bool hide)
	{
		if (!hide)
		{
			SetUIVisible(true);
		}
		else
		{
			// Restarted level, disable buttons
			enablePhysicalButtons = false;
		}

		UIAnimation ani = null;

		if (hide) 
		{
			ani = background.alphaFromTo(duration, 1f, 0, Easing.Quartic.easeInOut);
		}
		else
		{
			ani = background.alphaFromTo(duration, 0, 0.86f, Easing.Quartic.easeInOut);
		}

		yield return ani.chain();

		if (hide)
		{
			SetUIVisible(false);
		}
		else
		{
			// Physical buttons come on only after the fade-in is complete.
			enablePhysicalButtons = true;
		}
	}

	/// <summary>
	/// Sets the bar to the pack score before this level's gain. For example, 12 of 30 gives 0.4. A
	/// max score of zero makes this float division give infinity or NaN instead of throwing.
	/// </summary>
	protected virtual void InitialiseProgressBars()
	{
		// Pack scores need to be filled to their previous values.
		float normFilled = (float)_previousPackScore /
			(float)(levelManager.levelPacks[packIdx].GetMaxScore());
		packProgressBar.SetNormalisedBarPosition(normFilled);
	}

	/// <summary>
	/// This compares enum values, so it relies on LevelRating being ordered with better ratings as
	/// larger values. The bar moves over 1.5 s to the pack's full current score.
	/// </summary>
	protected virtual void AnimateProgressBars()
	{
		// Only animate the progress bar if the level has changed
		if (levelRating > bestRating)
		{
			// Pack now has a bigger set of scores.
			float completedFraction =
				(float)levelManager.GetCurrentScoreForPack(userDataController, packIdx) /
				(float)levelManager.levelPacks[packIdx].GetMaxScore();

			packProgressBar.AnimateBarTo(tweenDuration*2.5f, completedFraction);
		}
	}
	
	/// <summary>
	/// Each call while the screen is up moves one stage forward. With target 3 and a start of 1,
	/// the third call reaches 4 and goes past the target.
	/// </summary>
	public void OnComplete()
	{
		// Hack: While the background is not hidden, queue up the next
		// star for the number of stars completed.
		if (!background.hidden)
		{
			currentLevelRatingStage++;

			if (currentLevelRatingStage > targetLevelRatingStage)
			{
				OnAnimatedTextComplete();
			}
		}
	}

	private void OnAnimatedTextComplete()
	{
		// Level number count up animation done.
	}

	protected virtual void HideLevelStatusAnimation()
	{

	}

	protected virtual void ShowLevelSummaryAnimation()
	{
	}
	
	/// <summary>
	/// Sets alpha straight from mainAlpha instead of tweening. It keeps the item hidden at zero
	/// alpha so nothing invisible is drawn.
	/// </summary>
	protected void ShowAndFadeInText(UITextInstance text)
	{
		text.hidden = (mainAlpha <= 0f);
		Color c = text.color;
		c.a = mainAlpha;
		text.color = c;
	}
	protected void ShowAndFadeInSprite(UISprite sprite)
	{
		sprite.hidden = (mainAlpha <= 0f);
		Color c = sprite.color;
		c.a = mainAlpha;
		sprite.color = c;
	}
	/// <summary>
	/// The tween always starts from alpha 1, whatever the current alpha is.
	/// </summary>
	protected void HideAndFadeOutText(UITextInstance text)
	{
		text.alphaFromTo(tweenDuration, 1.0f, 0f, Easing.Quartic.easeInOut);
	}
	protected void HideAndFadeOutSprite(UISprite sprite)
	{
		sprite.alphaFromTo(tweenDuration, 1.0f, 0f, Easing.Quartic.easeInOut);
	}

	/// <summary>
	/// Stores this run's taps as the best for the level, marks pack achievements and sets the next
	/// button flags. Any keep-the-best comparison is left to SetBestTapsForLevel.
	/// </summary>
	public virtual void RefreshLevelSummary() {

		string levelID = inGameViewController.currentLevel.id;

		// tapCount calculation
		int bestTapScore = tapsCount;
		
		//show banner ad
		AdService.Instance ().ShowAd (AdService.Slot.Banner);

		userDataController.SetBestTapsForLevel(levelID, bestTapScore);

		LevelPack levelPack = levelManager.levelPacks [packIdx];
		int currentLevelPackLeaderboardIndex = 0;
		// The achievement enum range is walked in order alongside pack indices 0, 1, 2 and so on.
		// An achievement is marked only if it is still open and the score at its index equals
		// levelPack's max score.
		for (AchievementId achievementForPack = AchievementId.AchievementID_BrilliantBeginnings; achievementForPack <= AchievementId.AchievementID_NoMoreSecrets; achievementForPack++) {
			if (!GameCommunity.IsAchievementComplete (achievementForPack)) {
				int currentScore = levelManager.GetCurrentScoreForPack (userDataController, currentLevelPackLeaderboardIndex); 
				if (levelPack.GetMaxScore () == currentScore) {
					GameCommunity.SetAchievementComplete (achievementForPack);
				}
			}
			currentLevelPackLeaderboardIndex++;
		}

		_newPackScore = levelManager.GetCurrentScoreForPack (userDataController, packIdx);

		// The game-complete screen is offered only once: only if it was never shown and every
		// level is complete. showPerfectScreen follows the same rule.
		showCompleteScreen = (
			!userDataController.GetGameCompleteScreenShown() &&
			userDataController.CheckAllLevelsComplete());

		showPerfectScreen = (
			!userDataController.GetGamePerfectScreenShown() &&
			userDataController.CheckAllLevelsPerfect());

		canProceedToNextLevel = appViewController.CanProceedToNextLevel();


		// This calls the prompt on each visit at or past the threshold of completed levels. Any
		// limit on how often it appears is up to RateApp.
		if (userDataController.GetNumberOfLevelsCompleted() >= 31)
		{
			//Show feedback prompt
			RateApp.ShowRateAppPrompt();
		}
	}

	protected virtual void ApplyColours() {

		packNameText.color = emColour;
		levelNameText.color = bodyTextColour;

		// EmphasisColour panels.
		levelPanel.color = emColour;

		// BodyTextColour panels.
		foreach (UIGradientLayer divider in dividers)
		{
			divider.color = bodyTextColour;
		}

		// EmphasisColour buttons.
		menuButton.SetButtonColour(emColour);
		nextLevelButton.SetButtonColour(emColour);

		// EmphasisColour progress bars.
		packProgressBar.SetColours(emColour, new Color32(158,158,158,255));
	}
	
	/// <summary>
	/// Must run before ScreenIntroRoutine, which reads isPerfect, levelColour and the score fields
	/// set here.
	/// </summary>
	public virtual void RefreshScreen (int packIdx, int levelIdx, LevelRating rating, int tapsCount)
	{
		// Set data used only for current level setup
		this.packIdx = packIdx;
		this.levelIdx = levelIdx;
		
		// Copies
		this.levelRating = rating;
		this.tapsCount = tapsCount;

		maxTaps = inGameViewController.maxTaps;

		// targetLevelRatingStage is the inclusive end that OnComplete counts up to.
		currentLevelRatingStage = 1; // Show [0, 1] immediately
		targetLevelRatingStage = LevelManager.GetScoreForRating(levelRating); // inclusive end

		// Copy user data.
		bestRating = userDataController.GetBestRatingForLevel(inGameViewController.currentLevel);

		isPerfect = levelRating == LevelRating.Perfect;
		
		// The pack's colour enum is used as an index into BlipColours.flatColours.
		levelColour = BlipColours.flatColours[(int)GetComponent<AppViewController>().GetLevelManager().levelPacks[packIdx].colour];

		//Set text

		packNameText.text = "PACK " + (packIdx + 1);
		levelNameText.text = "LEVEL " + (levelIdx + 1);

		// Copy colours.
		emColour = levelColour;
		bodyTextColour = Color.white;

		// Calculate Level Score Display
		_scoreDifference = LevelManager.GetScoreForRating(levelRating) - LevelManager.GetScoreForRating(bestRating);
		_displayedLevelScore = LevelManager.GetScoreForRating(bestRating);

		// Calculate Pack Score Display
		_previousPackScore = levelManager.GetCurrentScoreForPack(userDataController, packIdx);
		currentPackScoreText.text = _previousPackScore.ToString();

		currentScore = userDataController.GetHighScore() - _scoreDifference;
		newScore = userDataController.GetHighScore();

		// Must follow the _previousPackScore assignment, which it reads.
		InitialiseProgressBars();

		ApplyColours();
	}

	public virtual void ScreenIntroRoutine()
	{
		Analytics.LogEvent (analyticsKey);
		
		isViewControllerVisible = true;
		
		_skipIntroButton.disabled = false;
		_skipIntroButton.hidden = false;
		
		UI.instance.playSound(isPerfect ? AudioManager.GetLevelPerfect() : AudioManager.GetLevelComplete());
		
		// A perfect result starts on the level colour. RefreshAnimatables then lerps from this
		// start colour toward the default background as backgroundFade rises.
		background.color = (isPerfect ? levelColour : BlipColours.backgroundColour);
		
		background.hidden = false;
		
		// Load rating labels.
		levelStatusPrompt.text = isPerfect ? "PERFECT" : "PASS";
		levelStatusPrompt.hidden = false;
		
		Vector3 center = appViewController.WStoUI(inGameViewController.gridCentre);
		// Negating the grid centre's UI y and dividing by screen height gives a normalised top.
		// Adding 8 dp puts the verdict just below the grid centre.
		levelStatusPrompt.positionFromTopLeft((-center.y / UIScreen.height) + UIScreen.dptoNY(8f), 0.5f, UIyAnchor.Center, UIxAnchor.Center);
		
		//Stop perfect animation and reset values
		levelStatusPrompt.alphaFromTo(tweenDuration, 0f, 1f, Easing.Quartic.easeInOut);
		// Only the alphas are reset here. The scales, ratingTextMove and backgroundFade keep their
		// last values until something sets them again.
		mainAlpha = 0.0f;
		
		star1Alpha = 0f;
		star2Alpha = 0f;
		star3Alpha = 0f;
		
		backgroundAlpha = 0f;
		
		if(isPerfect){
			StartCoroutine(AnimationRoutine("SuccessPerfect"));
		} else {
			StartCoroutine(AnimationRoutine("SuccessComplete"));
		}
	}
	
	public virtual void ScreenOutroRoutine()
	{
		SetUIVisible(false);
		isViewControllerVisible = false;
	}

	/// <summary>
	/// There is no yield here, so this is not an iterator block. The analytics event fires as soon
	/// as the method is called, and the caller must run the returned FadeRoutine.
	/// </summary>
	public virtual IEnumerator ScreenReturnRoutine()
	{
		Analytics.LogEvent (analyticsKey);

		return FadeRoutine(tweenDuration, false);
	}
	
	public virtual IEnumerator ScreenBackRoutine()
	{
		// Hiding first also clears the leaderboard rows, and then the fade-in shows everything
		// again.
		SetUIVisible(false);
		
		return FadeRoutine(tweenDuration, false);
	}
	
	/// <summary>
	/// After the optional delay, the new number fades from 0 to 1 alpha and shrinks from 3x to 1x
	/// over the duration. The callback is attached to the scale tween, and the coroutine waits
	/// until that tween ends.
	/// </summary>
	protected IEnumerator AnimatedText(float duration, UITextInstance textInstance, int newValue, System.Action callback, float delayTime) {

		if (delayTime > 0f) {
			yield return new WaitForSeconds (delayTime);
		}

		textInstance.text = newValue.ToString();
		textInstance.hidden = false;
		
		textInstance.alphaFromTo(duration, 0f, 1f, Easing.Quartic.easeInOut);

		//seperated number and star scale effect
		UIAnimation ani = null;

		//Scale text
		ani = textInstance.scaleFromTo(duration, new Vector3(3f,3f,1f), new Vector3(1f,1f,1f), Easing.Quartic.easeOut);

		if(callback != null) {
			ani.onComplete = callback;
		}

		yield return ani.chain();
	}

	/// <summary>
	/// Also stops any running AnimationRoutine, so a remembered button press is never replayed.
	/// </summary>
	protected void CancelAnimations () {
		gameObject.GetComponent<Animation>().Stop();
		StopAllCoroutines();
	}

	/// <summary>
	/// The start position and start colour are captured once because RefreshAnimatables
	/// interpolates from them. The pending press is cleared and the clip speed is reset to 1,
	/// removing any earlier fast-forward.
	/// </summary>
	protected IEnumerator AnimationRoutine(string animationName) {

		Vector3 ratingStartPos = levelStatusPrompt.position;

		Color bgStartColour = background.color;

		_fastForwardButton = null;
		menuButton.disabled = false;
		enablePhysicalButtons = true;
		nextLevelButton.disabled = false;
		
		gameObject.GetComponent<Animation>().Play(animationName);
		gameObject.GetComponent<Animation>()[animationName].speed = 1f;

		while (gameObject.GetComponent<Animation>().IsPlaying(animationName)) {

			RefreshAnimatables(ratingStartPos, bgStartColour);

			yield return null;
		}

		// One more refresh applies the clip's final values, since the loop ends before drawing
		// them.
		RefreshAnimatables(ratingStartPos, bgStartColour);

		// A remembered skip press is dropped because the clip is already over.
		_skipIntroButton.disabled = true;

		if (_fastForwardButton == _skipIntroButton) {
			_fastForwardButton = null;
		}

		if (_fastForwardButton != null) {

			// The earlier press disabled this button, and the handler ignores disabled senders.
			// Re-enabling it lets the replay reach the real action now that the clip has stopped.
			_fastForwardButton.disabled = false;
			OnTouchUpInsideButton(_fastForwardButton);
		}

	}

	/// <summary>
	/// The fill takes the alpha and scale directly. The outline grows with it but is capped at 1,
	/// and it stays at 1 while the fill is invisible. For example, scale 1.4 gives outline 1, and
	/// scale 0.5 with alpha 0.8 gives outline 0.5.
	/// </summary>
	protected void RefreshStar (int idx, float alpha, float scale) {

		Color c = starFillSprites[idx].color;
		c.a = alpha;
		
		starFillSprites[idx].color = c;
		starFillSprites[idx].hidden = c.a <= 0f;
		starFillSprites[idx].localScale = new Vector3(scale, scale, 1f);

		float starScale = Mathf.Min(1f, scale);
		if (alpha <= 0f) {
			starScale = 1f;
		}
		starSprites[idx].localScale = new Vector3(starScale, starScale, 1f);
	}

	protected void RefreshAnimatables (Vector3 ratingStartPos, Color bgStartColour) {

		RefreshStar(0, star1Alpha, star1Scale);
		RefreshStar(1, star2Alpha, star2Scale);
		RefreshStar(2, star3Alpha, star3Scale);

		Vector3 ratingEndPos = ratingStartPos;
		// As ratingTextMove goes from 0 to 1, the verdict moves from its start position to 137 dp
		// from the top.
		ratingEndPos.y = -UIScreen.dptouiY(137);
		levelStatusPrompt.position = Vector3.Lerp(ratingStartPos, ratingEndPos, ratingTextMove);
		
		Color newBgColour = Color.Lerp(bgStartColour, BlipColours.backgroundColour, backgroundFade);
		newBgColour.a = backgroundAlpha;
		background.color = newBgColour;
		
		ShowAndFadeInText (packNameText);
		ShowAndFadeInText(levelNameText);
		ShowAndFadeInSprite (levelPanel);
		
		ShowAndFadeInSprite(starSprites[0]);
		ShowAndFadeInSprite(starSprites[1]);
		ShowAndFadeInSprite(starSprites[2]);
		
		packProgressBar.SetVisible(true);
		
		Color pgColour = packProgressBar.barColour;
		Color pgBackColour = packProgressBar.backgroundColour;
		
		pgColour.a = mainAlpha;
		pgBackColour.a = mainAlpha;
		
		packProgressBar.barColour = pgColour;
		packProgressBar.backgroundColour = pgBackColour;
		
		ShowAndFadeInSprite(menuButton);
		// The next button appears only if there is a next level or an end-of-game screen to go to.
		if (showCompleteScreen || showPerfectScreen || canProceedToNextLevel) {
			ShowAndFadeInSprite(nextLevelButton);
		} else {
			nextLevelButton.hidden = true;
		}
		
		foreach (UIGradientLayer divider in dividers)
		{
			ShowAndFadeInSprite(divider);
		}
		
		if (GameCommunity.Instance().IsSignedIn())
		{
			ShowAndFadeInSprite(leaderboardButton);
		}
		else
		{
			ShowAndFadeInSprite(gPlusButton);
		}
		
		ShowAndFadeInText(currentPackScoreText);
		ShowAndFadeInSprite(currentPackScoreStar);
	}

	/// <summary>
	/// idx is the star being added, from 0 to 2. Star 0 also plays the perfect sting when the level
	/// is perfect.
	/// </summary>
	public void AddStar(int idx) {

		// Before star first star added, check for perfect and play special track
		if (idx == 0) {
			if (isPerfect) {
				UI.instance.playSound(AudioManager.GetPackProgress());
			}
		}

		// Player feedback
		UI.instance.playSound(AudioManager.GetPackProgressNumber(idx));

		// Pack points are spread over the last stars. With a difference of 1, star 0 adds 1. With
		// 2, stars 1 and 2 add 1 and then 2. With 3, stars 0 to 2 add 1, 2 and 3. The count ends
		// at _previousPackScore plus the difference.
		if (_scoreDifference > 0) {
			if (_scoreDifference == 1) {
				if (idx == 0) {
					StartStarAddAnimation(1);
				}
			} else if (_scoreDifference == 2) {
				if (idx == 1 || idx == 2) {
					StartStarAddAnimation(idx);
				}
			} else if (_scoreDifference == 3) {
				StartStarAddAnimation(idx+1);
			}
		}
	}

	/// <summary>
	/// newPoints is the total gain over _previousPackScore, not a step. For example, 12 plus 2
	/// shows 14, and the bar goes to 14 / 30.
	/// </summary>
	void StartStarAddAnimation(int newPoints) {

		float animationDuration = tweenDuration / 3f;

		StartCoroutine(AnimatedText(animationDuration, currentPackScoreText, _previousPackScore + newPoints, OnAnimatedTextComplete, 0));

		float completedFraction = (float)(_previousPackScore + newPoints) / (float)(levelManager.levelPacks[packIdx].GetMaxScore());
		packProgressBar.AnimateBarTo(animationDuration, completedFraction);
	}

	/// <summary>
	/// Returns true only when the results screen is up and handled the restart.
	/// </summary>
	public bool DidPressRestartLevelButton() { 

		if (!background.hidden) {	// success screen is showing
			CancelAnimations ();
			gameObject.GetComponent<AppViewController>().DidPressSuccessRetryButton();
			AdService.Instance().HideAd(AdService.Slot.Banner);

			return true;	// Handled "restart level"
		} else {
			return false;
		}
	}
	
	public void OnTouchUpInsideButton(UIButton sender) {

		// While a press is remembered, every other button is ignored until the clip ends or
		// SlowFastForward clears it.
		if (sender.disabled || sender.hidden || (_fastForwardButton != null && _fastForwardButton != sender)) {
			return;
		}
        if (sender == nextLevelButton) {

			if (gameObject.GetComponent<Animation>().isPlaying) {

				_fastForwardButton = sender;
				gameObject.GetComponent<Animation>()["SuccessPerfect"].speed = fastForwardSpeed;
				gameObject.GetComponent<Animation>()["SuccessComplete"].speed = fastForwardSpeed;

			} else {

				CancelAnimations();

				// The perfect screen takes priority when both end-of-game flags are set.
				if (showPerfectScreen) {
					gameObject.GetComponent<AppViewController>().DidPressGamePerfectButton();
				} else if (showCompleteScreen) {
					gameObject.GetComponent<AppViewController>().DidPressGameCompleteButton();
				} else {
					gameObject.GetComponent<AppViewController>().DidPressSuccessNextLevelButton();
				}

			}

			// Disabled in both branches to block a double press. AnimationRoutine re-enables it if
			// it replays the press.
			sender.disabled = true;

		} else if (sender == menuButton) {

			CancelAnimations();
			sender.disabled = true;
			gameObject.GetComponent<AppViewController>().DidPressSuccessBackButton();

		} else if (sender == leaderboardButton) {			
			GameCommunity.ShowLeaderboardDashboard();
		} else if (sender == gPlusButton) {
			// ShowGlobalLeaderboard runs whether or not sign-in succeeded. On failure, the refresh
			// shows the social button and the error text again.
			GameCommunity.AuthenticateUser((bool success) => {ShowGlobalLeaderboard();});	
		} else if (sender == _skipIntroButton) {

			if (gameObject.GetComponent<Animation>().isPlaying) {
				
				_fastForwardButton = sender;
				gameObject.GetComponent<Animation>()["SuccessPerfect"].speed = 10f;
				gameObject.GetComponent<Animation>()["SuccessComplete"].speed = 10f;
			}

			sender.disabled = true;
		}
	}
	

	/// <summary>
	/// Only reverses a skip-intro fast-forward. It puts the speed back to 1 and clears the
	/// remembered press so other buttons work again, and the skip button stays disabled. A
	/// remembered next press is left alone.
	/// </summary>
	public void SlowFastForward() {

		if (_fastForwardButton == _skipIntroButton) {
			gameObject.GetComponent<Animation>()["SuccessPerfect"].speed = 1f;
			gameObject.GetComponent<Animation>()["SuccessComplete"].speed = 1f;
			_fastForwardButton = null;
			_skipIntroButton.disabled = true;
		}
	}
}
