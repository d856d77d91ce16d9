/*
 * Reads script lines from a file or from standard input, with an optional screen size. It starts
 * the level Menu1.levelgo names and feeds each numbered line to Host until the input or the run
 * ends. Bad usage exits with 2.
 */
using System;
using System.IO;
using UnityEngine;

// The start: dotnet run --project example -- INPUT [WIDTH HEIGHT]
if (args.Length != 1 && args.Length != 3)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- INPUT [WIDTH HEIGHT]   (INPUT a file, or - for standard input)");
    return 2;
}
if (args.Length == 3)
{
    Screen.width = int.Parse(args[1]);
    Screen.height = int.Parse(args[2]);
}
using var input = args[0] == "-" ? Console.In : new StreamReader(args[0]);
Menu1.levelgo = 1;
var host = new Host(Console.Out);
string line;
for (int number = 1; !host.Ended && (line = input.ReadLine()) != null; number++) host.Line(line, number);
return 0;
