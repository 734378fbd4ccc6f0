/*
 * Holds one party's values for a Diffie-Hellman exchange over single 32-bit words, using
 * DiffieHellmanHelper with a fixed modulus and base. The private exponent comes from BNRandomArray
 * at construction. Reading SwitchParam passes base, exponent and modulus to BNModExp and returns
 * the result to send. Setting it stores the peer's number, which GetPriKey then feeds to BNModExp
 * with the same exponent.
 */
using System;
using Top.Common.Helper;

namespace Top.Common.Protocol
{
    public class ProtocolDHKey
    {
        private DiffieHellmanHelper myCryptLib = new DiffieHellmanHelper();
        private static readonly uint[] _p = new uint[1] { 0x9E1AA365 };
        private static readonly uint[] _g = new uint[1] { 0x62315C55 };

        private uint[] A = new uint[1];
        private uint[] B = new uint[1] ;
        private uint[] a = new uint[1];
        private uint[] S1 = new uint[1];

        public string SwitchParam
        {
            get 
            {     
                myCryptLib.BNModExp(A, _g, a, _p, 1);
                return A[0].ToString();
            }
            set 
            {            
                // Parses decimal text: non-numeric or out-of-range text throws, and null gives 0.
                B[0] = Convert.ToUInt32(value);
            }
        }

        public ProtocolDHKey()
        {           
            a = GetRandomUIntArray();
        }

        /// <summary>
        /// Call this only after SwitchParam has been set; until then B holds 0, and that 0 is
        /// passed to BNModExp as the base.
        /// </summary>
        public string GetPriKey()
        {
            myCryptLib.BNModExp(S1, B, a, _p, 1);
            return  S1[0].ToString();
        }

        private uint[] GetRandomUIntArray()
        {
            uint[] t = new uint[1];
            myCryptLib.BNRandomArray(t, 1);
            return t;
        }
    }
}
