/*
 * Drives the Level scene with text commands given to Run and checks objects looked up by name, one
 * behaviour per test. xUnit builds a new instance for each test, so the constructor restarts the
 * scene after the base has reset the shared statics, and no test sees another's pause, light or
 * destroyed object.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The in-level scripts of the example's Level scene.
/// </summary>
public class LevelTests : GameTest {

	public LevelTests () {
		Program.Start("Level");
	}

	[Fact]
	public void CancelPausesAndKeysPressTheFocusedButtonAlongItsNavigation () {
		Run("button Cancel");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("PauseMenu").activeSelf);
		Assert.Equal("Resume", Engine.selected.gameObject.name);
		Run("key DownArrow");
		Assert.Equal("Quit", Engine.selected.gameObject.name);
		// While the cursor is hidden a hover must not take the selection, so Quit stays selected;
		// once it shows, hovering Resume selects it and Submit unpauses.
		Cursor.visible = false;
		Run("hover Resume");
		Assert.Equal("Quit", Engine.selected.gameObject.name);
		Cursor.visible = true;
		Run("hover Resume", "button Submit");
		Assert.False(PauseManager.instance.IsPaused);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Find("PauseMenu").activeSelf);
	}

	[Fact]
	public void AreaObjectShowsCrossingZeroThenOneAndHidesCrossingBack () {
		// The area shows only for triggers crossed 0 then 1, and hides when crossed back 1 then 0.
		Run("enter AreaTrigger0", "enter AreaTrigger1");
		Assert.True(Find("Area").activeSelf);
		Run("enter AreaTrigger1", "enter AreaTrigger0");
		Assert.False(Find("Area").activeSelf);
	}

	[Fact]
	public void ANewAudioLogFadesOutThePlayingOneOverASecond () {
		AudioSource first = Find("AudioLog1").GetComponent<AudioSource>();
		// The second log fades the first over one second: at 0.5 s its volume is about half, and
		// by 1.1 s it has stopped with volume back at 1.
		Run("switch AudioLog1 on", "switch AudioLog2 on", "wait 0.5");
		Assert.True(first.isPlaying);
		Assert.InRange(first.volume, 0.4f, 0.6f);
		Run("wait 0.6");
		Assert.False(first.isPlaying);
		Assert.Equal(1, first.volume);
		Assert.True(Find("AudioLog2").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void AFinishedAudioLogIsOnlyReplaced () {
		AudioSource first = Find("AudioLog1").GetComponent<AudioSource>();
		Run("switch AudioLog1 on");
		// Stopped before the second log starts, the first gets no fade, so after a manual restart
		// it still plays 1.5 s later.
		first.Stop();
		Run("switch AudioLog2 on");
		first.Play();
		Run("wait 1.5");
		Assert.True(first.isPlaying);
	}

	[Fact]
	public void AClickOnThePhoneTogglesTheLightUnlessPausedOrBlocked () {
		Light light = Find("Light").GetComponent<Light>();
		Assert.False(light.enabled);
		// A click at the screen centre toggles the light on; the same click between the two
		// Cancels, while paused, changes nothing.
		Run("click 960 540");
		Assert.True(light.enabled);
		Run("button Cancel", "click 960 540", "button Cancel");
		Assert.True(light.enabled);
		// A collider at the click point blocks the click.
		GameObject wall = new GameObject("Wall");
		wall.transform.position = new Vector3(960, 540, 5);
		wall.AddComponent<BoxCollider>();
		Run("click 960 540");
		Assert.True(light.enabled);

		// Console output is captured to check the logged error, then restored before the assert.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Run("switch MainCamera off", "click 960 540");
		Console.SetOut(console);
		Assert.Contains("Main Camera cannot be found", log.ToString());
	}

	[Fact]
	public void ShadersAreSwappedForTheirMobileVersionsAndFogIsSet () {
		Material[] materials = Find("ShaderReplacer").GetComponent<ShaderReplacer>().materials;
		Assert.Equal(new[] { "Mobile/Diffuse", "Mobile/Bumped Diffuse", "Mobile/Bumped Specular", "Standard" }, materials.Select(m => m.shader.name));
		Assert.Equal(0.18f, RenderSettings.fogDensity);
	}

	[Fact]
	public void DepthTextureIsOnWhileEnabled () {
		Camera camera = Find("MainCamera").GetComponent<Camera>();
		Assert.Equal(DepthTextureMode.Depth, camera.depthTextureMode);
		Find("MainCamera").GetComponent<EnableDepthTexture>().enabled = false;
		Assert.Equal(DepthTextureMode.None, camera.depthTextureMode);
	}

	[Fact]
	public void CharacterInputIsDisabledAtStart () {
		Assert.False(Find("Player").GetComponent<vp_FPInput>().enabled);
	}

	[Fact]
	public void TriggerBoxTakesItsFlagAndIsDestroyedOnEnterOnlyWithIt () {
		TriggerBox box = Find("TriggerBox").GetComponent<TriggerBox>();
		Assert.True(box.destroyOnOtherTrigger);
		box.destroyOnOtherTrigger = false;
		Run("enter TriggerBox");
		Assert.NotNull(Find("TriggerBox"));
		box.destroyOnOtherTrigger = true;
		Run("enter TriggerBox");
		Assert.Null(Find("TriggerBox"));
		Assert.True(box == null);
	}
}
