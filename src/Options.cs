/*
 * Optional timing and port settings. All four members are nullable and stay null unless set.
 */
using System;

namespace Dalnerix.BI.sPrint.Integration
{
    public class Options
    {
        public TimeSpan? RetryTimeout { get; set; }
        public TimeSpan? DesktopTimeout { get; set; }
        public TimeSpan? DesktopDelay { get; set; }
        public int? Port { get; set; }
    }
}
