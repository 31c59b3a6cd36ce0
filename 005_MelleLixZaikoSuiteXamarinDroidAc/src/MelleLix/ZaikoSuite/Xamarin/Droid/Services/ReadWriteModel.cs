/*
 * Wraps a connected Bluetooth socket's streams to send text or bytes and read one reply. The
 * constructor stores both streams in static fields, so every ReadWriteModel shares the streams of
 * the socket passed in most recently.
 */
using System;
using Android.Bluetooth;
using Java.IO;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Services
{
    public class ReadWriteModel
    {

        /// <summary>
        /// If reading the socket's streams throws in the constructor, the earlier values stay in
        /// place.
        /// </summary>
        public static System.IO.Stream ins;
        public static System.IO.Stream outs;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="socket">BluetoothSocketオブジェクト</param>
        public ReadWriteModel(BluetoothSocket socket)
        {
            try
            {
                ins  = socket.InputStream;
                outs = socket.OutputStream;
            }
            catch (IOException e)
            {
                e.PrintStackTrace();
            }
        }

        /// <summary>
        /// データ送信メッソド
        /// </summary>
        /// <param name="buf">送信対象データ</param>
        public void Write(byte[] buf)
        {
            try
            {
                // Every send waits 100 ms first, including sends made through Write(string) and
                // WriteRead.
                System.Threading.Thread.Sleep(100);
                outs.Write(buf, 0, buf.Length);
            }
            catch (IOException e)
            {
                e.PrintStackTrace();
                throw;
            }
        }

        /// <summary>
        /// データ送信メッソド
        /// </summary>
        /// <param name="command">送信対象データ</param>
        public void Write(string command)
        {
            try
            {
                byte[] buf = System.Text.Encoding.UTF8.GetBytes(command);
                Write(buf);
            }
            catch (Java.IO.UnsupportedEncodingException e)
            {
                e.PrintStackTrace();
            }
        }

        /// <summary>
        /// データ送受信メソッド
        /// </summary>
        /// <param name="command">送信対象データ</param>
        /// <returns>受信データ</returns>
        public byte[] WriteRead(string command)
        {
            byte[] buf = new byte[1024];
            int readcount = 0;
            byte[] readData = new byte[1024];
            try
            {
                Write(System.Text.Encoding.UTF8.GetBytes(command));
            }
            catch (UnsupportedEncodingException e)
            {
                e.PrintStackTrace();
            }

            try
            {
                // A single Read returns whatever has arrived, up to 1024 bytes; a longer reply is
                // left for the next call.
                readcount = ins.Read(buf, 0, buf.Length);

            }
            catch (IOException ex)
            {
                ex.PrintStackTrace();
                throw;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            // The read count is not returned, so the result is always 1024 bytes long. A 5-byte
            // reply gives those 5 bytes followed by 1019 zeros, and reading 0 bytes gives an
            // all-zero array.
            if (readcount != 0)
            {
                readData = buf;
            }
            return readData;
        }
    }
}
