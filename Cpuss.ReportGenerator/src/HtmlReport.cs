/*
 * Turns the runs of a RepeatRunner into one HTML page. Create first executes the runner, so its
 * Runs list is filled before anything is read. It then builds the page in a StringBuilder,
 * formatting every number with the invariant culture, and writes the page to the report file in
 * the output folder. Each call of Create runs Execute again, which appends Repeat more runs to the
 * same list, so a second call reports the runs of both calls.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Cpuss.ReportGenerator
{
    /// <summary>
    /// Runs the simulations of a <see cref="RepeatRunner"/> and writes their figures as an HTML page.
    /// </summary>
    public class HtmlReport
    {
        private readonly RepeatRunner _runner;
        private readonly string _report;
        private readonly string _outdir;

        public HtmlReport(RepeatRunner runner, string report, string outdir)
        {
            if (report == null)
                throw new ArgumentNullException("report");
            if (outdir == null)
                throw new ArgumentNullException("outdir");

            _runner = runner;
            // The default file extension is ".html".
            _report = Path.HasExtension(report) ? report : report + ".html";
            _outdir = outdir;
        }

        public void Create()
        {
            _runner.Execute();

            var html = new StringBuilder();
            html.AppendLine("<html>");
            // Argument {0} fills both the title and the heading with the strategy's runtime type
            // name, such as Fcfs.
            html.AppendFormat(CultureInfo.InvariantCulture,
                "<head><title>CPUSS report: {0}</title></head>\n<body>\n<h1>Strategy: {0}</h1>\n",
                _runner.Strategy.GetType().Name);
            html.AppendFormat(CultureInfo.InvariantCulture,
                "<p>Processes: {0} (small: {1}, medium: {2}, large: {3})</p>\n",
                _runner.Small + _runner.Medium + _runner.Large, _runner.Small, _runner.Medium, _runner.Large);
            html.AppendFormat(CultureInfo.InvariantCulture,
                "<table border=\"1\">\n<tr><th>Run</th><th>Average wait time</th><th>Throughput (window end: completed processes) per {0} time units</th></tr>\n",
                _runner.Window);
            // Rows are numbered from 1, and each row's last cell lists end:count pairs, such as
            // "5: 0, 10: 1, 15: 2".
            for (var i = 0; i < _runner.Runs.Count; ++i)
            {
                var run = _runner.Runs[i];
                html.AppendFormat(CultureInfo.InvariantCulture,
                    "<tr><td>{0}</td><td>{1:0.00}</td><td>{2}</td></tr>\n",
                    i + 1, run.AverageWaitTime,
                    string.Join(", ", run.Throughput.Select(x => string.Format(CultureInfo.InvariantCulture, "{0}: {1}", x.First, x.Second))));
            }
            html.AppendLine("</table>");
            // Runs can't be empty at this point, because RepeatRunner requires repeat to be at
            // least 1 and Execute has just added that many runs; Average would throw on an empty
            // list.
            html.AppendFormat(CultureInfo.InvariantCulture,
                "<p>Average wait time over all runs: {0:0.00}</p>\n</body>\n</html>\n",
                _runner.Runs.Average(x => x.AverageWaitTime));

            // WriteAllText replaces any existing file of that name, and it throws
            // DirectoryNotFoundException when the output folder doesn't exist.
            File.WriteAllText(Path.Combine(_outdir, _report), html.ToString());
        }
    }
}
