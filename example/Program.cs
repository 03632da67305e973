// The start: builds the scene, runs each typed line and prints the state after it; the end of the
// input quits.
using System;

var scene = new Scene();
string line;
while ((line = Console.ReadLine()) != null)
{
    if (line.Trim() != "") { Console.WriteLine(scene.Run(line)); }
}
scene.Quit();
