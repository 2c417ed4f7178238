using System;
using System.Linq;
using System.Reflection;

namespace ScramblingUtilities
{
    internal class ScramblerWrapper : IDisposable
    {
        private const string TypeName = "CfgScrambler";
        private const string ScrambleMethodName = "Scramble";
        private readonly IDisposable _instance;

        public ScramblerWrapper(Assembly scramblerAssembly)
        {
            // Matches the full type name exactly, so the type must be outside any namespace. First
            // throws if none matches.
            var scramblerType = scramblerAssembly.DefinedTypes.First(t => t.FullName.Equals(TypeName));
            // The cast throws if the type does not implement IDisposable.
            _instance = (IDisposable) Activator.CreateInstance(scramblerType);

            if (_instance == null)
                throw new InvalidOperationException($"Cannot create an instance of a type: {TypeName}");
        }

        ~ScramblerWrapper()
        {
            Dispose(false);
        }

        public string Scramble(string pt, uint arraySize)
        {
            // Resolved by name on each call; more than one public overload throws.
            MethodInfo method = _instance.GetType().GetMethod(ScrambleMethodName, BindingFlags.Instance | BindingFlags.Public);

            var parameters = new object[] { pt, arraySize };

            return (string) method.Invoke(_instance, parameters);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            _instance?.Dispose();
        }
    }
}
