// The host's part, which Unity plays for the game: starts at scene 0, then carries out typed
// commands, one a line, until the end of input or until the game quits.
using System;

Host.Start ();
for (string line; !Host.quit && (line = Console.ReadLine ()) != null;)
	Host.Command (line);
