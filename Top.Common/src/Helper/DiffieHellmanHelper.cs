/*
 * Does Diffie-Hellman arithmetic on numbers held in uint arrays. ToBigInteger packs the digits,
 * BigInteger.ModPow does the work and the result is unpacked into the caller's array.
 * BNRandomArray fills digits from one shared cryptographic generator.
 */
using System;
using System.Numerics;
using System.Security.Cryptography;

namespace Top.Common.Helper
{
    /// <summary>
    /// Diffie-Hellman 大数运算，每个数以 nDigits 个 32 位数字存放在 uint[] 中，低位在前
    /// </summary>
    public class DiffieHellmanHelper
    {
        private static readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();

        /// <summary>
        /// w = x^y mod m
        /// </summary>
        public void BNModExp(uint[] w, uint[] x, uint[] y, uint[] m, int nDigits)
        {
            // m must be non-zero, because BigInteger.ModPow throws DivideByZeroException
            // otherwise, and w needs at least nDigits elements.
            BigInteger v = BigInteger.ModPow(ToBigInteger(x, nDigits), ToBigInteger(y, nDigits), ToBigInteger(m, nDigits));
            for (int i = 0; i < nDigits; i++)
            {
                // Taking the low 32 bits and then shifting writes the digits least significant
                // first; the result is below m, so nDigits digits hold all of it.
                w[i] = (uint)(v & uint.MaxValue);
                v >>= 32;
            }
        }

        /// <summary>
        /// 以随机数填充 a 的前 nDigits 个数字
        /// </summary>
        public void BNRandomArray(uint[] a, int nDigits)
        {
            byte[] bytes = new byte[nDigits * 4];
            rng.GetBytes(bytes);
            for (int i = 0; i < nDigits; i++)
                a[i] = BitConverter.ToUInt32(bytes, i * 4);
        }

        private static BigInteger ToBigInteger(uint[] a, int nDigits)
        {
            BigInteger v = BigInteger.Zero;
            for (int i = nDigits - 1; i >= 0; i--)
                v = (v << 32) | a[i];
            return v;
        }
    }
}
