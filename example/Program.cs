// The start: the host of the game's scripts. It loads Splash, then plays one typed command a line
// from standard input until the input ends or the game quits (see README).
using System;
using UnityEngine;

Scenes.Register();
Engine.Load("Splash");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
    Commands.Run(line);
