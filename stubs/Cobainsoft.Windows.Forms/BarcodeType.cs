// Stands in for Cobainsoft.Windows.Forms.BarcodeType (a barcode library that is not served):
// the members QuataRen's DataFormartBarCode uses.
namespace Cobainsoft.Windows.Forms
{
    public enum BarcodeType
    {
        Code11,
        Code128,
        Code3of9,
        Code2,
        Codabar,
        DataMatrix,
        EAN8,
        EAN13,
        ITF14,
        Interleaved2of5,
        Industrial2of5,
        MSI,
        MSIPlessey,
        PDF417,
        PDF417_2,
        PDF417Trunc,
        Plessey,
        Code93,
        UPCA,
        UPCE,
        UPCE0,
        UPCE1,
        QRCode,
        RM4SCC
    }
}
