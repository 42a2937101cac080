/*
 * Converts one channel's recorded byte stream into output, one byte at a time, through a swappable
 * handler held in NewByte. The set_write family picks a base handler for the channel's timestamp
 * mode, with raw or hex output. When a base handler spots a timestamp marker, it pushes itself
 * onto OutByteStack and hands later bytes to a timestamp collector, which pops back once the stamp
 * is complete or rejected. push_extent works the same way to swallow a counted run of bytes. The
 * handlers share previousByte, nByteCounter and the ICD-GPS ring buffer, which Clear resets, and
 * OutputSessionHeader writes a checksummed $SESSION line.
 */
using System;
using System.Text;
using GarviTec;


namespace GarviTec
{
    internal class MediaExtractStream
    {
        /// <summary>
        /// Each handler takes one byte and returns how many bytes it wrote to the output; the
        /// extent handler instead returns 1 for each byte it counts off, and handlers that only
        /// buffer return 0.
        /// </summary>
        public delegate int OutByte(byte b);

        /// <summary>
        /// Current handler; callers invoke it for every byte, and the set_*, push_* and pop methods
        /// swap it so the next byte goes to a different handler.
        /// </summary>
        public OutByte NewByte = null;

        /// <summary>
        /// Saved handlers to resume after a timestamp or extent; OutByteStackIndex is the next free
        /// slot, so at most ten pushes can be nested.
        /// </summary>
        private readonly OutByte[] OutByteStack = new OutByte[10];
        private        int         OutByteStackIndex = 0;

        private ALChannel           channelID;
        private MediaExtractHandler mediaExtractHandler;

        /// <summary>
        /// Handler delegates built once in the constructor, so each mode switch reuses one instance
        /// per method.
        /// </summary>
        private OutByte outByte_Extent;
        private OutByte outByte_Write;

        private OutByte outByte_WriteTS7;
        private OutByte outByte_WriteTS8;
        private OutByte outByte_WriteNByte;
        private OutByte outByte_TStamp;

        /// <summary>
        /// tstamp_counter is how many of the six timestamp bytes tstampBuffer holds so far;
        /// alTimeStamp decodes them once all six have arrived.
        /// </summary>
        private int         tstamp_counter    = 0;
        private byte[]      tstampBuffer      = new byte[6];
        private ALTimeStamp alTimeStamp       = new ALTimeStamp();

        private OutByte outByte_WriteHex;
        private OutByte outByte_WriteHexTS7;
        private OutByte outByte_WriteHexTS8;
        private OutByte outByte_WriteHexNByte;

        private OutByte outByte_ICDGPS15x;
        private OutByte outByte_ICDGPS15xHex;
        private OutByte outByte_ICDGPS15xTStamp;

        /// <summary>
        /// The ring-buffer size must stay a power of two because the ICD-GPS pointers wrap with
        /// &amp; (ICDGPS_BUFFERSIZE-1); with 64, index 63 + 1 wraps to 0.
        /// </summary>
        private const int ICDGPS_BUFFERSIZE    = 64;
        private const int ICDGPS_TSTAMP_MSGSIZE = 9;

        /// <summary>
        /// previousByte remembers whether the last byte was the 0xFE escape in eight-bit mode;
        /// nByteCounter is how many data bytes remain before the next N-byte timestamp starts.
        /// </summary>
        private          byte   previousByte = 0;
        private          int    nByteCounter = 0;

        public Main.BufferedOutputStream OutputStream { get; set; }
        public ALChannelOptions ChannelOptions { get; set; }

        // ICD-GPS 15x
        private const int ICDGPS15x_DEL  = 255;
        /// <summary>
        /// SOH must be the byte right after the DEL that opens a candidate message.
        /// </summary>
        private const int ICDGPS15x_SOH  = 129;
        private const int ICDGPS15X_MSGID_ASLTIMESTAMP = 14445;

        /// <summary>
        /// Ring buffer for ICD-GPS candidates: inptr is where the next byte lands, and outptr is
        /// the DEL that opened the current candidate.
        /// </summary>
        private byte[]  icdgps15x_buffer  = new byte[ICDGPS_BUFFERSIZE];
        private int     icdgps15x_inptr   = 0;
        private int     icdgps15x_outptr  = 0;


