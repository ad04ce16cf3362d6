/*
 * Runs the game's helper components for a few frames through Player and checks what they leave
 * behind: the material each camera effect blitted with, the factory's material cache, the
 * frame-rate cap and its label, the wheel's spin and blur, the jelly squash and the shaded
 * animation with its callbacks. Most tests destroy the objects they build, so later tests in the
 * same process don't find them in the scene.
 */
using System.Linq;
using SolmeRix;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

/// <summary>The helper components, run by the stand-in as Unity runs them.</summary>
public class HelperTests
{
    /// <summary>
    /// Calling Ready first runs InProcess's static constructor, which points the saved-data folder
    /// at a new temporary directory before any game class reads it.
    /// </summary>
    public HelperTests() { InProcess.Ready(); }

    /// <summary>Puts the effect on a camera, runs a frame and returns the material the camera's image was blitted with.</summary>
    static Material Blit<T>(System.Action<T> set = null) where T : CC_Base
    {
        GameObject go = new GameObject("Camera " + typeof(T).Name);
        go.AddComponent<Camera>();
        T effect = go.AddComponent<T>();
        effect.shader = Shader.Find("Hidden/" + typeof(T).Name);
        if (set != null) set(effect);
        // One step runs the camera's frame, in which the effect sets its shader properties and
        // blits; the result is read from Graphics after the camera is already destroyed.
        Player.Step();
        Object.DestroyImmediate(go);
        return Graphics.lastBlitMaterial;
    }

    [Fact]
    public void TheCameraEffectsSetTheirPropertiesAndBlitOnEveryFrame()
    {
        Assert.Equal(0.5f, Blit<CC_Negative>(e => e.amount = 0.5f).GetFloat("_Amount"));
        // With amount 0 the negative effect blits nothing in that frame.
        Assert.Null(Blit<CC_Negative>(e => e.amount = 0f));
        Assert.Equal(0.35f, Blit<CC_PhotoFilter>().GetFloat("_Density"));
        Assert.Equal(4f, Blit<CC_Posterize>().GetFloat("_Levels"));
        Assert.Equal(1f / 1080, Blit<CC_Sharpen>().GetFloat("_PX"));
        Material techni = Blit<CC_Technicolor>(e => e.exposure = 6f);
        Assert.Equal(2f, techni.GetFloat("_Exposure"));
        Assert.Equal(0.75f, techni.GetVector("_Balance").x);
        Assert.Equal(0.5f, Blit<CC_WhiteBalance>().GetColor("_White").r);
        // White balance blits with pass 1, while the lookup filter below uses pass 0.
        Assert.Equal(1, Graphics.lastBlitPass);
        // One frame advances the wiggle timer by 1/60 s, compared to five decimal places.
        Assert.Equal(1f / 60, Blit<CC_Wiggle>().GetFloat("_Timer"), 5);
        // Without a lookup texture the filter doesn't blit; with one it blits at amount 1.
        Assert.Null(Blit<CC_LookupFilter>());
        Assert.Equal(1f, Blit<CC_LookupFilter>(e => e.lookupTexture = new Texture()).GetFloat("_Amount"));
        Assert.Equal(0, Graphics.lastBlitPass);
    }

    [Fact]
    public void TheMaterialFactoryMakesOneMaterialAShaderAndDestroysThemAll()
    {
        MaterialFactory factory = new MaterialFactory();
        Material bloom = factory.Get("Hidden/Post FX/Bloom");
        Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
        Assert.Equal("PostFX - Bloom", bloom.name);
        factory.Dispose();
        // The step lets the destroy from Dispose take effect, after which Unity's overloaded ==
        // reports the material as null and a further Get builds a new one.
        Player.Step();
        Assert.True(bloom == null);
        Assert.NotSame(bloom, factory.Get("Hidden/Post FX/Bloom"));
    }

