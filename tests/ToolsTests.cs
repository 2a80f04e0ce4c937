/*
 * xUnit tests build a scene with SceneFixture, advance it frame by frame with EngineLoop, then
 * read back UI text, transforms, colors and shader properties. Each test disposes its own fixture
 * through a using declaration. Static state that outlives the fixture (Input flags, PC.objMontage,
 * ModulesAuthorization handlers) is set back before a test ends. The last test needs no scene and
 * calls list, event and text helpers directly.
 */
using System;
using System.Collections.Generic;
using OneShot.Managers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zalnorel.Global;

public class ToolsTests
{
    [Fact]
    public void DataFieldShowsTheUnitAndReadsACommaOrADot()
    {
        using var fixture = new SceneFixture();
        var data = fixture.Scene.Get<InputField_DATA>("DataField");
        // The unit is appended as given, leading space included, so 12.5 with " m" shows "12.5 m".
        data.SetValue(12.5f, " m");
        Assert.Equal("12.5 m", fixture.Scene.Get<InputField>("DataField").text);
        // The text is edited directly with a comma separator, so RefreshValue must re-read it;
        // "7,25 m" yields 7.25 and the unit is ignored.
        fixture.Scene.Get<InputField>("DataField").text = "7,25 m";
        data.RefreshValue();
        Assert.Equal(7.25f, data.GetValue());
        data.SetEmpty();
        Assert.Equal("", fixture.Scene.Get<InputField>("DataField").text);
        Assert.Equal(12.5f, PC.objMode2d.TakeFloatFromString("12.5"));
    }

    [Fact]
    public void FiltersKeepNumbersAndLeaveTextWithAUnit()
    {
        using var fixture = new SceneFixture();
        var positive = fixture.Scene.Get<InputField>("FilterField");
        var negative = fixture.Scene.Get<InputField>("NegativeField");
        // Both fields get the same input: the positive filter drops letters and the minus sign,
        // the negative one keeps the minus, and both keep comma and dot.
        positive.text = "a-1b,2.3";
        negative.text = "a-1b,2.3";
        Assert.Equal(("1,2.3", "-1,2.3"), (positive.text, negative.text));
        // A number followed by a unit is left as typed, not filtered down to 4.
        positive.text = "4 m";
        Assert.Equal("4 m", positive.text);
    }

    [Fact]
    public void LegendCopiesOnKeyScalesWhileHeldBlinksAndFollowsItsPool()
    {
        using var fixture = new SceneFixture();
        fixture.Scene.Get<Text>("LegendSource").text = "Piscine";
        // One frame does not yet copy the source text into the legend, and the background scale
        // reads 0.2.
        fixture.Scene.Get<Slider>("Slider").value = 100f;
        EngineLoop.RunFrame();
        Assert.NotEqual("Piscine", fixture.Scene.Get<Text>("Legend").text);
        Assert.Equal(0.2f, fixture.Scene["LegendBackground"].transform.localScale.x, 3);

        // A key press with the primary button held makes the next frame copy the text and double
        // the scale to 0.4.
        Input.anyKeyDown = Input.primaryButtonHeld = true;
        fixture.Scene.Get<Legend>("PoolLegend").SetPool(fixture.Scene["Pool"].transform);
        // The pool moves after SetPool, so the legend must follow it next frame: x 5 and y 6 kept,
        // z set to -2.
        fixture.Scene["Pool"].transform.localPosition = new Vector3(5f, 6f, 0f);
        fixture.Scene.Get<Legend>("Legend").Activate();
        EngineLoop.RunFrame();
        // Input flags are static, so they are cleared before the blink frames run.
        Input.anyKeyDown = Input.primaryButtonHeld = false;
        Assert.Equal("Piscine", fixture.Scene.Get<Text>("Legend").text);
        Assert.Equal(0.4f, fixture.Scene["LegendBackground"].transform.localScale.x, 3);
        Assert.Equal(0.4f, fixture.Scene["PoolLegend"].transform.localScale.x, 3);
        Assert.Equal(new Vector3(5f, 6f, -2f), fixture.Scene["PoolLegend"].transform.localPosition);
        Assert.Equal(Color.green, fixture.Scene.Get<Image>("LegendButton").color);
        Assert.True(fixture.Scene.Get<Slider>("Slider").interactable);
        // Over 50 frames the background must show exactly green and clear, no other color.
        var colors = new HashSet<Color>();
        for (int i = 0; i < 50; i++)
        {
            EngineLoop.RunFrame();
            colors.Add(fixture.Scene.Get<Image>("LegendBackground").color);
        }
        Assert.True(colors.SetEquals(new[] { Color.green, Color.clear }));

        fixture.Scene["Legend"].SetActive(false);
        Assert.False(fixture.Scene.Get<MapObjectsCarrier>("Carrier").CheckRelocatability());
        Assert.False(fixture.Scene.Get<Slider>("Slider").interactable);
    }

