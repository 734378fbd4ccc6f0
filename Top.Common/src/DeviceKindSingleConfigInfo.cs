/*
 * Holds the settings of one device kind as four plain string properties. DeviceKindUtil loads a
 * list of these from deviceKind.xml, searches it by DeviceShortName and returns the matching
 * DeviceName.
 */
namespace Top.Common
{
    public class DeviceKindSingleConfigInfo
    {
        /// <summary>
        /// 设备名称
        /// </summary>
        private string mDeviceName;
        public string DeviceName
        {
            get { return mDeviceName; }
            set { mDeviceName = value; }
        }
        /// <summary>
        /// 设备类型名称
        /// </summary>
        private string mDeviceShortName;
        /// <summary>
        /// This is the lookup key in DeviceKindUtil.GetNameFromShortName, which compares it with
        /// ==, so a match must be exact and case-sensitive.
        /// </summary>
        public string DeviceShortName
        {
            get { return mDeviceShortName; }
            set { mDeviceShortName = value; }
        }
        /// <summary>
        /// 导入数据方式
        /// </summary>
        private string mImportMethod;
        public string ImportMethod
        {
            get { return mImportMethod; }
            set { mImportMethod = value; }
        }
        /// <summary>
        /// DLL版本(适用与通用导入方式的DLL)
        /// </summary>
        private string mImportDllVersion;
        public string ImportDllVersion
        {
            get { return mImportDllVersion; }
            set { mImportDllVersion = value; }
        }
    }
}
