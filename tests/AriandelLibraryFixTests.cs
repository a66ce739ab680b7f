/*
 * xUnit tests of how the fix reacts when a pawn gets a faction: Join registers a static ID for a
 * fresh kind and calls SetFaction, and each test checks what the manager recorded under that ID.
 * The registry, the mod list and Current.Game are static, so changes to them outlast a test.
 */
using System.Runtime.CompilerServices;
using AriandelLibrary;
using AriandelLibraryFix;
using RimWorld;
using Verse;
using Xunit;

public class AriandelLibraryFixTests
{
    /// <summary>
    /// xUnit creates a new instance per test, so each test gets a fresh manager, and that manager
    /// becomes the static Instance.
    /// </summary>
    private AriandelLibrary_GameComponent_VoidPawnManager manager = new();

    public AriandelLibraryFixTests()
    {
        ModsConfig.ActiveModIds.Add("Ariandel.AriandelLibrary");
        RuntimeHelpers.RunClassConstructor(typeof(AriandelLibraryFixInit).TypeHandle);
    }

    private static Pawn Join(string staticID, bool marked = true, Faction faction = null, bool dead = false, bool destroyed = false)
    {
        var pawn = new Pawn { kindDef = new PawnKindDef(), Dead = dead, Destroyed = destroyed };
        if (marked) pawn.kindDef.modExtensions.Add(new AriandelLibraryFixExtension());
        SpecialPawnRegistry.StaticIDs[pawn.kindDef] = staticID;
        pawn.SetFaction(faction ?? Faction.OfPlayer);
        return pawn;
    }

    [Fact]
    public void StartupPatchRegistersMarkedPawnJoiningPlayer()
    {
        Assert.Equal(Join("Joins").ThingID, manager.GetRealID("Joins"));
    }

    [Fact]
    public void EachPawnIsHandledOnce()
    {
        var first = Join("Twice");
        new Pawn { kindDef = first.kindDef }.SetFaction(Faction.OfPlayer);
        Assert.Equal(first.ThingID, manager.GetRealID("Twice"));
        // The pawn joins while the mod is inactive and stays unregistered even after reactivation;
        // only once Current.Game is assigned does a later SetFaction register it.
        ModsConfig.ActiveModIds.Clear();
        var early = Join("Early");
        ModsConfig.ActiveModIds.Add("Ariandel.AriandelLibrary");
        early.SetFaction(Faction.OfPlayer);
        Assert.Empty(manager.GetRealID("Early"));
        Current.Game = new Game();
        early.SetFaction(Faction.OfPlayer);
        Assert.Equal(early.ThingID, manager.GetRealID("Early"));
    }

    [Fact]
    public void PostfixSkipsDeadDestroyedUnmarkedAndNonPlayerPawns()
    {
        Join("Skipped", dead: true);
        Join("Skipped", destroyed: true);
        Join("Skipped", faction: new Faction());
        Join("Skipped", marked: false);
        Assert.Empty(manager.GetRealID("Skipped"));
    }

    [Fact]
    public void TryRegisterSkipsWithoutStaticIDOrManager()
    {
        // No assertion: the test passes if a null static ID or a cleared Instance causes no
        // exception.
        Join(null);
        AriandelLibrary_GameComponent_VoidPawnManager.Instance = null;
        Join("NoManager");
    }
}
