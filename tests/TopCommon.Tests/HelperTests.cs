/*
 * Round-trips text through the DES, Base64 and Md5 helpers, saves and reloads device-kind configs
 * as XML, and looks up names in deviceKind.xml.
 */
using System.Collections.Generic;
using System.IO;
using Top.Common.Helper;
using Xunit;

namespace Top.Common.Tests
{
    public class HelperTests
    {
        [Fact]
        public void DesHelperRoundTrips()
        {
            string des = DESHelper.DESEnCode("种子追溯", "Top12345");
            Assert.Equal("种子追溯", DESHelper.DESDeCode(des, "Top12345"));
            // The fixed expected text pins the Base64 output for this input, not only the round
            // trip.
            Assert.Equal("56eN5a2Q6L+95rqv", DESHelper.ToBase64Str("种子追溯"));
            Assert.Equal("种子追溯", DESHelper.FromBase64Str("56eN5a2Q6L+95rqv"));
        }

        [Fact]
        public void Md5HelperRoundTripsThroughHex()
        {
            string hex = Md5Helper.MD5Encrypt("seed trace", "Top12345");
            // The output is upper-case hex, two characters per byte.
            Assert.Matches("^([0-9A-F]{2})+$", hex);
            Assert.Equal("seed trace", Md5Helper.MD5Decrypt(hex, "Top12345"));
            Assert.Equal(8, new Md5Helper().GenerateKey().Length);
        }

        [Fact]
        public void SerializationHelperSavesLoadsAndSerializes()
        {
            DeviceKindConfigInfo config = new DeviceKindConfigInfo();
            config.VerConfigInfo = new VersionConfigInfo();
            config.VerConfigInfo.Version = "2.0";
            config.DeviceKindList = new List<DeviceKindSingleConfigInfo>();
            config.DeviceKindList.Add(new DeviceKindSingleConfigInfo());
            config.DeviceKindList[0].DeviceShortName = "PRN";
            // GetTempFileName creates an empty file, which Save replaces.
            string file = Path.GetTempFileName();
            Assert.True(SerializationHelper.Save(config, file));
            // The saved XML must contain a DeviceKind element, so the element name is part of what
            // is checked.
            Assert.Contains("<DeviceKind>", File.ReadAllText(file));
            DeviceKindConfigInfo loaded = SerializationHelper.Load<DeviceKindConfigInfo>(file);
            File.Delete(file);
            Assert.Equal("2.0", loaded.VerConfigInfo.Version);

            // The second half works on strings only, through Serialize and DeSerialize, with no
            // file.
            string xml = SerializationHelper.Serialize(loaded);
            DeviceKindConfigInfo again = (DeviceKindConfigInfo)SerializationHelper.DeSerialize(typeof(DeviceKindConfigInfo), xml);
            Assert.Equal("PRN", again.DeviceKindList[0].DeviceShortName);
        }

        [Fact]
        public void DeviceKindUtilFindsANameInDeviceKindXml()
        {
            // These values come from the deviceKind.xml the library loads, not from the config
            // saved above.
            Assert.Equal("1.0", DeviceKindUtil.DeviceKindUtil.DeviceKindInfo.VerConfigInfo.Version);
            Assert.Equal("手持数据采集器", DeviceKindUtil.DeviceKindUtil.GetNameFromShortName("PDA"));
            Assert.Null(DeviceKindUtil.DeviceKindUtil.GetNameFromShortName("XYZ"));
            // An empty short name finds nothing, just as an unknown one does.
            Assert.Null(DeviceKindUtil.DeviceKindUtil.GetNameFromShortName(""));
        }
    }
}
