// Stand-in for the game (Verse, RimWorld) and its engine (UnityEngine): only the members the mod
// calls, drawing labels by writing them to the console.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace UnityEngine
{
    public struct Vector2 { }
}

namespace Verse
{
    [AttributeUsage(AttributeTargets.Class)]
    public class StaticConstructorOnStartupAttribute : Attribute { }

    public static class Log
    {
        public static void Message(string text) => Console.WriteLine(text);
        public static void Error(string text) => Console.Error.WriteLine(text);
    }

    public class Pawn(string label)
    {
        public string Label = label;
    }

    public enum GameFont { Small }

    public static class GenMapUI
    {
        // Kept out of line, as the game's larger method is, so that its patch holds in every caller.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawPawnLabel(Pawn pawn, Vector2 pos = default, float alpha = 1f, float truncateToWidth = float.MaxValue,
            Dictionary<string, string> truncatedLabelsCache = null, GameFont font = GameFont.Small, bool alwaysDrawBg = true, bool alignCenter = true)
            => Console.WriteLine(pawn.Label);
    }
}

namespace RimWorld
{
    public class PawnUIOverlay(Verse.Pawn pawn)
    {
        public void DrawPawnGUIOverlay() => Verse.GenMapUI.DrawPawnLabel(pawn);
    }
}
