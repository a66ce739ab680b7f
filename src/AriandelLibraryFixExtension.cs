/*
 * Registers pawns of specially marked kinds with the companion library's special-pawn manager when
 * they join the player. At startup, a static constructor attaches a Harmony postfix to
 * Pawn.SetFaction, and that postfix filters the pawn before handing it to TryRegister. A static
 * set of ThingIDs makes each pawn reach TryRegister at most once per game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RimWorld;
using Verse;
using HarmonyLib;

namespace AriandelLibraryFix
{
    /// <summary>
    /// Carries no data; only its presence on a pawn kind's def matters, as checked in OnSetFaction.
    /// </summary>
    public class AriandelLibraryFixExtension : DefModExtension
    {
    }

    [StaticConstructorOnStartup]
    public static class AriandelLibraryFixInit
    {
        private static HashSet<string> registeredPawns = new HashSet<string>();
        private static Game registeredGame;

        static AriandelLibraryFixInit()
        {
            var harmony = new Harmony("YourName.AriandelLibraryFix");
            MethodInfo setFactionMethod = typeof(Pawn).GetMethod("SetFaction");
            if (setFactionMethod != null)
            {
                // Priority.Last runs this postfix after other postfixes on SetFaction.
                harmony.Patch(setFactionMethod, postfix: new HarmonyMethod(typeof(AriandelLibraryFixInit), nameof(OnSetFaction)) { priority = Priority.Last });
                Log.Message("[AriandelLibraryFix] Harmony补丁已应用");
            }
            else
            {
                Log.Error("[AriandelLibraryFix] 找不到方法: Pawn.SetFaction");
            }
        }

        public static void OnSetFaction(Pawn __instance, Faction newFaction, Pawn recruiter)
        {
            if (registeredGame != Current.Game) { registeredPawns.Clear(); registeredGame = Current.Game; }
            // The cheap ThingID lookup comes next, so later faction changes of an already handled
            // pawn skip every other check.
            if (registeredPawns.Contains(__instance.ThingID)) return;
            if (__instance.Dead || __instance.DestroyedOrNull()) return;
            if (__instance.kindDef == null) return;
            if (newFaction != Faction.OfPlayer) return;

            if (!__instance.kindDef.HasModExtension<AriandelLibraryFixExtension>()) return;

            TryRegister(__instance);
            // Added even when TryRegister returned early, for example with the library inactive,
            // so that pawn is not retried in this game.
            registeredPawns.Add(__instance.ThingID);
        }

        private static void TryRegister(Pawn pawn)
        {
            if (!ModsConfig.IsActive("Ariandel.AriandelLibrary")) return;
            var mgr = AriandelLibrary.AriandelLibrary_GameComponent_VoidPawnManager.Instance;
            if (mgr == null) return;

            string staticID = AriandelLibrary.SpecialPawnRegistry.GetStaticID(pawn.kindDef);
            if (string.IsNullOrEmpty(staticID)) return;

            string existingRealID = mgr.GetRealID(staticID);
            // An existing real ID means another pawn already holds this static ID, so no second
            // pawn of the kind is registered.
            if (string.IsNullOrEmpty(existingRealID))
            {
                mgr.RegisterSpecialPawn(staticID, pawn);
                Log.Message("[AriandelLibraryFix] 成功注册: " + pawn.kindDef.defName);
            }
        }
    }
}
