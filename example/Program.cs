using System.Runtime.CompilerServices;
using AriandelLibrary;
using AriandelLibraryFix;
using RimWorld;
using Verse;

ModsConfig.ActiveModIds.Add("Ariandel.AriandelLibrary");
var manager = new AriandelLibrary_GameComponent_VoidPawnManager();
foreach (var type in typeof(AriandelLibraryFixInit).Assembly.GetTypes())
    if (type.IsDefined(typeof(StaticConstructorOnStartupAttribute), false)) RuntimeHelpers.RunClassConstructor(type.TypeHandle);

var marked = new PawnKindDef { defName = "VoidKnight", modExtensions = { new AriandelLibraryFixExtension() } };
SpecialPawnRegistry.StaticIDs[marked] = "Knight";
var first = new Pawn { kindDef = marked };
foreach (var pawn in new[] { first, first, new Pawn { kindDef = marked }, new Pawn { kindDef = new PawnKindDef() } })
    pawn.SetFaction(Faction.OfPlayer);
new Pawn { kindDef = marked }.SetFaction(new Faction());
Console.WriteLine($"Knight: {manager.GetRealID("Knight")}, first pawn: {first.ThingID}");
