using System;

// The start: loads the scene with the build index given (4 when none), runs its first frame, then
// plays it from one command a line on standard input, printing what a player sees after each.
Scenes.Load(args.Length > 0 ? int.Parse(args[0]) : 4);
Console.WriteLine(Commands.Status());
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    Commands.Run(line);
    Console.WriteLine(Commands.Status());
}