        /// <summary>
        /// Binds the stream to one channel and to the handler whose session header supplies extents
        /// and N-byte counts; Clear then leaves it in plain write mode.
        /// </summary>
        public MediaExtractStream(ALChannel channel, MediaExtractHandler mediaExtractHandler)
        {
            channelID    = channel;
            this.mediaExtractHandler = mediaExtractHandler;

            outByte_Extent = NewByte_Extent;
            outByte_Write  = NewByte_Write;

            outByte_WriteTS7    = NewByte_WriteTS7;
            outByte_WriteTS8    = NewByte_WriteTS8;
            outByte_WriteNByte  = NewByte_WriteNByte;

            outByte_TStamp      = NewByte_TStamp;

            outByte_WriteHex        = NewByte_Hex;
            outByte_WriteHexTS7     = NewByte_HexTS7;
            outByte_WriteHexTS8     = NewByte_HexTS8;
            outByte_WriteHexNByte   = NewByte_HexNByte;

            outByte_ICDGPS15x       = NewByte_ICDGPS15x;
            outByte_ICDGPS15xHex    = NewByte_ICDGPS15xHex;
            outByte_ICDGPS15xTStamp = NewByte_ICDGPS15xTStamp;

            Clear();
        }

        /// <summary>
        /// Resets the escape, N-byte and ring-buffer state and falls back to plain writing; the
        /// handler stack index is reset by set_write and set_writeHex, not here.
        /// </summary>
        public void Clear()
        {
            previousByte    = 0;
            nByteCounter    = 0;

            icdgps15x_inptr     = 0;
            icdgps15x_outptr    = 0;

            NewByte = outByte_Write;
        }

        /// <summary>
        /// Picks the raw-output handler for the channel's timestamp mode; NONE, MSG_INSERT and any
        /// other value give plain writing. Resetting OutByteStackIndex drops any saved handlers.
        /// Since nByteCounter is 0 after Clear, NBYTE mode treats the very first byte as the start
        /// of a timestamp.
        /// </summary>
        public void set_write(ALTStamp tstamp)
        {
            NewByte = outByte_Write;
            if (tstamp == ALTStamp.SEVENBIT)
            {
                NewByte = outByte_WriteTS7;
            }
            else if (tstamp == ALTStamp.EIGHTBIT)
            {
                NewByte = outByte_WriteTS8;
            }
            else if (tstamp == ALTStamp.NBYTE)
            {
                NewByte = outByte_WriteNByte;
            }

            OutByteStackIndex   = 0;
        }

        /// <summary>
        /// Makes the same selection as set_write, but the chosen handlers write each data byte
        /// through WriteHex.
        /// </summary>
        public void set_writeHex(ALTStamp tstamp)
        {
            NewByte = outByte_WriteHex;
            if (tstamp == ALTStamp.SEVENBIT)
            {
                NewByte = outByte_WriteHexTS7;
            }
            else if (tstamp == ALTStamp.EIGHTBIT)
            {
                NewByte = outByte_WriteHexTS8;
            }
            else if (tstamp == ALTStamp.NBYTE)
            {
                NewByte = outByte_WriteHexNByte;
            }
            OutByteStackIndex   = 0;
        }

        /// <summary>
        /// ICD-GPS modes leave OutByteStackIndex as it is.
        /// </summary>
        public void set_writeICDGPS15x()
        {
            NewByte = outByte_ICDGPS15x;
        }

        public void set_writeICDGPS15xHex()
        {
            NewByte = outByte_ICDGPS15xHex;
        }

        /// <summary>
        /// Saves the current handler; later bytes go to NewByte_Extent until the channel's Extent
        /// count in the session header reaches zero and it pops back.
        /// </summary>
        public void push_extent()
        {
            OutByteStack[OutByteStackIndex++] = NewByte;
            NewByte = outByte_Extent;
        }

