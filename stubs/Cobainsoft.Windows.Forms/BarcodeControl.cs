// Stands in for Cobainsoft.Windows.Forms.BarcodeControl (a barcode control that is not served):
// a plain class, not a Control, with the members QuataRen's DataFormartBarCode calls. The bars are
// drawn by ZXing.Net; Code11, Code2, Industrial2of5 and RM4SCC have no ZXing writer and throw
// NotSupportedException.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ZXing;
using ZXing.Common;
using ZXing.PDF417;

namespace Cobainsoft.Windows.Forms
{
    public class BarcodeControl
    {
        /// <summary>Set by the caller (empty); not drawn.</summary>
        public string CopyRight { get; set; } = string.Empty;

        public BarcodeType BarcodeType { get; set; } = BarcodeType.Code128;

        /// <summary>Code3of9 only: the text under the bars shows the '*' start and stop characters.</summary>
        public bool ShowCode39StartStop { get; set; } = true;

        public string Data { get; set; } = string.Empty;

        /// <summary>
        /// Draws Data as a barcode of width x height pixels (wider where the code needs more) and
        /// writes it in the given format to stream (left at position 0). showText writes the text
        /// under the bars. The caller passes false for showCopyRight and null for fileName.
        /// </summary>
        public void MakeImage(ImageFormat imageFormat, int width, int height, bool showText, bool showCopyRight, string fileName, Stream stream)
        {
            Font font = new Font(FontFamily.GenericSansSerif, 10f, GraphicsUnit.Pixel);
            int lineHeight = font.Height + 2;
            int bottom = showText ? lineHeight : 0;

            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = ToBarcodeFormat(BarcodeType);
            writer.Options = BarcodeType == BarcodeType.PDF417Trunc ? new PDF417EncodingOptions { Compact = true } : new EncodingOptions();
            writer.Options.Width = Math.Max(width, 0);
            writer.Options.Height = Math.Max(height - bottom, 1);
            writer.Options.PureBarcode = true;
            writer.Options.Hints[EncodeHintType.CHARACTER_SET] = "UTF-8";

            using (Bitmap bars = writer.Write(Data))
            using (Bitmap image = new Bitmap(bars.Width, bars.Height + bottom))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.White);
                    g.DrawImage(bars, 0, 0, bars.Width, bars.Height);
                    StringFormat centre = new StringFormat { Alignment = StringAlignment.Center };
                    if (bottom > 0)
                    {
                        string text = BarcodeType == BarcodeType.Code3of9 && ShowCode39StartStop ? "*" + Data + "*" : Data;
                        g.DrawString(text, font, Brushes.Black, new RectangleF(0, bars.Height, image.Width, lineHeight), centre);
                    }
                }
                if (stream != null)
                {
                    image.Save(stream, imageFormat);
                    stream.Position = 0;
                }
            }
            font.Dispose();
        }

        private static BarcodeFormat ToBarcodeFormat(BarcodeType type)
        {
            switch (type)
            {
                case BarcodeType.Code128: return BarcodeFormat.CODE_128;
                case BarcodeType.Code3of9: return BarcodeFormat.CODE_39;
                case BarcodeType.Code93: return BarcodeFormat.CODE_93;
                case BarcodeType.Codabar: return BarcodeFormat.CODABAR;
                case BarcodeType.DataMatrix: return BarcodeFormat.DATA_MATRIX;
                case BarcodeType.EAN8: return BarcodeFormat.EAN_8;
                case BarcodeType.EAN13: return BarcodeFormat.EAN_13;
                case BarcodeType.ITF14:
                case BarcodeType.Interleaved2of5: return BarcodeFormat.ITF;
                case BarcodeType.MSI:
                case BarcodeType.MSIPlessey: return BarcodeFormat.MSI;
                case BarcodeType.Plessey: return BarcodeFormat.PLESSEY;
                case BarcodeType.PDF417:
                case BarcodeType.PDF417_2:
                case BarcodeType.PDF417Trunc: return BarcodeFormat.PDF_417;
                case BarcodeType.UPCA: return BarcodeFormat.UPC_A;
                case BarcodeType.UPCE:
                case BarcodeType.UPCE0:
                case BarcodeType.UPCE1: return BarcodeFormat.UPC_E;
                case BarcodeType.QRCode: return BarcodeFormat.QR_CODE;
                default: throw new NotSupportedException("Barcode type not supported: " + type);
            }
        }
    }
}
