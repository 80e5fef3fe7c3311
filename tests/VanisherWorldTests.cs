/*
 * Checks the mod's Harmony patches against the console stubs: the static constructor runs the
 * mod's startup once and keeps its log, and Drawn captures what each draw call prints.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using HarmonyLib;
using PawnNameVanisherWorld;
using RimWorld;
using Verse;
using Xunit;

public class VanisherWorldTests
{
    static readonly string StartupLog;

    // Runs the mod's static constructor once, as the game does at startup.
    static VanisherWorldTests() => StartupLog = Drawn(() =>
        RuntimeHelpers.RunClassConstructor(typeof(VanisherWorldCore).TypeHandle));

    static string Drawn(Action draw)
    {
        var output = new StringWriter();
        // A fresh writer per call means the returned text holds only this draw's output.
        Console.SetOut(output);
        draw();
        return output.ToString();
    }

    [Fact]
    public void StartupAppliesBothPatchesAndLogs()
    {
        var overlay = Harmony.GetPatchInfo(AccessTools.Method(typeof(PawnUIOverlay), "DrawPawnGUIOverlay"));
        var label = Harmony.GetPatchInfo(AccessTools.Method(typeof(GenMapUI), "DrawPawnLabel"));
        var owners = overlay.Prefixes.Concat(overlay.Postfixes).Concat(label.Prefixes).Select(p => p.owner);
        Assert.Equal(new[] { "sentinel.pawn.vanisher.world" }, owners.Distinct());
        // Distinct alone would miss duplicates, so the count pins exactly three patches across the
        // two methods.
        Assert.Equal(3, owners.Count());
        Assert.Contains("Map names hidden", StartupLog);
    }

    [Fact]
    public void MapLabelIsHiddenAndFlagClearedAfterPass()
    {
        // Empty output means the overlay's label was suppressed, and the flag must then read false
        // again.
        Assert.Empty(Drawn(() => new PawnUIOverlay(new Pawn("Ann")).DrawPawnGUIOverlay()));
        Assert.False(VanisherWorldCore.IsDrawingMapOverlay);
    }

    [Fact]
    public void PortraitLabelIsDrawn()
    {
        Assert.Equal("Bob", Drawn(() => GenMapUI.DrawPawnLabel(new Pawn("Bob"))).Trim());
    }
}