        public void push_TStamp()
        {
            // With ID or time expansion on, HexFlushOut is called before any timestamp text can be
            // written.
            if (ChannelOptions.ExpandID || ChannelOptions.ExpandTimeStamp)
            {
                if (OutputStream != null)
                {
                    OutputStream.HexFlushOut();
                }
            }
            // Saves the caller and restarts the six-byte count so that tstampBuffer fills from
            // index 0.
            OutByteStack[OutByteStackIndex++] = NewByte;
            tstamp_counter  = 0;
            NewByte = outByte_TStamp;
        }
        /// <summary>
        /// The byte that revealed the timestamp is its first byte, so it is stored at once; after
        /// this the collector needs five more.
        /// </summary>
        public void push_TStamp(byte firstByte)
        {
            push_TStamp();
            // Initiate first timestamp character...
            NewByte_TStamp(firstByte);
        }

        public void push_ICDGPS15xTStamp(byte firstByte)
        {
            OutByteStack[OutByteStackIndex++]   = NewByte;
            NewByte = outByte_ICDGPS15xTStamp;
            // Moving outptr to inptr puts the DEL, stored by the call below, at offset 0 of the
            // candidate, which the fixed offsets in NewByte_ICDGPS15xTStamp rely on.
            icdgps15x_outptr = icdgps15x_inptr;
            NewByte_ICDGPS15xTStamp(firstByte);
        }

        /// <summary>
        /// On an empty stack NewByte stays as it is.
        /// </summary>
        public void pop()
        {
            if (OutByteStackIndex != 0)
            {
                OutByteStackIndex--;
                NewByte = OutByteStack[OutByteStackIndex];
            }
        }


        public int OutputSessionHeader(ALSessionHeader alSessionHeader)
        {
            int nBytes = 0;
            // Returns 0 and writes nothing unless header expansion is on and a stream is attached.
            if (!ChannelOptions.ExpandHeader || OutputStream == null)
            {
                return nBytes;
            }

            // $SESSION,6,V,03-Jun-2016 20:07:10.718,V3_1,ASLU,DRIVE,v=5.2/5.2,vsn=J170559,ks=00FDB998,scip=1024,B3=0:2+0+0,B4=0:0+0+0,*20
            StringBuilder sb = new StringBuilder();

            sb.Append("\r\n$SESSION,");
            sb.Append(mediaExtractHandler.GetNSessions().ToString());
            sb.Append(',');

            // Validity Bit
            sb.Append( alSessionHeader.TimeStamp.IsValid() ? 'V' : 'R');
            sb.Append( ',');
            
            // Timestamp
            ALTimeStamp.Format timestampFormat = ChannelOptions.TStampFormat;
            // Format values below 0 or from 5 up fall back to DD_mmm_YYYY.
            if (timestampFormat < 0 || (int)timestampFormat >= 5)
            {
                timestampFormat = ALTimeStamp.Format.DD_mmm_YYYY;
            }
            sb.Append(alSessionHeader.TimeStamp.ToString(timestampFormat));
            sb.Append(',');

            // ZENDADOR Configuration
            if (alSessionHeader.zendadorConfig.IsValid())
            {
                sb.Append(alSessionHeader.zendadorConfig.ToString());
            }

            // Userid
            if (alSessionHeader.UserID != null && alSessionHeader.UserID.Length > 0)
            {
                sb.Append(",ID=\"");
                sb.Append(alSessionHeader.UserID);
                sb.Append('"');
            }

            // Timestamps
            if (alSessionHeader.GetTimeStamp(channelID) == ALTStamp.NBYTE)
            {
                sb.Append(",NBYTE=");
                // TSParams holds n per channel, the number of data bytes between N-byte
                // timestamps.
                sb.Append(alSessionHeader.TSParams[(int)channelID].ToString());
            }

            // Checksum...
            int chksum = 0;
            // XOR of every character from index 3, which skips the leading CR, LF and '$', up to
            // the end of the last field. For a body "AB" the sum is 0x41 ^ 0x42 = 0x03, appended
            // as "*03".
            for (int i = 3; i < sb.Length; i++)
            {
                chksum ^= sb[i];
            }
            sb.Append('*');
            // Masking keeps the value within two hex digits even if a character above 0xFF was
            // XORed in.
            chksum &= 0xff;
            sb.Append(chksum.ToString("X2"));
            
            // <CR><LF>
            sb.Append("\r\n");


            // The returned count is the number of encoded bytes written.
            byte[] buffer = Encoding.ASCII.GetBytes(sb.ToString());

            OutputStream.Write(buffer, 0, buffer.Length);
            nBytes = buffer.Length;

            return nBytes;
        }


