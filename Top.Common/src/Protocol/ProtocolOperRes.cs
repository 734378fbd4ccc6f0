/*
 * Packs and unpacks the response frame. It matches the request frame without the key token: a
 * security-method prefix, a zero-filled payload length, a '#'-filled remark, then the encrypted
 * JSON. SplitEncStr checks the stated length and, unlike the request, returns without calling the
 * base class.
 */
using System;

namespace Top.Common.Protocol
{
    public class ProtocolOperRes : ProtocolOperBase
    {
        public ProtocolOperRes()
        {
            SecurityMethod = enumSecurityMethod.NoneSecurity;
            EncJsonStrLen = 0;
            Remark = string.Empty;
            KeyToken = string.Empty;
        }

        /// <summary>
        /// 拆分加密串
        /// </summary>
        /// <returns></returns>
        public override bool SplitEncStr()
        {
            //不足长度，返回错误            
            if (EncStr.Length <= PubConst.Pub_ResHeadLen)
                return false;

            string protocol = EncStr.Substring(0, PubConst.Pub_SecurityMethodLen);
            MethodSplit(protocol);

            // Throws on a non-numeric length field. Only frames that are too short or whose length
            // does not match return false.
            this.EncJsonStrLen = Convert.ToInt32(EncStr.Substring(PubConst.Pub_SecurityMethodLen, PubConst.Pub_LenStrLen));
            // The fixed offset 10 must stay in step with where GenEncStr writes the remark.
            this.Remark = EncStr.Substring(10, PubConst.Pub_RemarkLen);
            this.EncJsonStr = EncStr.Substring(PubConst.Pub_ResHeadLen);

            if(EncJsonStr.Length != EncJsonStrLen)
                return false;

            return true;
        }

        /// <summary>
        /// 生成加密后字符串
        /// </summary>
        /// <returns></returns>
        public bool GenEncStr()
        {
            if (!ProtocolEnc())
                return false;

            // An empty remark becomes all '#', while a remark longer than its width is not
            // truncated.
            EncStr = MethodDispose() + this.EncJsonStrLen.ToString().PadLeft(PubConst.Pub_LenStrLen, '0') + this.Remark.PadLeft(PubConst.Pub_RemarkLen, '#') + this.EncJsonStr;

            return true;
        }
    }
}
