/*
 * Turns command-line arguments of the form /name:value into typed settings for a report run. Parse
 * walks every argument once and rejects any that does not start with '/' or has no colon.
 * ProcessFlag splits each argument at its first colon, upper-cases the name and routes the value
 * to a field: integer flags go through ParseInteger, and /strategy goes through ParseStrategy,
 * which also fills the constructor argument list. Call Parse before reading the properties; until
 * then, and for any flag never given, integers are 0, strings null and the argument list empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Cpuss.ReportGenerator
{
    public class FlagParser
    {
        /// <summary>
        /// Kept as given; GetInputStream returns this same array reference.
        /// </summary>
        private readonly string[] _inputStream;

        private int _repeat;
        private int _small;
        private int _medium;
        private int _large;
        private string _strategy;
        private string _report;
        private string _outdir;
        /// <summary>
        /// Integer arguments taken from /strategy after its first comma, in the order they appear,
        /// boxed as objects so they can be passed to a constructor by reflection.
        /// </summary>
        private List<Object> _constructorArguments;
        private int _window;

        public FlagParser(string[] inputStream)
        {
            if (inputStream == null)
                throw new ArgumentNullException("inputStream");

            _inputStream = inputStream;
            _constructorArguments = new List<object>();
        }

        /// <summary>
        /// Stops at the first bad flag by throwing ArgumentException, leaving any fields set by
        /// earlier flags in place. A flag given twice keeps its last value for each scalar setting.
        /// </summary>
        public void Parse()
        {
            foreach (var flag in _inputStream)
            {
                if (IsCorrectForm(flag))
                    ProcessFlag(flag);
                else
                    throw new ArgumentException(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "The flag: {0} is in an incorrect format",
                            flag));
            }
        }

        private void ProcessFlag(string rawFlag)
        {
            // Only the first colon splits, so a value may contain colons: /outdir:c:\reports keeps
            // c:\reports as its value.
            var colonPos = rawFlag.IndexOf(':');
            // Only the name is upper-cased, so flag names are case-insensitive while values keep
            // their case.
            var flag = rawFlag.Substring(0, colonPos).ToUpperInvariant();

            // A colon as the last character means an empty value, as in /repeat:.
            if (colonPos == (rawFlag.Length - 1))
                throw new ArgumentException(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "The flag: {0} has no associated value.",
                            flag.ToLowerInvariant()));

            switch (flag)
            {
                case "/REPEAT":
                    ParseInteger(rawFlag, colonPos, flag, ref _repeat);
                    break;
                case "/STRATEGY":
                    ParseStrategy(rawFlag, colonPos);
                    break;
                case "/REPORT":
                    _report = rawFlag.Substring(colonPos + 1);
                    break;
                case "/SMALL":
                    ParseInteger(rawFlag, colonPos, flag, ref _small);
                    break;
                case "/MEDIUM":
                    ParseInteger(rawFlag, colonPos, flag, ref _medium);
                    break;
                case "/LARGE":
                    ParseInteger(rawFlag, colonPos, flag, ref _large);
                    break;
                case "/OUTDIR":
                    _outdir = rawFlag.Substring(colonPos + 1);
                    break;
                case "/WINDOW":
                    ParseInteger(rawFlag, colonPos, flag, ref _window);
                    break;
                default:
                    throw new ArgumentException(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "The flag: {0} is not recognised.",
                            flag.ToLowerInvariant()));
            }
        }

        /// <summary>
        /// Example: in /strategy:ShortestJobFirstExpert,5,33 the colon is at 9 and the first comma
        /// at 32, so the name is Substring(10, 22). The commas at 32 and 34 then yield "5" from
        /// Substring(33, 1) and "33" from Substring(35), giving arguments 5 and 33.
        /// </summary>
        private void ParseStrategy(string rawFlag, int colonPos)
        {
            var firstComma = rawFlag.IndexOf(',');

            if (firstComma < 0)
            {
                _strategy = rawFlag.Substring(colonPos + 1);
                return;
            }

            _strategy = rawFlag.Substring(colonPos + 1, firstComma - (colonPos + 1));
            var indexOfCommas = IndexesOf(rawFlag, ',');
            for (var i = 0; i < indexOfCommas.Count; ++i)
            {
                var arg = 0;
                // The last comma's piece runs to the end of the string; every other piece runs up
                // to the next comma. Any empty or non-integer piece, such as one after a trailing
                // comma, throws.
                var succeeded =
                    indexOfCommas.Count == 1 || i + 1 == indexOfCommas.Count
                        ? int.TryParse(rawFlag.Substring(indexOfCommas[i] + 1), out arg)
                        : int.TryParse(rawFlag.Substring(indexOfCommas[i] + 1,
                                      indexOfCommas[i + 1] - (indexOfCommas[i] + 1)), out arg);
                if (succeeded)
                    _constructorArguments.Add(arg);
                else
                    throw new ArgumentException(Cpuss.ReportGenerator.Properties.Resources.ParameterNotInt32);
            }
        }

        private static List<int> IndexesOf(string word, char value)
        {
            var retValue = new List<int>();
            for (var i = 0; i < word.Length; i++)
            {
                if (word[i] == value)
                    retValue.Add(i);
            }

            return retValue;
        }

        /// <summary>
        /// Writes straight into the caller's field through ref. Values outside the Int32 range also
        /// fail TryParse and throw here.
        /// </summary>
        private static void ParseInteger(string rawFlag, int colonPos, string flag, ref int value)
        {
            if (!int.TryParse(rawFlag.Substring(colonPos + 1), out value))
                throw new ArgumentException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "The value of flag: {0} should be an integer.",
                        flag.ToLowerInvariant()));
        }

        /// <summary>
        /// Checks shape only: a leading slash and a colon anywhere. Whether the name is known is
        /// decided later by ProcessFlag's switch.
        /// </summary>
        private static bool IsCorrectForm(string flag)
        {
            return (flag[0] == '/' && flag.IndexOf(':') >= 0);
        }

        public string[] GetInputStream()
        {
            return _inputStream;
        }

        public int Repeat
        {
            get { return _repeat; }
        }

        public string Strategy
        {
            get { return _strategy; }
        }

        public string Report
        {
            get { return _report; }
        }

        public int Small
        {
            get { return _small; }
        }

        public int Medium
        {
            get { return _medium; }
        }

        public int Large
        {
            get { return _large; }
        }

        public string Outdir
        {
            get { return _outdir; }
        }

        public List<Object> ConstructorArguments
        {
            get { return _constructorArguments; }
        }

        public int Window
        {
            get { return _window; }
        }
    }
}
