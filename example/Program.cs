using System;
using ScramblingUtilities;

namespace Example
{
    internal class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine(ConfigurationScrambler.Scramble(args[0], uint.Parse(args[1])));
        }
    }
}
