/*
 * Finds and builds a strategy by its simple type name from the plugin assemblies in a Plugins
 * folder under the current working directory, passing the parsed Int32 arguments to its
 * constructor.
 */
using System;
using System.IO;
using System.Reflection;
using System.Globalization;

namespace Cpuss.ReportGenerator
{
	public class StrategyFactory
    {
        private readonly string _strategy;
        private readonly object[] _args;

        /// <summary>
        /// Shared null check for the strategy name, reachable only through the public constructor.
        /// </summary>
        private StrategyFactory(string strategy)
        {
            if (strategy == null)
                throw new ArgumentNullException("strategy");

            _strategy = strategy;
        }

        public StrategyFactory(string strategy, object[] args)
            : this(strategy)
        {
            if (args == null)
                throw new ArgumentNullException("args");

            _args = args;
        }

		public IStrategy CreateInstance()
		{
			// Resolved from the working directory, not from the executable's location, so the
			// program has to be started from the folder that holds Plugins.
			var plugins = Directory.GetFiles(string.Format(CultureInfo.InvariantCulture,
                                                                 "{0}\\Plugins", Directory.GetCurrentDirectory()), "*.dll");


			foreach (var pluginFile in plugins)
			{
			    var dll = Assembly.LoadFrom(pluginFile);
			    foreach (var type in dll.GetTypes())
			    {
			        // Matches on the interface's full name and an exact, case-sensitive type name,
			        // and the first match across files and types wins. The argument count picks
			        // the parameterless or the argument-taking constructor.
			        if (type.GetInterface("Cpuss.IStrategy") != null &&
			            _strategy == type.Name && _args.Length < 1)
			        {
			            return Activator.CreateInstance(type) as IStrategy;
			        }
			        else if (type.GetInterface("Cpuss.IStrategy") != null &&
			                 _strategy == type.Name && _args.Length > 0)
			        {
			            return Activator.CreateInstance(type, _args) as IStrategy;
			        }
			    }
			}
		    // Program treats null as an unknown strategy and exits with code 1.
		    return null;
		}
	}
}
