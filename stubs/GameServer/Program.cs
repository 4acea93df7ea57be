// Stand-in for the game server, run as a console program: listens on loopback on the port given
// on the command line (default: the port of the first entry of serverlist.json) and reads commands.
using System;
using System.IO;
using System.Linq;
using LitJson;

public static class Program
{
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort();
        GameServer server = new GameServer(port);
        server.Start();
        Console.WriteLine("game server stand-in on 127.0.0.1:" + server.Port);
        Console.WriteLine("commands: drop | down | up | chest ID NUM [ID NUM ...] | turncard [ID NUM ...] (4 pairs, zero-padded) | quit");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            switch (words[0])
            {
                case "drop":
                    server.Drop();
                    break;
                case "down":
                    server.Stop();
                    break;
                case "up":
                    server.Start();
                    break;
                case "chest":
                    server.SendChest(words.Skip(1).Select(uint.Parse).ToArray());
                    break;
                case "turncard":
                    server.SendTurnCard(words.Skip(1).Select(int.Parse).ToArray());
                    break;
                case "quit":
                    server.Stop();
                    return;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        // With no console left (input closed or redirected), it serves until it is stopped.
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }

    private static int DefaultPort()
    {
        JsonData list = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "serverlist.json")));
        return (int)list["servers"][0]["ser_port"];
    }
}
