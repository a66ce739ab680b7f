// Stand-in for the game: the Verse types the mod uses.
using System.Runtime.CompilerServices;
using RimWorld;

namespace Verse;

public class DefModExtension { }

public class Def
{
    public string defName;
    public List<DefModExtension> modExtensions = new();
    public bool HasModExtension<T>() => modExtensions.Exists(e => e is T);
}

public class PawnKindDef : Def { }

public class Thing
{
    private static int count;
    public readonly string ThingID = "Thing" + ++count;
    public bool Destroyed;
}

public static class ThingExtensions
{
    public static bool DestroyedOrNull(this Thing t) => t == null || t.Destroyed;
}

public class Pawn : Thing
{
    public bool Dead;
    public PawnKindDef kindDef;

    /// <summary>
    /// Empty body: no faction is stored, unlike RimWorld, where SetFaction assigns the pawn's
    /// faction.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetFaction(Faction newFaction, Pawn recruiter = null) { }
}

public class Game { }

public static class Current
{
    public static Game Game;
}

public class StaticConstructorOnStartupAttribute : Attribute { }

public static class Log
{
    public static void Message(string text) => Console.WriteLine(text);
    public static void Error(string text) => Message(text);
}

public static class ModsConfig
{
    public static HashSet<string> ActiveModIds = new();
    public static bool IsActive(string packageId) => ActiveModIds.Contains(packageId);
}
