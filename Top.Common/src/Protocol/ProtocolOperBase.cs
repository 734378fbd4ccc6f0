/*
 * Holds the state of one frame being encoded or decoded: security and key method, key token,
 * remark, encrypted body and its length, security key and plain JSON text. Decoding runs through
 * GenJsonStr, which first lets the virtual SplitEncStr break the raw EncStr into these fields when
 * EncStr has changed, then has ProtocolDec turn EncJsonStr into FrameJsonStr. Encoding runs the
 * other way through ProtocolEnc, from FrameJsonStr to EncJsonStr, while MethodSplit and
 * MethodDispose convert the two methods to and from a two-digit string.
 */
using System;
using Top.Common.Helper;
using Newtonsoft.Json;

namespace Top.Common.Protocol
{
    #region 请求帧和响应帧操作基类
    public class ProtocolOperBase
    {
        public ProtocolOperBase()
        {
            // New instances start unencrypted with no key method and a zero body length, so
            // ProtocolEnc and ProtocolDec use the Base64 helpers until SecurityMethod is changed.
            this.SecurityMethod = enumSecurityMethod.NoneSecurity;

            this.KeyMethod = enumKeyMethod.None;
                        
            this.EncJsonStrLen = 0;
        }
        
        #region 属性

        private enumSecurityMethod _SecurityMethod;

        /// <summary>
        /// 加密方式
        /// </summary>
        public enumSecurityMethod SecurityMethod
        {
            get { return _SecurityMethod; }
            set { _SecurityMethod = value; }
        }
        
        private enumKeyMethod _KeyMethod;

        /// <summary>
        /// 密钥获取方式
        /// </summary>
        public enumKeyMethod KeyMethod
        {
            get { return _KeyMethod; }
            set { _KeyMethod = value; }
        }
                
        private int _EncJsonStrLen;

        /// <summary>
        /// 已加密的字符串的长度
        /// </summary>
        public int EncJsonStrLen
        {
            get { return _EncJsonStrLen; }
            set { _EncJsonStrLen = value; }
        }
        
        private string _KeyToken;

        /// <summary>
        /// KeyToken
        /// </summary>
        public string KeyToken
        {
            get { return _KeyToken; }
            set { _KeyToken = value; }
        }

        private string _Remark;

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        private string _SecurityKey;
        /// <summary>
        /// 安全密钥
        /// </summary>
        public string SecurityKey
        {
            get { return _SecurityKey; }
            set { _SecurityKey = value; }
        }

        private string _EncStr;
        /// <summary>
        /// 待解析字符串
        /// </summary>
        public string EncStr
        {
            get { return _EncStr; }
            // Assigning EncStr, even with the same value, flags the fields for re-splitting on the
            // next GenJsonStr call.
            set { isReFresh = true; _EncStr = value; }
        }
        /// <summary>
        /// 是否需要重新解析
        /// </summary>
        protected bool isReFresh = true;

        private string _EncJsonStr;

        /// <summary>
        /// 已加密字符串主体
        /// </summary>
        public string EncJsonStr
        {
            get { return _EncJsonStr; }
            set { _EncJsonStr = value; }
        }
        
        private string _FrameJsonStr;

        /// <summary>
        /// JSON结构的字符串
        /// </summary>
        public string FrameJsonStr
        {
            get { return _FrameJsonStr; }
            set { _FrameJsonStr = value; }
        } 
        #endregion

        /// <summary>
        /// EncStr分解
        /// </summary>
        /// <returns></returns>
        public virtual bool SplitEncStr()
        {   
            // The base version only clears the flag; derived classes override it to parse EncStr,
            // and returning false stops GenJsonStr before decryption.
            isReFresh = false;
            return true;
        }

        protected void MethodSplit(string MethodStr)
        {
            // Each method is one decimal digit, so "10" sets SecurityMethod to the enum value 1
            // and KeyMethod to 0. Fewer than two characters throws IndexOutOfRangeException, a
            // non-digit throws FormatException, and the cast does not check that the value is a
            // defined member.
            this.SecurityMethod = (enumSecurityMethod)Convert.ToInt32(MethodStr[0].ToString());
            this.KeyMethod = (enumKeyMethod)Convert.ToInt32(MethodStr[1].ToString());
        }

        protected string MethodDispose()
        {
            // Inverse of MethodSplit; the result has exactly two characters only while both enum
            // values are below 10.
            return Convert.ToInt32(this.SecurityMethod).ToString() + Convert.ToInt32(this.KeyMethod).ToString();
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <returns></returns>
        protected bool ProtocolDec()
        {                        
            switch (this.SecurityMethod)
            {
                case enumSecurityMethod.DES:
                    this.FrameJsonStr = DESHelper.DESDeCode(this.EncJsonStr, this.SecurityKey);
                    break;
                case enumSecurityMethod.NoneSecurity:
                    this.FrameJsonStr = DESHelper.FromBase64Str(this.EncJsonStr);
                    break;
                // Any other SecurityMethod fails without touching FrameJsonStr.
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <returns></returns>
        protected bool ProtocolEnc()
        {
            switch (this.SecurityMethod)
            {
                case enumSecurityMethod.DES:
                    this.EncJsonStr = DESHelper.DESEnCode(this.FrameJsonStr, this.SecurityKey);
                    break;
                case enumSecurityMethod.NoneSecurity:
                    this.EncJsonStr = DESHelper.ToBase64Str(this.FrameJsonStr);
                    break;
                default:
                    return false;
            }
            
            // The length is updated only after a successful encoding, so a failed call leaves the
            // earlier value in place.
            this.EncJsonStrLen = EncJsonStr.Length;

            return true;
        }

        /// <summary>
        /// 从EncStr中获取JSON数据字符串
        /// </summary>
        /// <returns></returns>
        public bool GenJsonStr()
        {
            if (isReFresh)
            {
                if (!SplitEncStr())
                {
                    return false;
                }
            }

            // Decryption runs on every call, even when EncStr has not changed and splitting is
            // skipped.
            if (!ProtocolDec())
            {
                return false;
            }

            return true;
        }
    }
    #endregion
}
