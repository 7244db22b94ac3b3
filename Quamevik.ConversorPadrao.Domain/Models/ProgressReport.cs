/*
 * Bundles seven IProgress callbacks, four taking ints and three taking strings. Each is null until
 * assigned, so callers must check it before calling Report.
 */
using System;
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class ProgressReport
    {
        public IProgress<int> ProgressBarPartial { get; set; }
        public IProgress<int> ProgressBarTotal { get; set; }
        public IProgress<int> ProgressBarPartialMaximum { get; set; }
        public IProgress<int> ProgressBarTotalMaximum { get; set; }
        public IProgress<string> ProgressLabel1 { get; set; }
        public IProgress<string> ProgressLabel2 { get; set; }
        public IProgress<string> ProgressElapsedTime { get; set; }
    }
}
