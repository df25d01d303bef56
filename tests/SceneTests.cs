/*
 * Runs boot and scene flow. ResolutionPreset sizes the screen and reaches splash by way of the
 * blank scene, and BlankLoader follows NextLevel. EditorSceneCheck sends a game scene without the
 * splash managers away. Kept and first-boot objects are checked across a load and a game over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Boot, scene loading, the scene check, kept and first-boot objects.
public class SceneTests : Kit
{
	static string Scene() { return SceneManager.GetActiveScene().name; }

	[Fact]
	public void BootShrinksALargeScreenAndGoesToSplashThroughTheBlankScene()
	{
		// Registers a blank scene that starts with a BlankLoader, so loading it carries on to
		// splash.
		EngineHost.RegisterScene("blank", () => Make<BlankLoader>());
		Screen.SetResolution(2560, 1440, true);
		Time.timeScale = 0.5f;
		Make<ResolutionPreset>();
		Run(0.02f);
		// A 2560x1440 screen is halved to 1280x720, the size is stored, and the time scale is set
		// back to 1.
		Assert.Equal((1280, 720), (Screen.width, Screen.height));
		Assert.Equal("1280x720", PlayerPrefs.GetString("CurrentResolution"));
		Assert.Equal(1f, Time.timeScale);
		Run(0.3f);
		Assert.Equal("blank", Scene());
		Run(0.1f);
		Assert.Equal("splash", Scene());
	}

	[Fact]
	public void BootKeepsPortraitAndLeavesAScreenWithin1280()
	{
		Screen.SetResolution(1440, 2560, true);
		Make<ResolutionPreset>();
		Run(0.02f);
		Assert.Equal((720, 1280), (Screen.width, Screen.height));
		// Reset lets the same test boot again with another screen.
		EngineHost.Reset();
		Screen.SetResolution(1024, 768, true);
		Make<ResolutionPreset>();
		Run(0.02f);
		// A 1024x768 screen is kept and no size is stored.
		Assert.Equal((1024, 768), (Screen.width, Screen.height));
		Assert.False(PlayerPrefs.HasKey("CurrentResolution"));
	}

	[Fact]
	public void BlankLoaderFallsBackToGameOnAOneCharacterName()
	{
		// A one-character NextLevel is not used, and game is loaded instead.
		PlayerPrefs.SetString("NextLevel", "x");
		Make<BlankLoader>();
		Run(0.1f);
		Assert.Equal("game", Scene());
	}

	[Fact]
	public void SceneCheckSendsAGameSceneWithoutTheSplashManagersToSplash()
	{
		var gm = Manager();
		Object.DontDestroyOnLoad(gm);
		Make<EditorSceneCheck>();
		Run(0.02f);
		// Without the splash managers the check destroys the manager component but leaves its kept
		// object, then loads blank with splash as next.
		Assert.True(gm == null);
		Assert.True(gm.gameObject);
		Assert.Equal("blank", Scene());
		Assert.Equal("splash", PlayerPrefs.GetString("NextLevel"));
	}

	[Fact]
	public void SceneCheckLeavesAGameSceneWithTheSplashManagers()
	{
		Make<GPManager>();
		Make<SoundManager>();
		Make<MainosManager>();
		var gm = Manager();
		Make<EditorSceneCheck>();
		Run(0.02f);
		Assert.True(gm);
		// With all three managers present the manager stays and no scene is loaded.
		Assert.Equal("", Scene());
	}

	[Fact]
	public void KeptObjectsSurviveALoadAndFirstBootObjectsGoAfterTheFirstGameOver()
	{
		var kept = Make<DontDestroy>();
		var first = Make<FirstBootOnly>();
		SceneManager.LoadScene("next");
		Run(0.02f);
		Assert.True(kept);
		// Kept objects outlast the load and first-boot ones do not; a new one can be made until
		// the first game over, after which it goes within a frame.
		Assert.True(first == null);
		Assert.True(Make<FirstBootOnly>());
		General();
		var gm = Manager();
		Run(0.02f);
		gm.GameOver();
		var again = Make<FirstBootOnly>();
		Run(0.02f);
		Assert.True(again == null);
	}
}
