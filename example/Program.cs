// The host's part: starts the game and turns typed commands (standard input, one a line) into the player's input.
Session session = new Session();
session.Start();
string line;
while ((line = System.Console.ReadLine()) != null)
{
    System.Console.WriteLine("> " + line);
    if (!session.Run(line))
    {
        break;
    }
}
