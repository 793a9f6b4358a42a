using UnityEngine;

/// <summary>
/// The game's scenes, built in code as their scene files hold them, for the host to register: the first
/// scene, then "Main", which GameStart loads.
/// </summary>
public class Scenes {
	public const string FIRST = "Start";
	public const string MAIN = "Main";
	
	public static void BuildFirst () {
		new GameObject("GameStart").AddComponent<GameStart>();
		new GameObject("SplashTextureToolkit").AddComponent<SplashTextureToolkit>();
	}
	
	public static void BuildMain () {
		GameObject cameraObject = new GameObject("Main Camera");
		Camera camera = cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<TileCameraSize>();
		
		AddToolkit("UIToolkit-FullTiles", "FullTiles");
		AddToolkit("UIToolkit-ToggleUp", "ToggleUp");
		AddToolkit("UIToolkit-UI", "UI");
		AddToolkit("UIToolkit-Background", "Background");
		new GameObject("UI").AddComponent<UI>();
		new GameObject("Menu").AddComponent<TileAnimationController>();
		
		// Built inactive, so that its fields are set before it wakes, as a scene file's are.
		GameObject app = new GameObject("AppViewController");
		app.SetActive(false);
		app.AddComponent<AudioSource>().clip = Resources.Load("Sounds/Preview", typeof(AudioClip)) as AudioClip;
		Animation animation = app.AddComponent<Animation>();
		foreach (string clip in new string[] { "SuccessPerfect", "SuccessComplete" }) {
			animation.AddClip(Resources.Load(clip, typeof(AnimationClip)) as AnimationClip, clip);
		}
		app.AddComponent<LevelManager>();
		app.AddComponent<UserDataController>();
		app.AddComponent<AppViewController>();
		app.AddComponent<TileManager>();
		app.AddComponent<InGameViewController>();
		app.AddComponent<SuccessViewController>();
		app.AddComponent<TouchController>().inputCamera = camera;
		app.SetActive(true);
	}
	
	private static void AddToolkit (string name, string config) {
		GameObject toolkit = new GameObject(name);
		toolkit.SetActive(false);
		toolkit.AddComponent<UIToolkit>().texturePackerConfigName = config;
		toolkit.SetActive(true);
	}
}
