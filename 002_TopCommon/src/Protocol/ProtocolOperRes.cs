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
            if (EncStr.Length <= 16)
                return false;

            string protocol = EncStr.Substring(0, 2); ;
            MethodSplit(protocol);

            this.EncJsonStrLen = Convert.ToInt32(EncStr.Substring(2, 8));
            this.Remark = EncStr.Substring(10, 6);
            this.EncJsonStr = EncStr.Substring(16);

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

            EncStr = MethodDispose() + this.EncJsonStrLen.ToString().PadLeft(8, '0') + this.Remark.PadLeft(6, '#') + this.EncJsonStr;

            return true;
        }
    }
}
