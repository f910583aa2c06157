using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // A run of the program in a data folder of its own, through the host's session and scene builders.
    public class Game : IDisposable
    {
        /// <summary>
        /// each test gets its own data folder, so saved data never leaks between tests.
        /// </summary>
        public readonly string dataPath = Path.Combine(Path.GetTempPath(), "chicken-test-" + Guid.NewGuid().ToString("N"));
        public Session session;

        public Game()
        {
            Directory.CreateDirectory(dataPath);
            Start();
        }

        // the program starts again with the same saved data
        public void Start() => session = new Session(dataPath);

        public void Run(params string[] lines)
        {
            foreach (var line in lines) session.Run(line);
        }

        public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

        public void Dispose()
        {
            // Player is reset before the folder is deleted; tests run one at a time, so nothing
            // else uses either meanwhile.
            Player.Reset();
            Directory.Delete(dataPath, true);
        }
    }
}
