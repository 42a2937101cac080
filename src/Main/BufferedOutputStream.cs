/*
 * Collects bytes in a fixed array and writes them to a FileStream through a BinaryWriter when the
 * array fills, on Flush, or on Close. Three input paths share that array. Write copies bytes as
 * they are. WriteXModem holds back runs of 0x1A bytes until a different byte follows. WriteHex
 * gathers bytes into hex dump lines, which HexFlushOut formats and feeds through Write. A partly
 * filled hex line therefore reaches the file only after HexFlushOut, HexEndSession or Close.
 */
using System;
using System.IO;
using System.Text;

namespace Main
{
    class BufferedOutputStream
    {
        const byte ASCII_CONTROL_Z = 0x1a;
        protected byte[] buf;
        protected int count;
        BinaryWriter   writeStream;
        StringBuilder  hexBuffer;
        StringBuilder  hexLineBuffer;
        /// <summary>
        /// Offset printed at the start of each hex line; it grows by the byte count of each line
        /// and returns to 0 in HexEndSession.
        /// </summary>
        long           addressLineStart;
        int            hexCharsPerLine = 16;
        /// <summary>
        /// Number of 0x1A bytes seen by WriteXModem but not yet stored in buf; it persists between
        /// calls, so a run split across two calls is still restored.
        /// </summary>
        int            xmodemControlXCount;



        public BufferedOutputStream(FileStream fileStream):this(fileStream, 63356,16)
        {
        }


        public BufferedOutputStream(FileStream fileStream, int size):this(fileStream,size,16)
        {
        }


        public BufferedOutputStream(FileStream fileStream, int size, int hexCharsPerLine)
        {
            count = 0;
            buf = new byte[size];
            this.hexCharsPerLine = hexCharsPerLine;
            hexBuffer = new StringBuilder(hexCharsPerLine);
            writeStream = new BinaryWriter(fileStream);
        }


        public int Write(byte b)
        {
            // Flushing before storing means a full buffer is written only when another byte
            // actually arrives.
            if(count == buf.Length)
            {
                Flush();
            }
            buf[count++] = b;
            return 1;
        }


        public int Write(byte[] buffer, int offset, int len)
        {
            int ii;

            for(ii=0;ii<len;ii++)
            {
                if(count == buf.Length)
                {
                    Flush();
                }
                buf[count++] = buffer[offset++];
            }
            return len;
        }


        public int WriteXModem(byte[] buffer, int offset, int len)
        {
            int retResult = 0;

            for(int ii=0;ii<len;ii++)
            {
                if(count == buf.Length)
                {
                    Flush();
                }
                byte theByte = buffer[offset++];
                // A 0x1A byte is only counted here; when a different byte arrives, the pending run
                // is stored first and then that byte, so 0x1A bytes inside the data survive while
                // any at the very end are never stored.
                if(theByte == ASCII_CONTROL_Z)
                {
                    xmodemControlXCount++;
                    continue;
                }
                while(xmodemControlXCount != 0)
                {
                    buf[count++] = ASCII_CONTROL_Z;
                    if(count == buf.Length)
                    {
                        Flush();
                    }
                    retResult++;
                    xmodemControlXCount--;
                }
                buf[count++] = theByte;
                retResult++;
            }
            // Counts bytes actually placed in buf, which can differ from len: input 41 1A 1A 42
            // returns 4, while 41 1A returns 1 and leaves one 0x1A pending for the next call.
            return retResult;
        }


        public void WriteHex(char ch)
        {
            hexBuffer.Append(ch);
            if(hexBuffer.Length == hexCharsPerLine)
            {
                HexFlushOut();
            }
        }


        public void WriteHex(byte b)
        {
            hexBuffer.Append((char)b);
            if(hexBuffer.Length == hexCharsPerLine)
            {
                HexFlushOut();
            }
        }


        public void HexEndSession()
        {
            HexFlushOut();
            // Resetting after the final line makes the next dump start its addresses at 00000000
            // again.
            addressLineStart = 0;
        }


        public void HexFlushOut()
        {
            int limit = hexBuffer.Length;
            if(limit != 0)
            {
                if(hexLineBuffer == null)
                {
                    hexLineBuffer = new StringBuilder(10 + (hexCharsPerLine*3) + 10);
                }
                // The address is the offset of the line's first byte in 8 uppercase hex digits, so
                // with 16 bytes per line the second line starts 00000010.
                hexLineBuffer.Append(addressLineStart.ToString("X8"));
                addressLineStart += limit;
                hexLineBuffer.Append(": ");

                char hex;
                int  lcv = 0;

                do
                {
                    // Adding '0' gives '0'..'9' for nibbles 0-9 and ':'..'?' for 10-15; adding 7
                    // moves those to 'A'..'F', so a byte 0x4F prints as 4F.
                    hex = (char)(((hexBuffer[lcv] >> 4) & 0x0f) + '0');
                    if(hex > '9')
                    {
                        hex += (char)7;
                    }
                    hexLineBuffer.Append(hex);
                    hex = (char)((hexBuffer[lcv] & 0x0f) + '0');
                    if(hex > '9')
                    {
                        hex += (char)7;
                    }
                    hexLineBuffer.Append(hex);
                    hexLineBuffer.Append(' ');
                    lcv++;
                }
                while(lcv < limit);

                // Pads a short last line with three spaces per missing byte so its character
                // column lines up with full lines.
                while(lcv != hexCharsPerLine)
                {
                    hexLineBuffer.Append("   ");
                    lcv++;
                }

                hexLineBuffer.Append(' ');
                lcv = 0;
                do
                {
                    hex = (char)(hexBuffer[lcv] & 0xff);
                    if(hex >= 0x20 && hex <= 0x7f)
                    {
                        hexLineBuffer.Append(hex);
                    }
                    else
                    {
                        hexLineBuffer.Append('.');
                    }
                    lcv++;

                }
                while(lcv < limit);

                hexLineBuffer.Append("\r\n");
                // The finished line goes through Write, so it is buffered like any other output
                // and reaches the file only on Flush.
                for(int x=0;x<hexLineBuffer.Length;x++) 
                    this.Write(Convert.ToByte(hexLineBuffer[x]));
                hexBuffer.Length = 0;
                hexLineBuffer.Length = 0;
            }
        }


        public void Flush()
        {
            // After Close writeStream is null, so this only resets count and the buffered bytes
            // are not written.
            if(writeStream != null)
            {
                if(count != 0)
                {
                    writeStream.Write(buf,0,count);
                    writeStream.Flush();
                }
            }
            count=0;
        }


        public void Close()
        {
            if(writeStream != null)
            {
                // Hex text is moved into buf first so the Flush that follows writes it as well.
                HexFlushOut();
                Flush();
                try
                {
                    writeStream.Close();
                }
                catch(Exception)
                {
                }
                writeStream = null;
            }
        }
    }
}
