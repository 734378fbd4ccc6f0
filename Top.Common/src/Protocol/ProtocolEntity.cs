/*
 * Defines the generic request and response frames exchanged as JSON, where Newtonsoft attributes
 * map each property to a two-letter key such as "ps" or "rt", and the type parameter carries the
 * protocol-specific payload. A new request already holds its protocol version, client system,
 * client version and timestamp, so callers set only the project short name, protocol name, token
 * and data before serializing.
 */
using System;
using Top.Common.Helper;
using Newtonsoft.Json;

namespace Top.Common.Protocol
{
    #region 请求包
    /// <summary>
    /// 请求包实体
    /// </summary>
    public class ReqFrameEntity<T>
    {
        /// <summary>
        /// 协议构造函数，构造时会填充部分字段
        /// </summary>
        public ReqFrameEntity()
        {
            // Defaults applied on construction; assigning the properties afterwards replaces them.
            this.ProtocolVersion = "v1.0";
            this.ClientSystem = 10;
            this.ClientVersion = "v1.0";
            // The timestamp is local time in 24-hour form with no time-zone offset, always 19
            // characters long, and is taken when the object is constructed, not when it is
            // serialized.
            this.TimeStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private string _ProjectShortName;

        /// <summary>
        /// 项目缩写名
        /// </summary>
        [JsonProperty("ps")]
        public string ProjectShortName
        {
            get { return _ProjectShortName; }
            set { _ProjectShortName = value; }
        }

        private string _ProtocolName;

        /// <summary>
        /// 协议名
        /// </summary>
        [JsonProperty("pn")]
        public string ProtocolName
        {
            get { return _ProtocolName; }
            set { _ProtocolName = value; }
        }

        private string _ProtocolVersion;

        /// <summary>
        /// 协议版本
        /// </summary>
        [JsonProperty("pv")]
        public string ProtocolVersion
        {
            get { return _ProtocolVersion; }
            set { _ProtocolVersion = value; }
        }

        private int _ClientSystem;

        /// <summary>
        /// 客户端操作系统   10：Windows   20：Android   30：Linux
        /// </summary>
        [JsonProperty("cs")]
        public int ClientSystem
        {
            get { return _ClientSystem; }
            set { _ClientSystem = value; }
        }

        private string _ClientVersion;

        /// <summary>
        /// 客户端应用程序版本号
        /// </summary>
        [JsonProperty("cv")]
        public string ClientVersion
        {
            get { return _ClientVersion; }
            set { _ClientVersion = value; }
        }

        private string _TimeStr;

        /// <summary>
        /// 时间
        /// </summary>
        [JsonProperty("ts")]
        public string TimeStr
        {
            get { return _TimeStr; }
            set { _TimeStr = value; }
        }

        private string _UserToken;

        /// <summary>
        /// 用户Token
        /// </summary>
        [JsonProperty("tk")]
        public string UserToken
        {
            get { return _UserToken; }
            set { _UserToken = value; }
        }

        /// <summary>
        /// The payload is serialized as a nested JSON value under "pd", so its shape follows the T
        /// chosen, for example an object, an array or a plain string.
        /// </summary>
        private T _ProtocolData;

        /// <summary>
        /// 协议体
        /// </summary>
        [JsonProperty("pd")]    
        public T ProtocolData
        {
            get { return _ProtocolData; }
            set { _ProtocolData = value; }
        }
    }
    #endregion

    #region 响应包
    /// <summary>
    /// 响应包实体
    /// </summary>
    public class ResFrameEntity<T>
    {
        /// <summary>
        /// Result code read from "rt"; as an int it stays 0 when the key is absent from the JSON.
        /// </summary>
        private int _Result;

        /// <summary>
        /// 响应结果代码
        /// </summary>        
        [JsonProperty("rt")]
        public int Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        /// <summary>
        /// ResultData is deserialized into T from "rd"; when the key is missing it keeps T's
        /// default, which is null for reference types.
        /// </summary>
        private T _ResultData;

        /// <summary>
        /// 响应结果 JSON数据体
        /// </summary>
        [JsonProperty("rd")]
        public T ResultData
        {
            get { return _ResultData; }
            set { _ResultData = value; }
        }
    }
    #endregion
}
