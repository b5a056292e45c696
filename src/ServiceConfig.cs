using System;

namespace RSLink.SQLBK
{
    /// <summary>
    /// The backup schedule: when the first run is and the "00:00" interval between runs.
    /// </summary>
    public class ServiceConfig
    {
        public DateTime FirstRun { get; set; } = DateTime.Now;
        public string TimeInterval { get; set; } = string.Empty;
    }
}
