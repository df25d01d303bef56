/*
 * Drives screen code and the car records it shows. UI components built with Make are driven by Run
 * and by EngineHost's screen, keys, labels and click. They are read back through image colours,
 * text, sizes, quality level and materials. CarData is checked on its own, and its Specs text has
 * the format that getCurrentCarSpecs gives the round.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

// Screens, settings, overlays, screenshots and post-process materials; and the car records that
// the screens show.
public class ScreenTests : Kit
{
	[Fact]
	public void TheShowroomShowsTheCurrentCarsMeshNameAndSpecsOrItsLock()
	{
		var general = General(1);
		var meshes = new[] { Make<MeshRenderer>().gameObject, Make<MeshRenderer>().gameObject };
		var mats = new[] { new Material(Shader.Find("Standard")), new Material(Shader.Find("Standard")) };
		var naMat = new Material(Shader.Find("Unlit/Color"));
		Make<UICarMeshBrowser>(b => { b.carMeshes = meshes; b.carMats = mats; b.naMat = naMat; });
		var name = Make<DebugCarName>(n => n.myText = Make<Text>());
		var specs = Make<DebugCarSpecs>(s => s.myText = Make<Text>());
		Run(0.02f);
		// With General(1) the second mesh shows, with naMat while its car is locked.
		Assert.False(meshes[0].activeSelf);
		Assert.True(meshes[1].activeSelf);
		Assert.Same(naMat, meshes[1].GetComponent<Renderer>().sharedMaterial);
		Assert.Equal("COUPE", name.myText.text);
		// A locked car's specs read LOCKED, a blank line and its hint.
		Assert.Equal("LOCKED\n\nFIND IT", specs.myText.text);
		general.Unlock("COUPE");
		Run(0.02f);
		// Unlocking swaps in the car's material and its stats within a frame.
		Assert.Same(mats[1], meshes[1].GetComponent<Renderer>().sharedMaterial);
		Assert.StartsWith("GAMES PLAYED: 0\n", specs.myText.text);
	}

	[Fact]
	public void SizesFollowTheScreensOrientation()
	{
		var specs = Make<DebugCarSpecs>(s => s.myText = Make<Text>());
		Run(0.02f);
		// With no General yet, the specs text is empty.
		Assert.Equal("", specs.myText.text);
		General();
		var dynamic = Make<DynamicScale>(d => d.me = Make<RectTransform>(r => r.sizeDelta = new Vector2(16, 16)));
		var portrait = Make<PortraitScale>(p =>
		{
			p.me = Make<RectTransform>(r => r.sizeDelta = new Vector2(128, 48));
			p.myText = Make<Text>(t => t.fontSize = 40);
		});
		Run(0.02f);
		// In landscape the dynamic box grows from 16 to 28, and the portrait one keeps its 128
		// width and 40 font. In portrait at 720x1280 they become 16, 71 by 26 and 22, and the
		// specs font drops from 28 to 16.
		Assert.Equal((28f, 128f, 40, 28), (dynamic.me.sizeDelta.x, portrait.me.sizeDelta.x, portrait.myText.fontSize, specs.myText.fontSize));
		Screen.SetResolution(720, 1280, true);
		Run(0.02f);
		Assert.Equal((16f, 71f, 26f, 22, 16), (dynamic.me.sizeDelta.x, portrait.me.sizeDelta.x, portrait.me.sizeDelta.y, portrait.myText.fontSize, specs.myText.fontSize));
	}

	[Fact]
	public void SettingsButtonsShowVolumesAndTheVideoSettingSwitchesQualityAndThePostProcess()
	{
		Make<SoundManager>();
		// A saved SFX volume of 0.5 shows as alpha 0.7 and keeps the image's red; music shows full
		// alpha, and the video setting 0.2 while it is off.
		PlayerPrefs.SetFloat("SfxVolume", 0.5f);
		var sfx = Make<ButtonAlpha>(b => { b.myImage = Make<Image>(i => i.color = Color.red); b.sfx = true; });
		var music = Make<ButtonAlpha>(b => b.myImage = Make<Image>());
		var vfx = Make<ButtonAlpha>(b => { b.myImage = Make<Image>(); b.vfx = true; });
		var post = Make<SleekRender.SleekRenderPostProcess>(p => p.tag = "MainCamera");
		post.gameObject.AddComponent<Camera>();
		var video = Make<VideoFXSetting>();
		Run(0.02f);
		Assert.Equal(new Color(1, 0, 0, 0.7f), sfx.myImage.color);
		Assert.Equal((1f, 0.2f), (music.myImage.color.a, vfx.myImage.color.a));
		video.SetEffects(true);
		Run(0.02f);
		// Effects on sets quality 1, enables the camera's post process and lights the VFX button;
		// effects off sets quality 0 and disables it.
		Assert.Equal((1, true, 1f), (QualitySettings.GetQualityLevel(), post.enabled, vfx.myImage.color.a));
		video.SetEffects(false);
		Assert.Equal((0, false), (QualitySettings.GetQualityLevel(), post.enabled));
	}

	[Fact]
	public void AtTheTopQualityLevelTheVideoSettingIsOn()
	{
		// At quality level 2 the VFX button shows fully on.
		QualitySettings.SetQualityLevel(2, true);
		var vfx = Make<ButtonAlpha>(b => { b.myImage = Make<Image>(); b.vfx = true; });
		Make<VideoFXSetting>();
		Run(0.04f);
		Assert.Equal(1f, vfx.myImage.color.a);
	}

	[Fact]
	public void DebugOverlaysShowTheScreenAndTheirTogglesReachTheProfileCopyAndTheGame()
	{
		General();
		var gm = Manager();
		gm.hud = new GameObject("hud");
		gm.cameras = new[] { new GameObject("near"), new GameObject("far") };
		var profile = new PostProcessingProfile();
		Make<FPSDisplay>();
		Make<DebugScreenSpecs>();
		var debug = Make<DebugPostProcess>(d => { d.useUpdate = true; d.GetComponent<PostProcessingBehaviour>().profile = profile; });
		var behaviour = debug.GetComponent<PostProcessingBehaviour>();
		// Two seconds at the default step show as 20.0 ms and 50 fps, with the screen size in both
		// forms and the orientation.
		Run(2f);
		Assert.Contains("20.0 ms (50 fps)", EngineHost.labels);
		Assert.Contains("1280x720\n1280 x 720\nSettings: Landscape", EngineHost.labels);
		// Each click runs two frames; the toggles switch on VFX, bloom and LUT, switch cameras and
		// hide the HUD.
		foreach (string button in new[] { "VFX: OFF", "Bloom: OFF", "LUT: OFF", "Camera", "HUD" })
		{
			EngineHost.click = button;
			Run(0.04f);
		}
		Assert.True(behaviour.enabled && behaviour.profile.bloom.enabled && behaviour.profile.userLut.enabled);
		// Bloom and LUT are on in the behaviour's profile but not in the assigned one, so the
		// toggles work on a copy.
		Assert.False(profile.bloom.enabled || profile.userLut.enabled);
		Assert.Equal((false, true, false), (gm.cameras[0].activeSelf, gm.cameras[1].activeSelf, gm.hud.activeSelf));
		Assert.Contains("VFX: ON", EngineHost.labels);
	}

	[Fact]
	public void DebugPostProcessWithoutAProfileSwitchesItselfOff()
	{
		// Without a profile it switches itself off when made.
		Assert.False(Make<DebugPostProcess>().enabled);
	}

	[Fact]
	public void HoldingBackspaceSavesAShotEachFrame()
	{
		// A unique temp folder per run, removed at the end.
		string folder = Path.Combine(Path.GetTempPath(), "shots" + Guid.NewGuid());
		Make<ImageCaptureCS>(c => c.kansio = folder);
		EngineHost.keys.Add(KeyCode.Backspace);
		// Holding for two frames saves two numbered shots, and releasing stops them.
		Run(0.04f);
		EngineHost.keys.Clear();
		Run(0.02f);
		string[] shots = Array.ConvertAll(Directory.GetFiles(folder), Path.GetFileName);
		// Sorted because Directory.GetFiles gives no fixed order.
		Array.Sort(shots);
		Assert.Equal(new[] { "shot 0001.png", "shot 0002.png" }, shots);
		Directory.Delete(folder, true);
	}

	[Fact]
	public void MaterialFactoryMakesOneNamedMaterialPerShaderAndDisposesThem()
	{
		var factory = new MaterialFactory();
		Material material = factory.Get("Unlit/Texture");
		// The material is named from the shader and marked DontSave; a second Get returns the same
		// one, an unknown shader throws ArgumentException, and Dispose destroys it by the next
		// frame.
		Assert.Equal(("PostFX - Texture", HideFlags.DontSave), (material.name, material.hideFlags));
		Assert.Same(material, factory.Get("Unlit/Texture"));
		Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Missing"));
		factory.Dispose();
		Run(0.02f);
		Assert.True(material == null);
	}

	[Fact]
	public void CarRecordsKeepMaximaAndTotalsAndUnlockOnce()
	{
		var car = new CarData(1, "COUPE", false, "FIND IT");
		// Two games: times 75.4 and 10 give a record of 01:15 and a total of 85.4, shown as 01:25.
		// Crashes 3 and 5 give a record of 5 and a total of 8. A 1234 m distance shows as 1.2 km
		// and the 1334 m odometer as 1.3 km. Items 2 + 1 give 3, and there is one special.
		car.UpdateData(75.4f, 3, 1234f, 2, true);
		car.UpdateData(10f, 5, 100f, 1, false);
		car.AccumulateMileageBy(1334);
		car.UnlockMe();
		PlayerPrefs.SetString("UnlockedSomething", "other");
		// A second UnlockMe leaves UnlockedSomething as it was set, so the unlock takes effect
		// only once.
		car.UnlockMe();
		Assert.Equal("other", PlayerPrefs.GetString("UnlockedSomething"));
		Assert.Equal("GAMES PLAYED: 2\nTIME RECORD: 01:15\nTOTAL TIME: 01:25\nCRASH RECORD: 5\nTOTAL CRASHES CAUSED: 8"
			+ "\nDISTANCE RECORD: 1.2 km\nODOMETER: 1.3 km\nITEMS PICKED: 3\nSPECIALS FOUND: 1", car.Specs());
	}
}
