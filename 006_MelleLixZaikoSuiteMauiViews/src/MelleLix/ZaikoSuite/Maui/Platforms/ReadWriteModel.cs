/*
 * Wraps a connected Bluetooth socket's streams for sending commands and reading one reply. The
 * streams are static fields, so the last ReadWriteModel constructed decides which socket every
 * instance reads and writes. Both string overloads encode as UTF-8 and pass through the byte
 * Write, which waits 100 ms before each send.
 */
using IOException = Java.IO.IOException;
using Android.Bluetooth;
using Java.IO;
using System.Text;

namespace MelleLix.ZaikoSuite.Maui.Platforms
{

    public class ReadWriteModel
    {
        public static Stream? ins;
        public static Stream? outs;
        public ReadWriteModel(BluetoothSocket socket)
        {
            try
            {
                ins = socket.InputStream; //InputStream用意
                outs = socket.OutputStream; //OutputStream用意

            }
            catch (IOException e)
            {
                e.PrintStackTrace();
            }
        }
        //送信
        public void Write(byte[] buf)
        {
            //byte[]でストリームへ送信
            try
            {
                // Every send is delayed by 100 ms, including sends made through WriteRead.
                System.Threading.Thread.Sleep(100);

                outs.Write(buf, 0, buf.Length);

            }
            catch (IOException e)
            {
                e.PrintStackTrace();
                // The exception is logged and then rethrown, so BluetoothClient.Run can wrap it.
                throw;
            }
        }
        //送信2
        public void Write(string command)
        {
            //文字列を送信
            try
            {
                var sendByte = Encoding.UTF8.GetBytes(command);
                Write(sendByte);
            }
            catch (UnsupportedEncodingException e)
            {
                e.PrintStackTrace();
            }
        }
        //送信3(受信あり)
        public byte[] WriteRead(string command)
        {
            // The result is always 1024 bytes long, and the number of bytes read is not returned.
            // For example, a 5-byte reply fills the first 5 bytes and leaves the other 1019 as
            // zero.
            byte[] buffer = new byte[1024];
            int bytes = 0;
            byte[] tmpRead = new byte[1024];

            //送信
            try
            {
                Write(Encoding.UTF8.GetBytes(command));
            }
            catch (UnsupportedEncodingException e)
            {
                e.PrintStackTrace();
            }

            //read受信
            try
            {
                bytes = ins.Read(buffer, 0, buffer.Length);
            }
            catch (IOException e)
            {
                e.PrintStackTrace();
            }
            catch (Exception)
            {
                throw;
            }
            // If the read returned 0 bytes, the fresh zeroed array is returned instead of the
            // buffer.
            if (bytes != 0) tmpRead = buffer;
            return tmpRead;
        }
    }
}
