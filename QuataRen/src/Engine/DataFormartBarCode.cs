/*
 * Turns a text value into a barcode or QR code picture and inserts it into a Word document as an
 * inline drawing. SetBarCode is the public entry point: it adds a PNG image part, and FeedData
 * fills it with bytes made by SetBarCodeBase64. That method either renders through the barcode
 * control or through CreateInstanceQRCode, depending on the requested type. ImgGetImage then
 * builds the DrawingML markup that points at that part. The static pictureWidth and pictureHeight
 * fields carry the rendered image size from SetBarCodeBase64 to ImgGetImage, so the image must be
 * rendered before the drawing is built.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Cobainsoft.Windows.Forms;
using System.Drawing.Imaging;

using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using WP=DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using A14 = DocumentFormat.OpenXml.Office2010.Drawing;
using System.Drawing;

namespace QuataRen.Engine
{
    /// <summary>
    /// Holds no per-document state apart from the two size fields, so every call works against the
    /// document passed to SetBarCode.
    /// </summary>
    public static class DataFormartBarCode
    {
        /// <summary>
        /// Set by each successful render in SetBarCodeBase64 and read in ImgGetImage for both the
        /// Inline extent and the picture transform, so it always reflects the most recently
        /// rendered image.
        /// </summary>
        private static double pictureWidth;

        /// <summary>
        /// Filled together with pictureWidth and used the same way; the two values only describe
        /// the same image if no other render runs between FeedData and ImgGetImage.
        /// </summary>
        private static double pictureHeight;
        /// <summary>
        /// Reads the whole file at the given path into one byte array and returns it as a Base64
        /// string. FileMode.Open throws if the file does not exist.
        /// </summary>
        private static string GetImagesToBase64(string imgUrlValue)
        {
            string strBase64 = null;

            // The buffer is sized from the file length, so the whole file is held in memory before
            // encoding.
            System.IO.FileStream stream = new System.IO.FileStream(imgUrlValue, System.IO.FileMode.Open);
            byte[] imgBytes = new byte[stream.Length];

            stream.Position = 0;
            stream.Read(imgBytes, 0, (int)stream.Length);
            stream.Close();

            strBase64 = Convert.ToBase64String(imgBytes);

            stream.Close();
            stream.Dispose();

            return strBase64.ToString();
        }

        /// <summary>
        /// 生成二维码Base64
        /// </summary>
        /// <param name="barCodeType">生成类型</param>
        /// <param name="IsShowBarCodeText">是否显示文字</param>
        /// <param name="textValue">生成显示文字</param>
        /// <returns></returns>
        private static string SetBarCodeBase64(string BarCodeType, bool IsShowBarCodeText, string textValue, float w, float h)
        {

            string base64 = "";
            // A null textValue passes this check; SetBarCode screens out both null and empty
            // before calling, so from that path only non-empty text arrives here.
            if (textValue != "")
            {
                Image img;
                //64编码
                if (BarCodeType != "QRCode")
                {
                    // Renders linear and 2D types through the control, which writes a PNG of the
                    // requested size into the memory stream.
                    BarcodeControl barcode = new BarcodeControl();
                    MemoryStream ms = new MemoryStream();
                    // The requested w and h are converted to pixel sizes by Convert.ToInt32, which
                    // rounds halves to even: 150.5 becomes 150 and 151.5 becomes 152.
                    barcode.CopyRight = "";
                    //设置生成类型
                    barcode.BarcodeType = ParseBarcodeType(BarCodeType);
                    //设置其他属性 
                    barcode.ShowCode39StartStop = false;

                    //编码内容
                    barcode.Data = textValue;
                    //获取二维码图片
                    barcode.MakeImage(ImageFormat.Png, Convert.ToInt32(w), Convert.ToInt32(h), IsShowBarCodeText, false, null, ms);

                    // The stream must stay open while the image built from it is in use, so it
                    // is not closed here.
                    img = Image.FromStream(ms);
                }
                else
                {
                    // In the QR path, w, h and IsShowBarCodeText are not used. The output size
                    // comes from the encoder's scale of 10 and from the amount of data encoded.
                    // Level "S" matches none of the L/M/Q/H branches, so the encoder keeps its
                    // default error correction.
                    img = CreateInstanceQRCode("Byte", textValue, 0, "S");
                }
                if (img != null)
                {

                    // Converts pixel size into the long values written to the Extent and Extents
                    // elements. For example, a 200 by 100 pixel image gives 200 × 9526.3225806452
                    // ≈ 1905264.5 and 100 × 9526.325 = 952632.5, which ImgGetImage truncates to
                    // 1905264 and 952632.
                    pictureWidth = img.Width * 9526.3225806452;
                    pictureHeight = img.Height * 9526.325;
                    //文件转成二进制汇集
                    using (MemoryStream ms = new MemoryStream())
                    {

                        // Re-encodes as PNG whatever either branch produced, so the bytes always
                        // match the PNG image part that SetBarCode adds.
                        img.Save(ms, ImageFormat.Png);
                        Byte[] arr = ms.ToArray();
                        base64 = Convert.ToBase64String(arr);
                    }
                    // The image is disposed only after its bytes are saved. If img is null, base64
                    // stays empty and FeedData reports failure.
                    img.Dispose();
                }
            }
            return base64;
        }
        /// <summary>
        /// Returns an element that the caller places into the document. It is an empty Text for
        /// null or empty input, a WP.Drawing on success, or a Text with a failure message when
        /// rendering yields nothing. The Drawing still has to go inside a Run by the caller.
        /// </summary>
        public static OpenXmlElement SetBarCode(string BarCodeType, bool IsShowBarCodeText, string textValue, WordprocessingDocument myDoc, float w, float h)
        {
            // This default is returned whenever FeedData reports false, for example when the QR
            // encoder returns no image.
            OpenXmlElement barCodeElem = new WP.Text("二维码生成失败！");
            if (string.IsNullOrEmpty(textValue))
            {
                barCodeElem = new WP.Text("");
            }
            else
            {
                MainDocumentPart mainPart = myDoc.MainDocumentPart;

                // The part is added before rendering, because its relationship id must exist for
                // the Blip embed. It stays in the package even if rendering then fails.
                ImagePart imagePart = mainPart.AddImagePart(ImagePartType.Png);
                string relationshipId = mainPart.GetIdOfPart(imagePart);

                // Only a true result here means pictureWidth and pictureHeight hold this image's size.
                bool isFed = FeedData(imagePart, BarCodeType, IsShowBarCodeText, textValue, w, h);
                if (isFed)
                {
                    // The relationship id ties the Blip embed to the image part added above; the
                    // drawing id follows the highest one in the document.
                    barCodeElem = ImgGetImage(relationshipId, mainPart.Document.Descendants<DW.DocProperties>().Select(p => p.Id.Value).DefaultIfEmpty(0U).Max() + 1);
                }
            }
            return barCodeElem;
        }
        /// <summary>
        /// Builds an Inline drawing of a stretched rectangle picture whose Blip embeds the image
        /// part named by relationshipId. Its size comes from pictureWidth and pictureHeight, so it
        /// must run after a successful FeedData for the same image.
        /// </summary>
        private static OpenXmlElement ImgGetImage(string relationshipId, uint docPrId)
        {
            // NoChangeAspect locks the width-to-height ratio when the picture is resized in the
            // document.
            A.GraphicFrameLocks graphicFrameLocks = new A.GraphicFrameLocks() { NoChangeAspect = true };
            graphicFrameLocks.AddNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");

            // UseLocalDpi is set to false and attached as a Blip extension further down, with its
            // own a14 namespace declared on the element.
            A14.UseLocalDpi useLocalDpi = new A14.UseLocalDpi() { Val = false };
            useLocalDpi.AddNamespaceDeclaration("a14", "http://schemas.microsoft.com/office/drawing/2010/main");

            // The nested constructors build the picture element: its non-visual properties, a Blip
            // fill that stretches the embedded image over the shape, and shape properties with a
            // zero offset and the rendered extents.
            PIC.Picture picture =
                new PIC.Picture(
                    new PIC.NonVisualPictureProperties(
                                    new PIC.NonVisualDrawingProperties()
                                    {
                                        Id = (UInt32Value)0U,
                                        Name = relationshipId + ".jpeg"
                                    },
                                    new PIC.NonVisualPictureDrawingProperties()),
                    new PIC.BlipFill(
                        new A.Blip(
                            new A.BlipExtensionList(
                                new A.BlipExtension(useLocalDpi)
                                {
                                    Uri =
                                    "{28A0092B-C50C-407E-A947-70E740481C1C}"
                                })
                              )
                              {
                                  // Without this relationship id the picture would point at no
                                  // image part, and the drawing would have no image to show.
                                  Embed = relationshipId // 别忘了embed
                              },
                         new A.Stretch(
                                    new A.FillRectangle())),
                    new PIC.ShapeProperties(
                                new A.Transform2D(
                                    new A.Offset() { X = 0L, Y = 0L },
                                    new A.Extents() { Cx = (long)(pictureWidth), Cy = (long)(pictureHeight) }),
                                new A.PresetGeometry(
                                    new A.AdjustValueList())
                                { Preset = A.ShapeTypeValues.Rectangle }));
            // Namespace prefixes are declared on the elements where they first appear, so the
            // serialized markup carries pic and a prefixes inside the inline drawing.
            picture.AddNamespaceDeclaration("pic", "http://schemas.openxmlformats.org/drawingml/2006/picture");

            // The GraphicData Uri marks its content as a picture, matching the PIC.Picture it
            // wraps.
            A.Graphic graphic =
                new A.Graphic(
                    new A.GraphicData(picture)
                    { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" });
            graphic.AddNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");

            // The Inline extent and the picture's Transform2D extents are built from the same two
            // fields, so the frame and the picture stay the same size.
            DW.Inline element =
                    new DW.Inline(
                        new DW.Extent() { Cx = (long)(pictureWidth), Cy = (long)(pictureHeight) },
                        new DW.EffectExtent()
                        {
                            LeftEdge = 0L,
                            TopEdge = 0L,
                            RightEdge = 0L,
                            BottomEdge = 0L
                        },
                        new DW.DocProperties()
                        {
                            Id = (UInt32Value)docPrId,
                            Name = "My Bar Code"
                        },
                        new DW.NonVisualGraphicFrameDrawingProperties(graphicFrameLocks),
                        graphic)
                    {
                        // Zero distances on all four sides leave no extra space between the
                        // drawing and the surrounding text.
                        DistanceFromTop = (UInt32Value)0U,
                        DistanceFromBottom = (UInt32Value)0U,
                        DistanceFromLeft = (UInt32Value)0U,
                        DistanceFromRight = (UInt32Value)0U
                    };

            WP.Drawing drawing = new WP.Drawing();

            // The Drawing wraps only this one Inline element.
            drawing.Append(element);
            return drawing;
        }


        /// <summary>
        /// Renders the image and streams its bytes into the given image part. It returns true only
        /// when rendering produced a non-empty Base64 string, and SetBarCode uses that result to
        /// choose between the drawing and the failure text.
        /// </summary>
        private static bool FeedData(ImagePart imagePart, string BarCodeType, bool IsShowBarCodeText, string textValue, float w, float h)
        {
            bool isFed = false;
            //生成二维码文件
            string imgBase64Data = SetBarCodeBase64(BarCodeType, IsShowBarCodeText, textValue, w, h);
            if (imgBase64Data.Length > 0)
            {

                // Decodes the Base64 string made by SetBarCodeBase64 back into the PNG bytes,
                // wrapped in a memory stream.
                Stream data = GetBinaryDataStream(imgBase64Data);
                // The part reads its content from the stream here, so the stream can be closed
                // right after.
                imagePart.FeedData(data);

                data.Close();
                isFed = true;
            }
            return isFed;
        }
        #region 获取二维码
        /// <summary>
        /// Maps a type name to the control's barcode enum after upper-casing it, so matching is
        /// case-insensitive. Several aliases, such as every CODE128 variant and MSITYPEA–D, map to
        /// one enum value. "UNKNOWN" and any unlisted name fall through to Code128. A null argument
        /// throws at ToUpper.
        /// </summary>
        public static Cobainsoft.Windows.Forms.BarcodeType ParseBarcodeType(string str)
        {
            // Returns the enumerator corresponding to the provided string
            string value = str.ToUpper();
            switch (value)
            {
                case "UNKNOWN":
                    break;
                case "CODE11":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code11;

                case "CODE128":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code128;
                case "CODE128_R2":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code128;
                case "CODE128A":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code128;

                case "CODE128B":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code128;

                case "CODE128CHARSETA":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code128;
                case "CODE128CHARSETB":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code128;
                case "CODE128CHARSETC":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code128;
                case "CODE3OF9":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code3of9;
                case "CODE2":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code2;
                case "CODABAR":
                    return Cobainsoft.Windows.Forms.BarcodeType.Codabar;
                case "DATAMATRIX":
                    return Cobainsoft.Windows.Forms.BarcodeType.DataMatrix;
                case "EAN8":
                    return Cobainsoft.Windows.Forms.BarcodeType.EAN8;
                case "EAN13":
                    return Cobainsoft.Windows.Forms.BarcodeType.EAN13;
                case "ITF14":
                    return Cobainsoft.Windows.Forms.BarcodeType.ITF14;
                case "I2OF5":
                    return Cobainsoft.Windows.Forms.BarcodeType.Interleaved2of5;
                case "INDUSTRIAL2OF5":
                    return Cobainsoft.Windows.Forms.BarcodeType.Industrial2of5;
                case "MSI":
                    return Cobainsoft.Windows.Forms.BarcodeType.MSI;
                case "MSIPLESSEY":
                    return Cobainsoft.Windows.Forms.BarcodeType.MSIPlessey;
                case "MSITYPEA":
                    return Cobainsoft.Windows.Forms.BarcodeType.MSI;
                case "MSITYPEB":
                    return Cobainsoft.Windows.Forms.BarcodeType.MSI;
                case "MSITYPEC":
                    return Cobainsoft.Windows.Forms.BarcodeType.MSI;
                case "MSITYPED":
                    return Cobainsoft.Windows.Forms.BarcodeType.MSI;
                case "PDF417":
                    return Cobainsoft.Windows.Forms.BarcodeType.PDF417;
                case "PDF4172":
                    return Cobainsoft.Windows.Forms.BarcodeType.PDF417_2;
                case "PDF417TYPE2":
                    return Cobainsoft.Windows.Forms.BarcodeType.PDF417_2;
                case "PDF417TRUST":
                    return Cobainsoft.Windows.Forms.BarcodeType.PDF417Trunc;
                case "PDF417TRUNC":
                    return Cobainsoft.Windows.Forms.BarcodeType.PDF417Trunc;

                case "PLESSEY":
                    return Cobainsoft.Windows.Forms.BarcodeType.Plessey;
                case "OCCODE39":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code3of9;
                case "OCCODE93":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code93;
                case "OCCODE128":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code128;
                case "OCCODE128A":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code128;

                case "OCCODE128B":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code128;

                case "OCCODE128C":
                    return Cobainsoft.Windows.Forms.BarcodeType.Code128;

                case "OCUPC-A":
                    return Cobainsoft.Windows.Forms.BarcodeType.UPCA;
                case "OCUPC-E0":
                    return Cobainsoft.Windows.Forms.BarcodeType.UPCE0;
                case "OCUPC-E1":
                    return Cobainsoft.Windows.Forms.BarcodeType.UPCE1;
                case "QRCODE":
                    return Cobainsoft.Windows.Forms.BarcodeType.QRCode;
                case "RM4SCC":
                    return Cobainsoft.Windows.Forms.BarcodeType.RM4SCC;
                case "UPCA":
                    return Cobainsoft.Windows.Forms.BarcodeType.UPCA;
                case "UPCAE":
                    return Cobainsoft.Windows.Forms.BarcodeType.UPCE;
                case "UPCE0":
                    return Cobainsoft.Windows.Forms.BarcodeType.UPCE0;
                case "UPCE1":
                    return Cobainsoft.Windows.Forms.BarcodeType.UPCE1;
                default:
                    break;

            }
            // This is the fallback for "UNKNOWN" and unrecognised names, so a misspelt type still
            // renders as Code128 instead of failing.
            return Cobainsoft.Windows.Forms.BarcodeType.Code128;
        }
        /// <summary>
        /// 8.2 转换为二维码图片格式
        /// </summary>
        /// <param name="encoding">编码;Byte,AlphaNumeric,Numeric</param>
        /// <param name="strContent">编码内容</param>
        /// <param name="version">版本(注意：设置为0主要是防止编码的字符串太长时发生错误)</param>
        /// <param name="level">校错类型;L,M,Q,H</param>
        private static Image CreateInstanceQRCode(string encoding, string strContent, Int32 version, string level)
        {
            // Builds a QR encoder and configures its mode, scale, version and error correction
            // from the string arguments; any argument that matches no branch leaves that encoder
            // setting at its default.
            ThoughtWorks.QRCode.Codec.QRCodeEncoder qrCodeEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            if (encoding == "AlphaNumeric")
            {
                qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC;
            }
            else if (encoding == "Byte")
            {
                qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
            }
            else if (encoding == "Numeric")
            {
                qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.NUMERIC;
            }

            // You can set the scale which affects the quality of the graphics; default: 1

            try
            {
                // Setting the scale sits in a try block and any exception is swallowed, so a
                // rejected value leaves the encoder's own scale in place.
                qrCodeEncoder.QRCodeScale = 10;
            }
            catch (Exception)
            {
                // ignored
            }

            // You can set the version; default 7
            try
            {
                // Version 0 is passed in by SetBarCodeBase64. Any exception from the setter is
                // swallowed in the same way as for the scale.
                qrCodeEncoder.QRCodeVersion = version;
            }
            catch (Exception)
            {
                // ignored
            }

            // You can set the level of error checking
            if (level == "L")
            {
                qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.L;
            }
            else if (level == "M")
            {
                qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
            }
            else if (level == "Q")
            {
                qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.Q;
            }
            else if (level == "H")
            {
                qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.H;
            }

            // The content is turned into bytes as UTF-8, so non-ASCII text such as Chinese
            // characters is encoded as multi-byte sequences in byte mode.
            return qrCodeEncoder.Encode(strContent, System.Text.Encoding.UTF8);
        }
        #endregion

        #region Base64==>Stream
        /// <summary>
        /// 方法作用：Base64流转换
        /// </summary>
        /// <param name="imgBase64Data">传入，base64码</param>
        /// <returns>返回流</returns>
        private static Stream GetBinaryDataStream(string imgBase64Data)
        {
            // Input here always comes from Convert.ToBase64String in SetBarCodeBase64, so decoding
            // gets back exactly the PNG bytes that were saved.
            byte[] bytes = Convert.FromBase64String(imgBase64Data);
            // The returned stream wraps the decoded array, and FeedData closes it once the image
            // part has read it.
            return new MemoryStream(bytes);
        }

        #endregion
    }
}
