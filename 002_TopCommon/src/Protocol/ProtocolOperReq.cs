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
            if (EncStr.Length <= 32)
                return false;

            string protocol = EncStr.Substring(0, 2); ;
            MethodSplit(protocol);

            this.EncJsonStrLen = Convert.ToInt32(EncStr.Substring(2, 8));
            this.KeyToken = EncStr.Substring(10, 16);
            this.Remark = EncStr.Substring(26, 6);
            this.EncJsonStr = EncStr.Substring(32);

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

            string keyTokenStr = new string('#',16);

            if (this.KeyMethod == enumKeyMethod.Pri)
            {
                keyTokenStr = this.KeyToken;
            }


            EncStr = MethodDispose() + this.EncJsonStrLen.ToString().PadLeft(8, '0') + keyTokenStr.PadLeft(16, '#') + this.Remark.PadLeft(6, '#') + this.EncJsonStr;

            return true;
        }
    }
}
