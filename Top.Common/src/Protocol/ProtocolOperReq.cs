/*
 * Packs and unpacks the request frame: a security-method prefix, a zero-filled payload length, a
 * '#'-filled key token, a '#'-filled remark, then the encrypted JSON. GenEncStr encrypts through
 * the base class and joins these fields into EncStr. SplitEncStr cuts a received EncStr back into
 * the same fields and checks the stated length before handing on to the base class.
 */
using System;

namespace Top.Common.Protocol
{
    public class ProtocolOperReq : ProtocolOperBase
    {
        public ProtocolOperReq()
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
            if (EncStr.Length <= PubConst.Pub_ReqHeadLen)
                return false;

            string protocol = EncStr.Substring(0, PubConst.Pub_SecurityMethodLen);
            MethodSplit(protocol);

            // Convert.ToInt32 throws on a non-numeric length field instead of returning false.
            this.EncJsonStrLen = Convert.ToInt32(EncStr.Substring(PubConst.Pub_SecurityMethodLen, PubConst.Pub_LenStrLen));
            // The literal offsets 10 and 26 must match where GenEncStr places the key token and
            // the remark.
            this.KeyToken = EncStr.Substring(10, PubConst.Pub_KeyTokenLen);
            this.Remark = EncStr.Substring(26, PubConst.Pub_RemarkLen);
            this.EncJsonStr = EncStr.Substring(PubConst.Pub_ReqHeadLen);

            // Rejects payloads that are cut short or padded, for example a stated length of 120
            // with 119 characters after the header.
            if (EncJsonStr.Length != EncJsonStrLen)
                return false;

            return base.SplitEncStr();
        }

        /// <summary>
        /// 生成加密后字符串
        /// </summary>
        /// <returns></returns>
        public bool GenEncStr()
        {
            if (!ProtocolEnc())
                return false;

            // When KeyMethod is not Pri, the token field is all '#', so no token travels in the
            // frame.
            string keyTokenStr = new string('#', PubConst.Pub_KeyTokenLen);

            if (this.KeyMethod == enumKeyMethod.Pri)
            {
                keyTokenStr = this.KeyToken;
            }


            // PadLeft only fills and never cuts, so a token or remark longer than its width shifts
            // every later field.
            EncStr = MethodDispose() + this.EncJsonStrLen.ToString().PadLeft(PubConst.Pub_LenStrLen, '0') + keyTokenStr.PadLeft(PubConst.Pub_KeyTokenLen, '#') + this.Remark.PadLeft(PubConst.Pub_RemarkLen, '#') + this.EncJsonStr;

            return true;
        }
    }
}
