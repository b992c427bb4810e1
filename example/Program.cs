// Starts the game in its main menu and reads the player's commands, one a line, until quit or the
// end of the input, which closes the game as quitting does. Saved progress lives in the player's
// local application data.
using System;
using System.IO;
using UnityEngine;

Scenes.Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SchoolBus", "PlayerPrefs.txt"));
Engine.Frame();
Console.WriteLine(Shell.Report());
string line;
while (!Engine.Quitting && (line = Console.ReadLine()) != null)
{
    if (Console.IsInputRedirected) Console.WriteLine("> " + line);
    string output = Shell.Run(line);
    if (output != "") Console.WriteLine(output);
}
if (!Engine.Quitting)
{
    Application.Quit();
    Console.WriteLine(Shell.Report());
}
