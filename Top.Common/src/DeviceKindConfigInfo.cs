/*
 * Maps a DeviceKindConfig XML document onto objects through XmlSerializer: the root holds one
 * ConfigInfo element with version settings, and a DeviceKindList element wraps repeated DeviceKind
 * entries, each read into a DeviceKindSingleConfigInfo.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Top.Common
{
    #region XmlConfigInfo实体
    [XmlRoot("DeviceKindConfig")]
    public class DeviceKindConfigInfo
    {
        private VersionConfigInfo _VerConfigInfo;
        /// <summary>
        /// 配置文件版本配置
        /// </summary>
        [XmlElement("ConfigInfo")]
        public VersionConfigInfo VerConfigInfo
        {
            get { return _VerConfigInfo; }
            set { _VerConfigInfo = value; }
        }

        /// <summary>
        /// Items are written as DeviceKind child elements inside a single DeviceKindList wrapper
        /// element.
        /// </summary>
        private List<DeviceKindSingleConfigInfo> _DeviceKindList;

        /// <summary>
        /// 单个设备配置信息
        /// </summary>
        [XmlArray("DeviceKindList")]
        [XmlArrayItem("DeviceKind")]
        public List<DeviceKindSingleConfigInfo> DeviceKindList
        {
            get { return _DeviceKindList; }
            set { _DeviceKindList = value; }
        }

    }
    #endregion
}
