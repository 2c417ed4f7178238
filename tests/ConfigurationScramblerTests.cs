using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace ScramblingUtilities.Tests
{
    public class ConfigurationScramblerTests
    {
        [Fact]
        public void ScrambleReturnsHelperTextAndHandsOnArraySize()
        {
            // "abc" is 61 62 63; each byte mixed with the stand-in's key 5A.
            Assert.Equal("3B3839", ConfigurationScrambler.Scramble("abc", 7));
            var error = Assert.Throws<TargetInvocationException>(() => ConfigurationScrambler.Scramble("abc", 6));
            Assert.IsType<ArgumentException>(error.InnerException);
        }

        [Fact]
        public void HalfBuiltWrapperFinalizesQuietly()
        {
            // An assembly without CfgScrambler makes the constructor throw; the finalizer still runs.
            var wrapper = typeof(ConfigurationScrambler).Assembly.GetType("ScramblingUtilities.ScramblerWrapper");
            Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(wrapper, typeof(Assert).Assembly));
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        [Fact]
        public void BitnessFolderLeadsPathOnce()
        {
            ConfigurationScrambler.Scramble("abc", 7);
            var folder = Path.Combine(Path.GetDirectoryName(typeof(ConfigurationScrambler).Assembly.Location), "64Bit");
            var entries = Environment.GetEnvironmentVariable("PATH").Split(Path.PathSeparator);
            Assert.Equal(folder, entries[0]);
            Assert.Single(entries, e => e == folder);
        }
    }
}
