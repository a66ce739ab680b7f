// Stand-in for the game's RimWorld.Faction.
namespace RimWorld;

public class Faction
{
    public static readonly Faction OfPlayer = new();
}
