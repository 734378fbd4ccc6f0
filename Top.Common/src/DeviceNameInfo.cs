/*
 * Pairs a device name with a device number as two plain read-write strings.
 */
namespace Top.Common
{
    public class DeviceNameInfo
    {
        private string mDeviceName;
        private string mDeviceNo;

        public string DeviceName
        {
            get { return mDeviceName; }
            set { mDeviceName = value; }
        }

        public string DeviceNo
        {
            get { return mDeviceNo; }
            set { mDeviceNo = value; }
        }
    }
}
