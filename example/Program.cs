// Starts the game as the engine would on Play: the level is laid out, one frame shows the logo screen, then
// each line of standard input is a command.
Level level = new Level ();
level.execute ("wait 0.05");
for (string line; (line = System.Console.ReadLine ()) != null; ) {
	level.execute (line);
}
