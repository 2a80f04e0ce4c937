/*
 * Tests the gyroscope camera control: how a gyro reading sets the camera's local rotation, how a
 * set Cancelled flag skips one call, how the screen orientation sets the rotation of the pivot
 * under GyroRig on each platform, and how exiting turns the gyro off and a later reading or
 * regained focus turns it back on.
 */
using System;
using UnityEngine;
using Xunit;
using Zalnorel.Global;

public class GyroControlTests
{
    [Fact]
    public void GyroKeepsPitchPutsBackTheYawAndSkipsOneCancelledCall()
    {
        using var fixture = new SceneFixture();
        Transform camera = fixture.Scene["GyroCamera"].transform;
        Transform pivot = fixture.Scene["GyroRig"].transform.GetChild(1);
        Assert.Equal("GyroPivot", pivot.gameObject.name);
        var gyro = camera.GetComponent<GyroControl>();

        // With Cancelled set, the identity reading is skipped: the 75 degree yaw stays and LIPH
        // stays false.
        camera.localRotation = Quaternion.Euler(10f, 75f, 0f);
        gyro.Cancelled = true;
        gyro.CalculateFromGyroData(Quaternion.identity);
        Assert.Equal(75f, camera.localRotation.eulerAngles.y, 3);
        Assert.False(PC.objSceneControl.LIPH);

        // The next call is not skipped, so Cancelled lasts for a single call; the reading's pitch
        // of 20 is kept, its yaw of 50 comes out as 0, and LIPH becomes true.
        gyro.CalculateFromGyroData(Quaternion.Euler(20f, 50f, 0f));
        Assert.Equal(20f, camera.localRotation.eulerAngles.x, 3);
        Assert.Equal(0f, camera.localRotation.eulerAngles.y, 3);
        Assert.True(PC.objSceneControl.LIPH);
    }

    [Fact]
    public void OrientationSetsThePivotAndExitRebuildsIt()
    {
        using var fixture = new SceneFixture();
        var gyro = fixture.Scene.Get<GyroControl>("GyroCamera");
        Transform pivot = fixture.Scene["GyroRig"].transform.GetChild(1);
        // Portrait leaves the pivot at identity on both platforms; LandscapeRight gives a local
        // 90, 90, 0 on iPhone and a world rotation equal to Euler(90, 90, 90) on Android.
        Screen.orientation = ScreenOrientation.Portrait;
        gyro.InitGyroIPhone();
        gyro.InitGyroAndroid();
        Assert.Equal(Quaternion.identity, pivot.localRotation);
        Screen.orientation = ScreenOrientation.LandscapeRight;
        gyro.InitGyroIPhone();
        Assert.Equal(new Vector3(90f, 90f, 0f), Round(pivot.localRotation.eulerAngles));
        gyro.InitGyroAndroid();
        Assert.Equal(Round(Quaternion.Euler(90f, 90f, 90f).eulerAngles), Round(pivot.eulerAngles));

        // ExitGyro turns the gyro off at once, but the pivot is only destroyed once a frame runs;
        // the GameObject used as a bool is false after destruction.
        gyro.ExitGyro();
        Assert.False(Input.gyro.enabled);
        EngineLoop.RunFrame();
        Assert.False(pivot.gameObject);
        // A reading after exit turns the gyro on again and builds a new pivot, now the first child
        // of GyroRig.
        gyro.CalculateFromGyroData(Quaternion.identity);
        Assert.True(Input.gyro.enabled);
        Assert.Equal("GyroPivot", fixture.Scene["GyroRig"].transform.GetChild(0).gameObject.name);

        Input.gyro.enabled = false;
        // Regaining focus also turns a disabled gyro back on.
        fixture.Scene["GyroCamera"].SendMessage("OnApplicationFocus", true);
        Assert.True(Input.gyro.enabled);
    }

    /// <summary>
    /// Rounds each component to whole degrees, since angles read back from a quaternion carry float
    /// noise and Vector3 equality is checked per component.
    /// </summary>
    private static Vector3 Round(Vector3 v)
    {
        return new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z));
    }
}
