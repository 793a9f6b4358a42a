using UnityEngine;

/// <summary>
/// The app's flow: the menu, the level played from it, and the answers of the results screen.
/// </summary>
public class AppViewController : MonoBehaviour {
	// UI depths: a lower depth is in front
	public static int depthBackground = 10;
	public static int depthUI = 2;
	public static int depthMonoPlain = 1;
	
	public UIToolkit uiToolkit;
	public UIToolkit backgroundToolkit;
	public float contentWidthDP = 300f;
	
	private TileAnimationController menu;
	// the level being played, or the next one when the menu shows
	private int packIdx;
	private int levelIdx;
	
	void Awake () {
		uiToolkit = GameObject.Find("UIToolkit-UI").GetComponent<UIToolkit>();
		backgroundToolkit = GameObject.Find("UIToolkit-Background").GetComponent<UIToolkit>();
		
		TextManager.InitialiseBodyTextPlain(uiToolkit, "Font", "Font.png");
		TextManager.InitialiseBodyTextBold(uiToolkit, "Font", "Font.png");
		TextManager.InitialiseHeaderTextH1(uiToolkit, "Font", "Font.png");
		TextManager.InitialiseHeaderTextH2(uiToolkit, "Font", "Font.png");
		
		Analytics.RegisterProvider(new DeltaAnalyticsProvider());
	}
	
	// The menu offers the first level not yet won.
	void Start () {
		menu = FindObjectOfType<TileAnimationController>();
		UserDataController userData = GetComponent<UserDataController>();
		while (userData.GetBestRatingForLevel(GetLevelManager().levelPacks[packIdx].levels[levelIdx]) != LevelRating.None && CanProceedToNextLevel()) {
			NextLevel();
		}
		ShowMenu();
	}
	
	// A touch that begins on the menu plays its level.
	void Update () {
		if (menu.gameObject.activeSelf) {
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {
					PlayLevel();
				}
			}
		}
	}
	
	private void ShowMenu () {
		GetComponent<TileManager>().GetTileContainer().SetActive(false);
		menu.gameObject.SetActive(true);
		menu.BeginAnimation(BlipColours.flatColours[(int)GetLevelManager().GetColour(packIdx)]);
	}
	
	private void PlayLevel () {
		menu.StopAnimation();
		menu.gameObject.SetActive(false);
		GetComponent<InGameViewController>().StartLevel(packIdx, levelIdx);
	}
	
	private void NextLevel () {
		if (levelIdx + 1 < GetLevelManager().levelPacks[packIdx].levels.Count) {
			levelIdx++;
		} else if (packIdx + 1 < GetLevelManager().levelPacks.Count) {
			packIdx++;
			levelIdx = 0;
		}
	}
	
	public LevelManager GetLevelManager () {
		return GetComponent<LevelManager>();
	}
	
	public bool CanProceedToNextLevel () {
		return levelIdx + 1 < GetLevelManager().levelPacks[packIdx].levels.Count || packIdx + 1 < GetLevelManager().levelPacks.Count;
	}
	
	// world space to UI coordinates: pixels from the left, negative downwards from the top
	public Vector3 WStoUI (Vector3 worldPosition) {
		Vector3 screen = GetComponent<TouchController>().inputCamera.WorldToScreenPoint(worldPosition);
		return new Vector3(screen.x, screen.y - Screen.height, 0);
	}
	
	public void RestartApp () {
		Application.LoadLevel("Main");
	}
	
	public void DidPressSuccessNextLevelButton () {
		GetComponent<SuccessViewController>().ScreenOutroRoutine();
		NextLevel();
		PlayLevel();
	}
	
	public void DidPressSuccessBackButton () {
		GetComponent<SuccessViewController>().ScreenOutroRoutine();
		NextLevel();
		ShowMenu();
	}
	
	public void DidPressSuccessRetryButton () {
		GetComponent<SuccessViewController>().ScreenOutroRoutine();
		PlayLevel();
	}
	
	public void DidPressGameCompleteButton () {
		GetComponent<UserDataController>().SetGameCompleteScreenShown();
		DidPressSuccessBackButton();
	}
	
	public void DidPressGamePerfectButton () {
		GetComponent<UserDataController>().SetGamePerfectScreenShown();
		DidPressSuccessBackButton();
	}
}
