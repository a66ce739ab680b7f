/*
 * Marks the library mod active, creates the pawn manager and runs the fix's static initializer,
 * then gives a marked pawn the player faction and prints the ID the manager recorded for it.
 */
using System.Runtime.CompilerServices;
using AriandelLibrary;
using AriandelLibraryFix;
using RimWorld;
using Verse;

ModsConfig.ActiveModIds.Add("Ariandel.AriandelLibrary");
var manager = new AriandelLibrary_GameComponent_VoidPawnManager();
RuntimeHelpers.RunClassConstructor(typeof(AriandelLibraryFixInit).TypeHandle);

var marked = new PawnKindDef { defName = "VoidKnight", modExtensions = { new AriandelLibraryFixExtension() } };
SpecialPawnRegistry.StaticIDs[marked] = "Knight";
new Pawn { kindDef = marked }.SetFaction(Faction.OfPlayer);
Console.WriteLine($"Knight: {manager.GetRealID("Knight")}");
