// Stand-in for the game: the Faction type the mod uses.
namespace RimWorld;

public class Faction
{
    public static readonly Faction OfPlayer = new();
}
