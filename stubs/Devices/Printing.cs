// STAND-IN (plain device stand-in, not the platform's System.Printing): the print server and its queues
// as GalbeRex uses them. The server has one queue per printer the machine knows
// (System.Drawing.Printing.PrinterSettings.InstalledPrinters) plus the machine's default printer, which
// on a machine without printers is the queue named "" (the default). The report engine stand-in hands
// printed pages to a queue with Submit; each job is kept in the queue and written as a text file to
// the spool folder (environment variable GALBEREX_PRINT_SPOOL, else <temp>/galberex-spool).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Printing
{
    [Flags]
    public enum EnumeratedPrintQueueTypes { Local = 1, Connections = 2 }

    [Flags]
    public enum PrintQueueStatus { None = 0, Printing = 1 }

    public class PrintQueue
    {
        private static readonly Dictionary<string, PrintQueue> queues = new Dictionary<string, PrintQueue>();
        private readonly List<string[]> jobs = new List<string[]>();

        private PrintQueue(string name) { Name = name; }

        public string Name { get; }

        /// <summary>Jobs are written out at once, so a queue is never busy.</summary>
        public PrintQueueStatus QueueStatus => PrintQueueStatus.None;

        /// <summary>Number of jobs this queue received (stand-in only).</summary>
        public int NumberOfJobs { get { lock (jobs) return jobs.Count; } }

        /// <summary>The pages of the last job (stand-in only).</summary>
        public string[] LastJob { get { lock (jobs) return jobs.LastOrDefault(); } }

        internal static PrintQueue Get(string name)
        {
            lock (queues)
            {
                if (!queues.TryGetValue(name, out PrintQueue q))
                    queues[name] = q = new PrintQueue(name);
                return q;
            }
        }

        /// <summary>Takes a print job (one string per page) and spools it.</summary>
        public void Submit(string document, string[] pages)
        {
            lock (jobs) jobs.Add(pages);
            string dir = Environment.GetEnvironmentVariable("GALBEREX_PRINT_SPOOL");
            if (string.IsNullOrEmpty(dir))
                dir = Path.Combine(Path.GetTempPath(), "galberex-spool");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, $"{(Name == "" ? "default" : Name)}-{DateTime.Now:yyyyMMddHHmmssfff}-{NumberOfJobs}.txt");
            File.WriteAllText(file, document + "\n\f" + string.Join("\n\f", pages));
        }
    }

    public class PrintQueueCollection : IEnumerable<PrintQueue>
    {
        private readonly List<PrintQueue> list;
        internal PrintQueueCollection(IEnumerable<PrintQueue> q) { list = q.ToList(); }
        public IEnumerator<PrintQueue> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class PrintServer
    {
        public PrintQueueCollection GetPrintQueues(EnumeratedPrintQueueTypes[] types) => new PrintQueueCollection(Names().Select(PrintQueue.Get));

        /// <summary>The queue of that name, or null when the machine has no such printer (stand-in only).</summary>
        public PrintQueue GetPrintQueue(string name) => Names().Contains(name ?? "") ? PrintQueue.Get(name ?? "") : null;

        private static IEnumerable<string> Names()
        {
            var names = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Cast<string>().ToList();
            string def = new System.Drawing.Printing.PrinterSettings().PrinterName ?? "";
            if (!names.Contains(def))
                names.Add(def);
            return names;
        }
    }
}
