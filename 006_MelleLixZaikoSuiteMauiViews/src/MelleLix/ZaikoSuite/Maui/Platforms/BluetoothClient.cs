/*
 * Sends one byte command to a Bluetooth device over an insecure RFCOMM socket. The constructor
 * builds the socket from the device and the fixed service UUID. Run then cancels any discovery,
 * connects, hands the socket to ReadWriteModel to write the command, and closes the socket whether
 * the write succeeds or fails. Connect and write failures both surface as an Exception with the
 * same message, and only the write one carries the cause.
 */
using IOException = Java.IO.IOException;
using Android.Bluetooth;
using Java.IO;
using Java.Util;

namespace MelleLix.ZaikoSuite.Maui.Platforms
{
    public class BluetoothClient
    {
        public static UUID TECHBOOSTER_BTSAMPLE_UUID = UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");
        /// <summary>
        /// This field is static, so every instance uses the adapter passed to the most recently
        /// constructed client.
        /// </summary>
        static BluetoothAdapter myClientAdapter;
        private BluetoothSocket clientSocket;
        private BluetoothDevice mDevice;
        public byte[] mCommand;
        public BluetoothClient(byte[] command, BluetoothDevice device, BluetoothAdapter btAdapter)
        {
            BluetoothSocket tmp = null;
            mDevice = device; //Bluetoothデバイス
            myClientAdapter = btAdapter; //Bluetoothアダプタ
            mCommand = command;
            try
            {
                // The UUID must match the service record the remote device advertises, or the
                // connection is refused.
                tmp = device.CreateInsecureRfcommSocketToServiceRecord(TECHBOOSTER_BTSAMPLE_UUID);
            }
            catch (IOException e)
            {

            }
            clientSocket = tmp;
        }
        public void Run()
        {
            // Discovery is cancelled first because, as the comment below says, it slows down
            // connecting.
            if (myClientAdapter.IsDiscovering)
            {  //ペアリングと性能が落ちるので検索をキャンセルします
                myClientAdapter.CancelDiscovery();
            }
            try
            {
                clientSocket.Connect(); //ソケットを接続します。
            }
            catch (IOException e)
            {
                //接続失敗
                try
                {
                    clientSocket.Close();
                }
                catch (IOException e2)
                {
                    e2.PrintStackTrace();
                }
                throw new Exception("プリンターとの通信ができません。");
            }
            catch (Exception)
            {
                throw;
            }

            //送信処理
            ReadWriteModel readWriteModel = new ReadWriteModel(clientSocket); //Socketからストリームを取り出す及びその他
            try
            {
                readWriteModel.Write(mCommand); //ストリームから送る
            }
            catch (Exception ex)
            {
                throw new Exception("プリンターとの通信ができません。", ex);
            }
            finally
            {
                // This runs after success and after failure alike, so the socket never stays open
                // after Run.
                clientSocket.Close();
            }
        }
        public void cancel()
        {
            try
            {
                // Close can be called from outside Run, and it logs an IOException instead of
                // throwing.
                clientSocket.Close();
            }
            catch (IOException e)
            {
                e.PrintStackTrace();
            }
        }
    }
}
