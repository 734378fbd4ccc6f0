/*
 * Loads the device kind table from deviceKind.xml once, in the static constructor, and keeps it in
 * a static field. DeviceKindInfo exposes that field, and GetNameFromShortName searches it to map a
 * short name to a full device name.
 */
using System;

namespace Top.Common.DeviceKindUtil
{
    public class DeviceKindUtil
    {
        public static DeviceKindConfigInfo DeviceKindInfo
        {
            get
            {
                return dkcinfo;
            }
        }

        private static DeviceKindConfigInfo dkcinfo = null;

        /// <summary>
        /// Runs before the first use of any member. If the file is missing or malformed, the error
        /// surfaces as a TypeInitializationException and the class stays unusable.
        /// </summary>
        static DeviceKindUtil()
        {
            Init();
        }

        /// <summary>
        /// Null or empty input returns null without searching. Otherwise it returns the DeviceName
        /// of the first entry whose short name equals shortName, or null when no entry matches.
        /// </summary>
        public static string GetNameFromShortName(string shortName)
        {
            if (!String.IsNullOrEmpty(shortName))
            {
                DeviceKindSingleConfigInfo found = dkcinfo.DeviceKindList.Find(item => item.DeviceShortName == shortName);
                return found != null ? found.DeviceName : null;
            }
            else
                return null;
        }

        private static void Init()
        {            
            // A relative path like this resolves against the process's current directory.
            dkcinfo = Top.Common.Helper.SerializationHelper.Load<Top.Common.DeviceKindConfigInfo>("deviceKind.xml");
        }
    }
}
