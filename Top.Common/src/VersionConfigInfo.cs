/*
 * Holds a version string and its update time, both stored as unparsed text.
 */
using System;

namespace Top.Common
{
    public class VersionConfigInfo
    {
        public string UpdateTime { get; set; }

        public string Version { get; set; }
    }
}
