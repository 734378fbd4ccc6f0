/*
 * Numbered enums that select the payload cipher and the key source; ProtocolOperReq writes a real
 * key token only for Pri.
 */
namespace Top.Common.Protocol
{
    /// <summary>   
    /// 通讯方式
    /// </summary>   
    public enum enumSecurityMethod
    {
        NoneSecurity = 0,
        DES = 1,
        DES3 = 2,
        AES =3
    }

    /// <summary>   
    /// 秘钥方式
    /// </summary>   
    public enum enumKeyMethod
    {
        None = 0,
        Pub = 1,
        Pri = 2
    }
}
