// Does the game's part: runs the mod's startup classes, then draws each named pawn's map overlay
// and its portrait label.
using System.Linq;
using System.Runtime.CompilerServices;
using RimWorld;
using Verse;

if (args.Length == 0)
{
    System.Console.WriteLine("usage: dotnet run --project example -- NAME [NAME ...]");
    return 1;
}
foreach (var type in typeof(PawnNameVanisherWorld.VanisherWorldCore).Assembly.GetTypes()
    .Where(t => t.IsDefined(typeof(StaticConstructorOnStartupAttribute), false)))
    RuntimeHelpers.RunClassConstructor(type.TypeHandle);
foreach (string name in args)
{
    var pawn = new Pawn(name);
    System.Console.Write("map overlay: ");
    new PawnUIOverlay(pawn).DrawPawnGUIOverlay();
    System.Console.Write("\nportrait: ");
    GenMapUI.DrawPawnLabel(pawn);
}
return 0;