    [Fact]
    public void TheFrameCountersCapTheRateAndShowTheFramesOfTheLastSecond()
    {
        GameObject go = new GameObject("FPS");
        go.AddComponent<ShowFPS>();
        // ShowFPS alone has already set the target to 60; resetting it to -1 means the 60 checked
        // after the run can only come from OnFPS.
        Assert.Equal(60, Application.targetFrameRate);
        Application.targetFrameRate = -1;
        go.AddComponent<OnFPS>();
        Player.Run(1.1f);
        Assert.Equal(60, Application.targetFrameRate);
        // Single proves one label was drawn, and its first six characters give the frames counted
        // in the last second.
        Assert.Equal("FPS:60", GUI.drawnLabels.Single().Substring(0, 6));
        Object.Destroy(go);
        Player.Step();
    }

    [Fact]
    public void TheWheelSpinsUpWhileTheUpArrowIsHeldAndItsBlurStopsAtAQuarter()
    {
        GameObject go = new GameObject("Wheel");
        go.AddComponent<Rigidbody>();
        MeshRenderer blur = go.AddComponent<MeshRenderer>();
        ExampleWheelController wheel = go.AddComponent<ExampleWheelController>();
        wheel.acceleration = 6f;
        wheel.motionVectorRenderer = blur;
        Player.Key(KeyCode.UpArrow, true);
        Player.Run(1f);
        // Held for one second at acceleration 6, the wheel spins at -6 around x, and the blur
        // follows the speed at 0.06.
        Assert.Equal(-6f, go.GetComponent<Rigidbody>().angularVelocity.x, 3);
        Assert.Equal(0.06f, blur.material.GetFloat("_MotionAmount"), 3);
        Player.Run(9f);
        Player.Key(KeyCode.UpArrow, false);
        Player.Step();
        Assert.Equal(-60f, go.GetComponent<Rigidbody>().angularVelocity.x, 1);
        // After ten seconds the speed is -60, yet the blur stops at 0.25; the speed holds one
        // frame after the key is released.
        Assert.Equal(0.25f, blur.material.GetFloat("_MotionAmount"));
        Object.Destroy(go);
        Player.Step();
    }

    [Fact]
    public void TheJellySquashesOnceAndRemovesItself()
    {
        GameObject go = new GameObject("Jelly");
        go.AddComponent<JellyAnimation>();
        Player.Run(0.1f);
        Assert.NotEqual(Vector3.one, go.transform.localScale);
        Player.Run(0.3f);
        Assert.Null(go.GetComponent<JellyAnimation>());
        Assert.Equal(1f, go.transform.localScale.y);
        Object.Destroy(go);
    }

    [Fact]
    public void AnAnimationPlaysForwardsOrBackwardsBehindAShadeOnTheGameCanvasThenCallsBack()
    {
        GameObject canvas = GameObject.Find("DQGame/GameCanvas");
        if (canvas == null)
        {
            canvas = new GameObject("GameCanvas");
            canvas.transform.SetParent(new GameObject("DQGame").transform);
        }
        Animation anm = new GameObject("Animated").AddComponent<Animation>();
        int done = 0;
        // Played forwards, the shade is still on the canvas at 0.5 s; by 1.1 s the callback has
        // run once and the shade is gone.
        AnimationExtend.Manage.playAnimation(anm, "Open", () => done++);
        Player.Run(0.5f);
        Assert.True(GameObject.Find("DQGame/GameCanvas/WindowShade") != null);
        Player.Run(0.6f);
        Assert.Equal(1, done);
        Assert.Null(GameObject.Find("DQGame/GameCanvas/WindowShade"));
        AnimationExtend.Manage.reversePlayAnimation(anm, "Open", () => done++);
        // Reversing puts the clip at its end at once, before any frame runs.
        Assert.Equal(1f, anm["Open"].normalizedTime);
        Player.Run(1.1f);
        Assert.Equal(2, done);
    }
}
