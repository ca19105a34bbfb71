using System;
using System.Configuration;
using System.Reflection;
using Xunit;

// The tests share the program's static session (drarolorLogin) and one database, so they run one
// at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SELRAZO.Tests
{
    static class Ensamblado
    {
        /// <summary>
        /// Under the test runner (not in the program, whose own .config is its executable's),
        /// Mono's web services stack, on the first SOAP proxy made in the process, switches it to
        /// its web configuration, which reads no settings of the tests' config file: once that
        /// switch is made, before any test, the process reads its own config file again.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Iniciar()
        {
            new SELRAZO.WSImportar.SELRAZO().Dispose();
            Type cliente = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Activator.CreateInstance(cliente, true));
        }
    }
}

namespace System.Runtime.CompilerServices
{
    // The attribute the compiler looks for; .NET Framework 4.8 does not have it.
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
