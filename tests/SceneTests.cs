/*
 * Checks scene scripts outside flight: the menu's settings buttons and the levels they ask for,
 * the shadow and chase camera that follow the b52, the sky and sun chosen from a saved
 * LightNumber, and the Timer's period. Each test builds its own Host and runs one or more frames
 * before reading state. FloatComparer lets float sequences match within 0.001.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneTests
{
    [Fact]
    public void SettingsButtonFitsTheScreenShowsHoverWhilePressedAndAsksForLevel5()
    {
        var host = new Host("menu");
        host.Line("");
        var button = GameObject.Find("SettingsButton").GetComponent<SettingsButton>();
        var inset = button.guiTexture.pixelInset;
        // The inset is checked after one frame against fixed numbers, using FloatComparer's 0.001
        // tolerance.
        Assert.Equal(new[] { -340.8f, -480f, 213f, 120f }, new[] { inset.x, inset.y, inset.width, inset.height }, new FloatComparer());
        Assert.Same(button.normalTex, button.guiTexture.texture);

        // While the touch is held, the hover texture shows and level 5 is asked for. The empty
        // frame after it lifts the touch and restores the normal texture.
        host.Line("touch SettingsButton 10 10");
        Assert.Same(button.hoverTex, button.guiTexture.texture);
        Assert.Equal(5, Application.levelAsked);
        host.Line("");
        Assert.Same(button.normalTex, button.guiTexture.texture);
    }

    [Theory]
    [InlineData("SettingsSensitivityButton", 6)]
    [InlineData("SettingsEnvironmentButton", 7)]
    [InlineData("SettingsPhysicsButton", 8)]
    [InlineData("SettingsModeButton", 9)]
    public void SettingsMenuButtonAsksForItsLevel(string button, int level)
    {
        new Host("menu").Line("click " + button);
        Assert.Equal(level, Application.levelAsked);
    }

    [Fact]
    public void ShadowTakesTheAircraftsXAndZAndKeepsItsHeight()
    {
        var host = new Host("b52");
        // The shadow keeps its own height of 0.5 and copies only x and z from the aircraft at (12,
        // 40, -7).
        Scenes.Part("Shadow").position = new Vector3(0, 0.5f, 0);
        Scenes.Part("b52").position = new Vector3(12, 40, -7);
        host.Line("");
        Assert.Equal(new Vector3(12, 0.5f, -7), Scenes.Part("Shadow").position);
    }

    [Fact]
    public void SunShadowsStayOffWithoutShadowSupport()
    {
        new Host("b52").Line("");
        Assert.Equal(LightShadows.None, GameObject.Find("Sun").GetComponent<Light>().shadows);
    }

    [Theory]
    [InlineData("LightNumber=2", "overcast", 0.7f)]
    [InlineData(null, "afternoon", 0.8f)]
    public void SavedLightNumberPicksSkyAndSun(string setting, string sky, float intensity)
    {
        // A null setting builds the Host with no saved values, so LightNumber is absent and the
        // afternoon sky at 0.8 is expected. The sun's position is the same either way.
        new Host("b52", setting == null ? new string[0] : new[] { setting }).Line("");
        Assert.Equal(sky, RenderSettings.skybox.name);
        Assert.Equal(intensity, GameObject.Find("Sun").GetComponent<Light>().intensity);
        Assert.Equal(new Vector3(61, 10, -824), Scenes.Part("Sun").position);
    }

    [Fact]
    public void ChaseCameraSits30BehindTheTargetAndLooksAtIt()
    {
        var host = new Host("b52");
        // With the target at z 10, a camera 30 behind sits at z -20, and its forward axis points
        // along +z.
        Scenes.Part("b52").position = new Vector3(0, 0, 10);
        host.Line("");
        var camera = Scenes.Part("Camera");
        Assert.Equal(new Vector3(0, 0, -20), camera.position);
        var forward = camera.rotation * Vector3.forward;
        Assert.Equal(new[] { 0f, 0f, 1f }, new[] { forward.x, forward.y, forward.z }, new FloatComparer());
    }

    [Fact]
    public void TimerIteratesOnTheFrameAfterEachPeriod()
    {
        var host = Scenes.Flight("b52");
        var frames = new List<int>();
        // Timer.iterate is sampled after each of 25 frames. It is set first on frame 2 and then
        // again about every ten frames, three times in all.
        for (int frame = 1; frame <= 25; frame++)
        {
            host.Line("");
            if (Timer.iterate) frames.Add(frame);
        }
        // Frames are 0.02 s apart, so a period is ten frames, give or take one for rounding.
        Assert.Equal(3, frames.Count);
        Assert.Equal(2, frames[0]);
        Assert.InRange(frames[1] - frames[0], 9, 11);
        Assert.InRange(frames[2] - frames[1], 9, 11);
    }

    class FloatComparer : IEqualityComparer<float>
    {
        public bool Equals(float a, float b) => System.Math.Abs(a - b) < 0.001f;
        /// <summary>
        /// Every value hashes to 0, so only Equals, with its 0.001 tolerance, decides a match.
        /// </summary>
        public int GetHashCode(float value) => 0;
    }
}
