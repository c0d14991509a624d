using System;
using UnityEngine;

// Does Unity's part: builds the scene, runs its first frame, then one command a line.
Scene.Build();
Engine.Frame();
Console.WriteLine("Commands: click NAME, touch left|right down|up, mouse 0|1 down|up, key R, hit|leave|enter|stay TAG, move X Y, wait SECONDS, show.");
string line;
while ((line = Console.ReadLine()) != null)
{
	string reply = Commands.Run(line);
	if (reply.Length > 0)
	{
		Console.WriteLine(reply);
	}
}