        // In: if mediaExtractHandler.alSessionHeader.Extent==0, return 0
        // In: if mediaExtractHandler.alSessionHeader.Extent!=0, return 1 (deduct 1); if zero now, pop!
        int NewByte_Extent(byte dataByte)
        {
            ALSessionHeader alSessionHeader = mediaExtractHandler.alSessionHeader;

            int nBytes = 0;

            // The data byte itself is never written; it is only counted off.
            if (alSessionHeader.Extent[(int)channelID] != 0)
            {
                alSessionHeader.Extent[(int)channelID]--;
                nBytes = 1;
            }
            // This is tested after the decrement, so the byte that brings Extent to zero pops at
            // once. If Extent is already zero on entry, nothing is counted and the handler still
            // pops. Example: Extent 2 returns 1, then returns 1 again and pops.
            if (alSessionHeader.Extent[(int)channelID] == 0)
            {
                pop();
            }
            return nBytes;
        }

        /// <summary>
        /// Plain mode passes every byte through unchanged; returns 0 when no stream is attached.
        /// </summary>
        int NewByte_Write(byte dataByte)
        {
            if (OutputStream == null)
            {
                return 0;
            }

            OutputStream.Write(dataByte);
            return 1;
        }

        /// <summary>
        /// Seven-bit mode keeps data bytes below 0x80, so any byte with the top bit set, such as
        /// 0xC3, opens a six-byte timestamp, while 0x41 is written.
        /// </summary>
        int NewByte_WriteTS7(byte dataByte)
        {
            if ((dataByte & (int)ALTStamp.SEVENBIT) != 0)
            {
                //Time stamp!
                push_TStamp(dataByte);
                return 0;
            }

            if (OutputStream == null)
            {
                return 0;
            }

            OutputStream.Write(dataByte);
            return 1;
        }

        int NewByte_WriteTS8(byte dataByte)
        {
            // Eight-bit mode escapes with 0xFE: FE FE writes one literal FE, and FE followed by
            // any other byte X starts a timestamp with X as its first byte. Clearing previousByte
            // here means FE FE FE writes one FE and treats the third as a new escape.
            if (previousByte == (byte)ALTStamp.EIGHTBIT_DLE)
            {
                previousByte = 0;
                if (dataByte == (byte)ALTStamp.EIGHTBIT_DLE)
                {
                    if (OutputStream == null)
                    {
                        return 0;
                    }

                    OutputStream.Write(dataByte);
                    return 1;
                }
                else
                {
                    // Time stamp!
                    push_TStamp(dataByte);
                    return 0;
                }
            }
            // A lone FE is held back and produces no output until the next byte decides what it
            // was.
            if (dataByte == (byte)ALTStamp.EIGHTBIT_DLE)
            {
                previousByte = dataByte;
                return 0;
            }
            previousByte = dataByte;
            if (OutputStream == null)
            {
                return 0;
            }

            OutputStream.Write(dataByte);
            return 1;
        }

        int NewByte_WriteNByte(byte dataByte)
        {
            // When the counter runs out, this byte opens a timestamp and the counter reloads from
            // TSParams. With n = 3 the stream reads as six stamp bytes, three data bytes, six
            // stamp bytes and so on.
            if (nByteCounter <= 0)
            {
                // Time stamp! & reset counter
                nByteCounter   = mediaExtractHandler.alSessionHeader.TSParams[(int)channelID];
                
                push_TStamp(dataByte);
                return 0;
            }
            // dec the counter!
            nByteCounter--;

            if (OutputStream == null)
            {
                return 0;
            }

            OutputStream.Write(dataByte);
            return 1;
        }


