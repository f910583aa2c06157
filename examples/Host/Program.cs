using System;
using System.IO;
using UnityEngine;

namespace Host
{
    // The engine's player for the stand-in: starts in the arcade level, loads the scene named on the
    // command line, then runs the commands on standard input.
    // Options: --data DIR (persistentDataPath; a new empty folder by default), --language NAME.
    public static class Program
    {
        public static void Main(string[] args)
        {
            string data = null, scene = null;
            var language = SystemLanguage.English;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data") data = args[++i];
                else if (args[i] == "--language") language = Enum.Parse<SystemLanguage>(args[++i], true);
                else scene = args[i];
            }
            if (data == null) data = Path.Combine(Path.GetTempPath(), "chicken-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);

            var session = new Session(data, language);
            if (scene != null) session.Load(scene);

            string line;
            while ((line = Console.ReadLine()) != null) session.Run(line);
        }
    }
}
