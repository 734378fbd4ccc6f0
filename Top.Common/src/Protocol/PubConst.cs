/*
 * Fixed character lengths of frame header fields; the four field lengths sum to 2+8+16+6 = 32, and
 * without the key token 2+8+6 = 16.
 */
namespace Top.Common.Protocol
{
    public class PubConst
    {
        #region 协议基础元素长度
        public const int Pub_SecurityMethodLen = 2;
        public const int Pub_LenStrLen = 8;
        public const int Pub_KeyTokenLen = 16;
        public const int Pub_RemarkLen = 6;
        #endregion
        #region 协议总长度
        public const int Pub_ReqHeadLen = 32;
        public const int Pub_ResHeadLen = 16;
        #endregion
    }
}