        int NewByte_TStamp(byte dataByte)
        {
            // Assign the byte
            tstampBuffer[tstamp_counter++] = dataByte;

            // tstamp_counter stays within 0..5 on entry because each stamp begins with
            // push_TStamp, which resets it, and the sixth byte pops this handler.
            if (tstamp_counter < 6)
            {
                return 0;
            }

            // Done with the time stamp...
            alTimeStamp.SetRaw(tstampBuffer, 0);

            int nBytesWritten = 0;

            bool commaNeeded    = false;
            // After a stamp, the output is the channel digit ('0' + ChannelID), then the formatted
            // time, separated by a comma, then CRLF in hex mode or a comma otherwise. With both
            // options on and hex off, channel 1 gives "1,<time>,"; with both off nothing is
            // written.
            if (ChannelOptions.ExpandID)
            {
                if (OutputStream != null)
                {
                    OutputStream.Write( (byte)('0' + alTimeStamp.ChannelID));
                    nBytesWritten    += 1;
                }
                commaNeeded = true;
            }

            if (ChannelOptions.ExpandTimeStamp)
            {
                if (OutputStream != null)
                {
                    if (commaNeeded)
                    {
                        OutputStream.Write((byte)(','));
                        nBytesWritten++;
                    }
                    nBytesWritten  += alTimeStamp.Write(OutputStream, ChannelOptions.TStampFormat);
                }
                commaNeeded = true;
            }

            if (commaNeeded && OutputStream != null)
            {
                if (ChannelOptions.Hex)
                {
                    // CR; LF
                    OutputStream.Write((byte)13);
                    OutputStream.Write((byte)10);
                    nBytesWritten  += 2;
                }
                else
                {
                    OutputStream.Write((byte)(','));
                    nBytesWritten ++;
                }
            }
            
            // Remove From Stack...
            pop();

            // Counts only the text written for the stamp; the six raw stamp bytes are not passed
            // on, and the pop happens even when nothing was written.
            return nBytesWritten;
        }








        /// <summary>
        /// Hex counterparts of the write handlers use the same detection rules, but data bytes go
        /// through WriteHex.
        /// </summary>
        int NewByte_Hex(byte dataByte)
        {
            if (OutputStream == null)
            {
                return 0;
            }

            OutputStream.WriteHex(dataByte);
            return 1;
        }

        int NewByte_HexTS7(byte dataByte)
        {
            if ((dataByte & (int)ALTStamp.SEVENBIT) != 0)
            {
                //Time stamp!
                push_TStamp(dataByte);
                return 0;
            }

            if (OutputStream == null)
            {
                return 0;
            }

            OutputStream.WriteHex(dataByte);
            return 1;
        }

        int NewByte_HexTS8(byte dataByte)
        {
            if (previousByte == (byte)ALTStamp.EIGHTBIT_DLE)
            {
                previousByte = 0;
                if (dataByte == (byte)ALTStamp.EIGHTBIT_DLE)
                {
                    if (OutputStream == null)
                    {
                        return 0;
                    }

                    OutputStream.WriteHex(dataByte);
                    return 1;
                }
                else
                {
                    // Time stamp!
                    push_TStamp(dataByte);
                    return 0;
                }
            }
            if (dataByte == (byte)ALTStamp.EIGHTBIT_DLE)
            {
                previousByte = dataByte;
                return 0;
            }
            previousByte = dataByte;
            if (OutputStream == null)
            {
                return 0;
            }

            OutputStream.WriteHex(dataByte);
            return 1;
        }

        int NewByte_HexNByte(byte dataByte)
        {
            if (nByteCounter == 0)
            {
                // Time stamp! & reset counter
                nByteCounter   = mediaExtractHandler.alSessionHeader.TSParams[(int)channelID];
                
                push_TStamp(dataByte);
                return 0;
            }

            // dec the counter!
            nByteCounter--;

            if (OutputStream == null)
            {
                return 0;
            }

            OutputStream.WriteHex(dataByte);
            return 1;
        }

        // These are special ICD-GPS 15x formats...
        int NewByte_ICDGPS15x(byte dataByte)
        {
            // DEL may open an ICD-GPS message, so it is buffered instead of written until the
            // following bytes are checked.
            if (dataByte == ICDGPS15x_DEL)
            {
                // If this is an ICDGPS 15x message...
                push_ICDGPS15xTStamp(dataByte);
                return 0;
            }

            if (OutputStream == null)
            {
                return 0;
            }

            OutputStream.Write(dataByte);
            return 1;
        }

