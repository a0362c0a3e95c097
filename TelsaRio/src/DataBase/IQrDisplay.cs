/*
 * Declares three calls that drive a display using serial-port settings passed on every call, each
 * returning a bool: home screen, success screen and transaction QR.
 */
namespace TelsaRio.DataBase
{
    public interface IQrDisplay
    {

        bool showHomeScreen(string mid, string portName, int baudRate, int parity, int dataBits, int stopBits, int debugMode);

        bool showSuccessScreen(string mid, string portName, int baudRate, int parity, int dataBits, int stopBits, string order_id, string order_amount, string currencySign, int debugMode);

        /// <summary>
        /// Takes the same order fields as showSuccessScreen, plus qrcode_id.
        /// </summary>
        bool displayTxnQr(string mid, string portName, int baudRate, int parity, int dataBits, int stopBits, string order_id, string order_amount, string qrcode_id, string currencySign, int debugMode);
    }
}