    [Fact]
    public void MaskBoundsAreTheMaskRectangleOnScreenRotatedOrNot()
    {
        using var fixture = new SceneFixture();
        var block = new MaterialPropertyBlock();
        Transform mask = fixture.Scene["MaskPanel"].transform;
        fixture.Scene.Get<LineRenderer>("Line").GetPropertyBlock(block);
        // The vector holds 1060,590 and 1360,790: a 300 by 200 box centred on 1210,690.
        Assert.Equal(new Vector4(1060f, 590f, 1360f, 790f), block.GetVector(Shader.PropertyToID("_MaskBounds")));

        mask.localRotation = Quaternion.Euler(0f, 0f, 90f);
        EngineLoop.RunFrame();
        fixture.Scene.Get<LineRenderer>("Line").GetPropertyBlock(block);
        Vector4 bounds = block.GetVector(Shader.PropertyToID("_MaskBounds"));
        // After a 90 degree turn the centre stays and width and height swap: 1210±100 gives 1110
        // and 1310, 690±150 gives 540 and 840. Rounding absorbs float error from the rotation.
        Assert.Equal(new[] { 1110f, 540f, 1310f, 840f }, new[] { MathF.Round(bounds.x), MathF.Round(bounds.y), MathF.Round(bounds.z), MathF.Round(bounds.w) });
    }

    [Fact]
    public void MemoryLimitRaisesTheAlertOnceEnabledAndNotWhileTheMontageLoads()
    {
        using var fixture = new SceneFixture();
        var memory = fixture.Scene.Get<MemoryController>("MemoryController");
        // The flag alone raises no alert while the component is disabled.
        memory.MemoryLimitReached = true;
        EngineLoop.RunFrame();
        Assert.False(memory.AlertMemoryLimitReached);
        memory.enabled = true;
        // Even when enabled, the alert waits while the montage loads objects.
        PC.objMontage.IsLoadingObjects = true;
        EngineLoop.RunFrame();
        Assert.False(memory.AlertMemoryLimitReached);
        PC.objMontage.IsLoadingObjects = false;
        EngineLoop.RunFrame();
        Assert.True(memory.AlertMemoryLimitReached);

        // A memory warning keeps both flags set; ClearMemory(true, true) resets both once the
        // coroutine finishes.
        fixture.Scene["MemoryController"].SendMessage("receivedMemoryWarning", null);
        EngineLoop.RunUntilIdle();
        Assert.True(memory.AlertMemoryLimitReached && memory.MemoryLimitReached);
        memory.StartCoroutine(MemoryController.ClearMemory(true, true));
        EngineLoop.RunUntilIdle();
        Assert.False(memory.AlertMemoryLimitReached || memory.MemoryLimitReached);
    }

    [Fact]
    public void SwitchAuthorizationAndSafeNames()
    {
        var list = new List<int> { 1, 2, 3 };
        list.Switch(0, 2);
        Assert.Equal(new[] { 3, 2, 1 }, list);
        // An index equal to the count throws and leaves the list unchanged.
        Assert.Throws<ArgumentOutOfRangeException>(() => list.Switch(0, 3));
        Assert.Equal(new[] { 3, 2, 1 }, list);

        // Firing with no handler attached must not throw.
        ModulesAuthorization.FireAuthorizeModule("DP", true);
        (string, bool) received = default;
        Action<string, bool> handler = (module, allowed) => received = (module, allowed);
        ModulesAuthorization.moduleAuth += handler;
        ModulesAuthorization.FireAuthorizeModule("DP", true);
        ModulesAuthorization.moduleAuth -= handler;
        Assert.Equal(("DP", true), received);

        // The hyphen and ü become underscores; the space and é, è, à, ç are kept.
        Assert.Equal("a_b éèàç_", TextUtils.FixAlphaNumeric("a-b éèàçü"));
    }
}
