/*
 * Command-line entry point that turns parsed flags into an HTML report. Main gives the arguments
 * to FlagParser, copies the parsed strategy arguments into an array and asks StrategyFactory to
 * build the named strategy from the plugins. It then wraps that strategy in a RepeatRunner set up
 * with the process counts, repeat count and window, and hands it to HtmlReport with the report
 * name and output directory. Argument, access, missing-constructor and missing-directory errors
 * are printed as a console message instead of a stack trace.
 */
using System;
using System.IO;
using System.Reflection;

namespace Cpuss.ReportGenerator
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            // If no arguments, show usage
            if (args.Length < 1)
            {
                Usage();
                // Exit code 1 signals that nothing was run.
                Environment.Exit(1);
            }

            try
            {
                var flagParser = new FlagParser(args);
                flagParser.Parse();

                // Loop to create an array of objects for  the constructor
                var ctorParams = new object[flagParser.ConstructorArguments.Count];
                for (var i = 0; i < ctorParams.Length; ++i)
                    ctorParams[i] = flagParser.ConstructorArguments[i];
                // StrategyFactory takes an object[] because the arguments go to a constructor call
                // made by reflection.
                var factory = new StrategyFactory(flagParser.Strategy, ctorParams);
                var strategy = factory.CreateInstance();
                // Null means no plugin type had the given name; Exit(1) here ends the process
                // without reaching the catch blocks.
                if (strategy == null)
                {
                    Console.WriteLine("Unable to find the strategy provided.");
                    Environment.Exit(1);
                }

                // Wall-clock timing covers building the runner and the report and running
                // HtmlReport.Create.
                var start = DateTime.Now;
                var htmlReport = new HtmlReport(
                    new RepeatRunner(
                        flagParser.Small,
                        flagParser.Medium,
                        flagParser.Large,
                        strategy,
                        flagParser.Repeat,
                        flagParser.Window),
                    flagParser.Report,
                    flagParser.Outdir);
                htmlReport.Create();
                var end = DateTime.Now;
                Console.WriteLine("Total execution time of simulations: {0}(s)", (end - start).TotalSeconds);
            }
            catch (ArgumentException e)
            {
                // Covers bad flags from FlagParser and null arguments from StrategyFactory, since
                // ArgumentNullException derives from ArgumentException. The process then ends
                // normally with exit code 0, unlike the two Exit(1) paths.
                Console.WriteLine(e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Console.WriteLine(e.Message);
            }
            catch (MissingMethodException)
            {
                // Activator.CreateInstance throws this when no constructor of the strategy fits
                // the boxed Int32 arguments. This includes a type with no parameterless
                // constructor when no arguments were given.
                Console.WriteLine("The strategy specified doesn't support the provided number of arguments.");
            }            
            catch (DirectoryNotFoundException e)
            {
                // Raised, for example, when the Plugins folder under the current directory does
                // not exist.
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Prints the flag syntax only and does not exit; Main calls Environment.Exit after it.
        /// </summary>
        private static void Usage()
        {
            Console.WriteLine("CPUSS HTML Report Generator version: {0}", Assembly.GetExecutingAssembly().GetName().Version);
            Console.WriteLine("http://codeplex.com/cpuss");
            Console.WriteLine("\nCPUSS: Usage");
            Console.WriteLine(" default file extension is \".html\"");
            Console.WriteLine("\n options:");
            Console.WriteLine("     /report[:file]\t--\tName of the report file");
            Console.WriteLine("     /strategy:<type>,arg1<int32>,arg2<int32>,...,argN<int32>\t--\tStrategy to use");
            Console.WriteLine("     /repeat:<int32>\t--\t# of times to run the simulation");
            Console.WriteLine("     /small:<int32>\t--\t# of small processes");
            Console.WriteLine("     /medium:<int32>\t--\t# of medium processes");
            Console.WriteLine("     /large:<int32>\t--\t# of large processes");
            Console.WriteLine("     /outdir:<string>\t--\tOutput directory of the report");
            Console.WriteLine("     /window:<int32>\t--\tTime window to use for throughput");
            Console.WriteLine("\nExample Usage:");
            Console.WriteLine("cpussrg /report:sjfe /outdir:c:\\myreports /strategy:ShortestJobFirstExpert,5,33 /repeat:20 /small:12 /large:45");

            Console.WriteLine("\nTerminating...");
        }
    }
}
