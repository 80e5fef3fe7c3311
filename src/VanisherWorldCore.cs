/*
 * Hides map labels by patching the pawn overlay drawing method with a prefix and postfix that set
 * and clear a shared static flag, and patching the label-drawing method with a prefix that skips
 * the original call while that flag is set. All patching runs once, in the static constructor at
 * game startup. If a target method is not found, its patch is skipped without notice, and any
 * exception is logged rather than rethrown.
 */
using Verse;
using RimWorld;
using HarmonyLib;
using System.Reflection;
using System.Collections.Generic;
using System;
using UnityEngine;

namespace PawnNameVanisherWorld
{
    [StaticConstructorOnStartup]
    public static class VanisherWorldCore
    {
        /// <summary>
        /// This flag is true only between the overlay prefix and postfix, so label calls made
        /// outside that window, such as for portraits, run normally.
        /// </summary>
        public static bool IsDrawingMapOverlay = false;

        static VanisherWorldCore()
        {
            Harmony harmony = new Harmony("sentinel.pawn.vanisher.world");

            try
            {
                // 1. 진입점 감지 전략
                Type overlayType = typeof(PawnUIOverlay);
                MethodInfo drawPawnGUIOverlay = AccessTools.Method(overlayType, "DrawPawnGUIOverlay");
                
                if (drawPawnGUIOverlay != null)
                {
                    harmony.Patch(drawPawnGUIOverlay,
                        prefix: new HarmonyMethod(typeof(VanisherWorldCore), nameof(Prefix_DrawPawnGUIOverlay)),
                        postfix: new HarmonyMethod(typeof(VanisherWorldCore), nameof(Postfix_DrawPawnGUIOverlay))
                    );
                }

                // 2. 실제 그리기 로직 방어 (Mute)
                // 시그니처가 맞지 않을 수 있으므로 명시적으로 찾되, 실패 시에만 이름으로 다시 찾음
                MethodInfo drawPawnLabel = AccessTools.Method(typeof(GenMapUI), "DrawPawnLabel", new Type[] { typeof(Pawn), typeof(Vector2), typeof(float), typeof(float), typeof(Dictionary<string, string>), typeof(GameFont), typeof(bool), typeof(bool) });
                
                // The exact parameter list is tried first; if no method matches it, the fallback
                // matches by name alone.
                if (drawPawnLabel == null) 
                    drawPawnLabel = AccessTools.Method(typeof(GenMapUI), "DrawPawnLabel");

                if (drawPawnLabel != null)
                {
                    harmony.Patch(drawPawnLabel,
                        prefix: new HarmonyMethod(typeof(VanisherWorldCore), nameof(Prefix_Mute))
                    );
                    Log.Message("[Pawn Name Vanisher - World] Surgical Mute: Map names hidden, Portrait names preserved.");
                }
            }
            catch (Exception ex)
            {
                Log.Error($"[Pawn Name Vanisher - World] Critical Failure: {ex.Message}");
            }
        }

        private static void Prefix_DrawPawnGUIOverlay()
        {
            IsDrawingMapOverlay = true;
        }

        private static void Postfix_DrawPawnGUIOverlay()
        {
            IsDrawingMapOverlay = false;
        }

        /// <summary>
        /// Harmony treats a false return from a bool prefix as a signal to skip the original
        /// method, so labels are suppressed only during the overlay pass.
        /// </summary>
        private static bool Prefix_Mute()
        {
            // 맵 상에서 DrawPawnGUIOverlay 호출 중일 때만 원본 메서드 스킵
            if (IsDrawingMapOverlay)
            {
                return false; // 원본 DrawPawnLabel 실행 중지
            }
            return true; // 초상화 등 다른 곳에서는 정상 실행
        }
    }
}
