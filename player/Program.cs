// Stand-in for the Unity player: starts the first scene, then runs the commands read from standard input.
using System;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The build's pay channel (Golbal.thePayChannel), e.g. 移动基地; default: the default build's.
            string channel = Environment.GetEnvironmentVariable("GAME_PAY_CHANNEL");
            if (!string.IsNullOrEmpty(channel)) Golbal.thePayChannel = Enum.Parse<Golbal.PayChannel>(channel);
            Start(args.Length > 0 ? args[0] : "StartUp");
            string line;
            while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
                if (!Commands.Run(line)) break;
            return 0;
        }

        /// <summary>The player starting: the first scene loads and runs its first frame (Start, Update) before any input.</summary>
        public static void Start(string scene)
        {
            Scenes.RegisterAll();
            Host.LoadFirstScene(scene);
            Host.Frame();
        }
    }
}
