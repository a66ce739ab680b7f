// Replacement for the companion library mod Ariandel.AriandelLibrary.
using Verse;

namespace AriandelLibrary;

/// <summary>
/// Maps static IDs to pawn ThingIDs; unregistered IDs read as empty strings.
/// </summary>
public class AriandelLibrary_GameComponent_VoidPawnManager
{
    public static AriandelLibrary_GameComponent_VoidPawnManager Instance;
    private Dictionary<string, string> realIDs = new();

    public AriandelLibrary_GameComponent_VoidPawnManager() => Instance = this;
    public string GetRealID(string staticID) => realIDs.GetValueOrDefault(staticID, "");
    public void RegisterSpecialPawn(string staticID, Pawn pawn) => realIDs[staticID] = pawn.ThingID;
}

public static class SpecialPawnRegistry
{
    public static Dictionary<PawnKindDef, string> StaticIDs = new();
    public static string GetStaticID(PawnKindDef kind) => StaticIDs.GetValueOrDefault(kind);
}
