// Opens the loaders' protected Load to the tests and captures what a load writes to the error
// output.
using System;
using System.Collections.Generic;
using System.IO;
using Il2CppAssets.Scripts.Models.Towers;
using UltimateCrosspathing.Loaders;
using Xunit;

// The tests swap the process's error output, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Loaders.Tests
{
    sealed class OpenDesperadoLoader : DesperadoLoader
    {
        public TowerModel? Read(byte[] bytes) => Load(bytes);
    }

    sealed class OpenSuperMonkeyBeaconLoader : SuperMonkeyBeaconLoader
    {
        public TowerModel? Read(byte[] bytes) => Load(bytes);
    }

    sealed class OpenTechBotPrimeLoader : TechBotPrimeLoader
    {
        public TowerModel? Read(byte[] bytes) => Load(bytes);
    }

    static class Harness
    {
        /// <summary>
        /// Each loader's plan, and a call of its Load on a fresh loader.
        /// </summary>
        public static readonly Dictionary<string, (Plan Plan, Func<byte[], TowerModel?> Load)> Loaders = new Dictionary<string, (Plan, Func<byte[], TowerModel?>)>
        {
            ["Desperado"] = (TowerStream.Desperado, bytes => new OpenDesperadoLoader().Read(bytes)),
            ["SuperMonkeyBeacon"] = (TowerStream.SuperMonkeyBeacon, bytes => new OpenSuperMonkeyBeaconLoader().Read(bytes)),
            ["TechBotPrime"] = (TowerStream.TechBotPrime, bytes => new OpenTechBotPrimeLoader().Read(bytes)),
        };

        public static string ErrorOutput(Action action)
        {
            TextWriter original = Console.Error;
            var captured = new StringWriter();
            Console.SetError(captured);
            try
            {
                action();
            }
            finally
            {
                Console.SetError(original);
            }
            return captured.ToString();
        }

        /// <summary>
        /// Loads the stream through the named loader's Load and checks that it read the stream
        /// exactly, with nothing on the error output.
        /// </summary>
        public static TowerModel Load(string loader, TowerStream stream)
        {
            TowerModel? tower = null;
            Assert.Equal("", ErrorOutput(() => tower = Loaders[loader].Load(stream.ToBytes())));
            Assert.NotNull(tower);
            return tower!;
        }
    }
}
