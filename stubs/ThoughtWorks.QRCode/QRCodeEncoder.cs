// Stand-in for the ThoughtWorks.QRCode library, which NuGet does not serve here. It holds only the
// members ORCodeForm calls and hands the encoding on to the served QRCoder package: byte mode, the
// version and error correction level that were set, QRCodeScale pixels a module.
using System;
using System.Drawing;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { BYTE }

        public enum ERROR_CORRECTION { M }

        public ENCODE_MODE QRCodeEncodeMode { get; set; }

        public int QRCodeScale { get; set; }

        public int QRCodeVersion { get; set; }

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; }

        // Data that does not fit QRCodeVersion throws.
        public Bitmap Encode(string content)
        {
            QRCodeGenerator.ECCLevel level = (QRCodeGenerator.ECCLevel)Enum.Parse(typeof(QRCodeGenerator.ECCLevel), QRCodeErrorCorrect.ToString());
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, level, true, false, QRCodeGenerator.EciMode.Default, QRCodeVersion))
            using (QRCoder.QRCode code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(QRCodeScale);
            }
        }
    }
}
