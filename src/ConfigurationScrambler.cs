using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ScramblingUtilities
{
    public static class ConfigurationScrambler
    {
        private const string PathVariable = "PATH";
        private static readonly string Architecture;
        private static readonly Assembly _scramblerAssembly;

        static ConfigurationScrambler()
        {
            // PATH is extended before Load so that the bitness folder is already on the search
            // path when the helper assembly loads.
            AddEnvironmentPaths(GetPlatformSpecificDependencyPath());
            _scramblerAssembly = Load();
        }

        private static void AddEnvironmentPaths(params string[] paths)
        {
            var path = new[] {Environment.GetEnvironmentVariable(PathVariable) ?? string.Empty};
            // The helper folder goes ahead of the existing PATH, and Distinct drops exact repeats.
            // With no PATH set, the result ends in a separator.
            var newPath = string.Join(Path.PathSeparator.ToString(), paths.Concat(path).Distinct());
            Environment.SetEnvironmentVariable(PathVariable, newPath);
        }

        private static string GetPlatformSpecificDependencyPath()
        {
            var arch = Environment.Is64BitProcess ? "64" : "32";
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), $"{arch}Bit");
        }

        private static Assembly Load()
        {
            return Assembly.LoadFrom(Path.Combine(GetPlatformSpecificDependencyPath(), "cfgscrmM.dll"));
        }

        public static string Scramble(string pt, UInt32 arraySize)
        {
            using (var instance = new ScramblerWrapper(_scramblerAssembly))
                return instance.Scramble(pt, arraySize);
        }
    }
}