        int NewByte_ICDGPS15xHex(byte dataByte)
        {
            if (dataByte == ICDGPS15x_DEL)
            {
                // If this is an ICDGPS 15x message...
                push_ICDGPS15xTStamp(dataByte);
                return 0;
            }
            if (OutputStream == null)
            {
                return 0;
            }

            OutputStream.WriteHex(dataByte);
            return 1;
        }

        int NewByte_ICDGPS15xTStamp(byte dataByte)
        {
            // Add the current byte to the buffer...
            icdgps15x_buffer[icdgps15x_inptr++] = dataByte;
            // Wraps the write position; with size 64, index 63 + 1 becomes 0.
            icdgps15x_inptr    &= ICDGPS_BUFFERSIZE-1;

            // Make sure enough data for and ICDGPS 15x Message ID...
            //      and also guard against burning through the entire buffer waiting for a 
            //      full one to show up....
            if (((icdgps15x_inptr - icdgps15x_outptr) & (ICDGPS_BUFFERSIZE-1)) < (ICDGPS_TSTAMP_MSGSIZE + 9))
            {
                // With fewer than 18 bytes buffered since the DEL, keep collecting and output
                // nothing yet. The masked difference stays correct across the wrap: inptr 2 and
                // outptr 50 give (2-50)&63 = 16.
                return 0;
            }

            byte ch;

            // Look for an ICDGPS 15x Message
            // First Byte after the DEL Should be ICDGPS15x_SOH
            ch    = icdgps15x_buffer[(icdgps15x_outptr+1)&(ICDGPS_BUFFERSIZE-1)];
            // A match requires SOH at offset 1, 'm' and '8' at offsets 2 and 3, and bytes 145 and
            // 197 at offsets 8 and 9, all relative to the DEL.
            if (ch == ICDGPS15x_SOH)
            {
                // Look for the ZENDADOR Message...
                // Next two bytes in the header are 'm','8'
                ch    = icdgps15x_buffer[(icdgps15x_outptr+2)&(ICDGPS_BUFFERSIZE-1)];
                if (ch == (byte)'m')
                {
                    ch    = icdgps15x_buffer[(icdgps15x_outptr+3)&(ICDGPS_BUFFERSIZE-1)];
                    if (ch == (byte)'8')
                    {
                        // Look for the MsgID...
                        ch    = icdgps15x_buffer[(icdgps15x_outptr+8)&(ICDGPS_BUFFERSIZE-1)];
                        if (ch == 145)
                        {
                            ch    = icdgps15x_buffer[(icdgps15x_outptr+9)&(ICDGPS_BUFFERSIZE-1)];
                            if (ch == 197)
                            {
                                // Yep - it's an 15x ZENDADOR Timestamp!
                                // DONE!!!!!
                                icdgps15x_outptr    = icdgps15x_inptr;
                                pop();
                                return 0;
                            }
                        }
                    }
                }
            }

            // With no match, the buffer is replayed through the raw or hex writer, chosen by which
            // ICD-GPS handler push_ICDGPS15xTStamp saved on top of the stack.
            OutByte ofunc = outByte_Write;
            if (outByte_ICDGPS15xHex == OutByteStack[OutByteStackIndex-1])
            {
                ofunc = outByte_WriteHex;
            }

            // Flush out the leading DEL Char...
            ofunc(ICDGPS15x_DEL);
            // retVal counts bytes handed to ofunc, starting with the DEL; ofunc's own return
            // values are not used.
            int retVal = 1;

            icdgps15x_outptr++;
            icdgps15x_outptr    &= (ICDGPS_BUFFERSIZE-1);
            while(icdgps15x_outptr != icdgps15x_inptr)
            {
                ch	= icdgps15x_buffer[icdgps15x_outptr];
                if (ch == ICDGPS15x_DEL)
                {
                    // Another DEL ends the replay with outptr on it, so it becomes the next
                    // candidate and this handler stays active; its check waits until 18 bytes lie
                    // from it onward.
                    return retVal;
                }
                ofunc(ch);
                retVal++;
                icdgps15x_outptr++;
                icdgps15x_outptr    &= (ICDGPS_BUFFERSIZE-1);
            }
            // The buffer is drained with no further DEL, so control returns to the saved handler.
            pop();
            return retVal;
        }
    }
}
