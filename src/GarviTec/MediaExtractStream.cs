/*
 * Passes each byte of one channel through a swappable handler held in NewByte, which writes data
 * raw or as hex to OutputStream and decodes or filters embedded timestamps. The set_ methods
 * choose the base handler from the channel's timestamp style. When a handler meets a timestamp
 * start, an extent or an ICD-GPS DEL byte, it pushes itself on OutByteStack and installs a
 * temporary handler, which pops back once its bytes are consumed. ChannelOptions must be set
 * before timestamps or headers are handled, and each handler returns the count of bytes it output.
 */
using System.Linq;
using System.Text;

namespace GarviTec
{
  class MediaExtractStream
  {
    /// <summary>
    /// Handler for a single byte of channel data.  Returns the number of
    /// bytes written to the output stream.
    /// </summary>
    public delegate int OutByte(byte b);

    /// <summary>
    /// The handler callers invoke for every incoming byte; Clear, the set_ methods, the push
    /// methods and pop all reassign it, so callers must go through NewByte for each byte rather
    /// than keep a copy.
    /// </summary>
    public OutByte NewByte;

    private ALChannel channelID;
    private MediaExtractHandler mediaExtractHandler;

    private OutByte outByte_Extent;
    private OutByte outByte_Write;
    private OutByte outByte_WriteTS7;
    private OutByte outByte_WriteTS8;
    private OutByte outByte_WriteNByte;
    private OutByte outByte_TStamp;
    private OutByte outByte_WriteHex;
    private OutByte outByte_WriteHexTS7;
    private OutByte outByte_WriteHexTS8;
    private OutByte outByte_WriteHexNByte;
    private OutByte outByte_ICDGPS15x;
    private OutByte outByte_ICDGPS15xHex;
    private OutByte outByte_ICDGPS15xTStamp;

    /// <summary>
    /// Saved handlers to resume when a temporary handler pops; the array holds at most 10, and
    /// set_write and set_writeHex empty it by zeroing the index.
    /// </summary>
    private OutByte[] OutByteStack = new OutByte[10];
    private int OutByteStackIndex;

    /// <summary>
    /// Next slot in tstampBuffer; a timestamp is complete after 6 bytes.
    /// </summary>
    private int tstamp_counter;
    private byte[] tstampBuffer = new byte[6];
    private ALTimeStamp alTimeStamp = new ALTimeStamp();

    private int extent_counter;
    /// <summary>
    /// Holds a pending 0xFE in the 8-bit modes so the next byte decides between a literal 0xFE and
    /// a timestamp.
    /// </summary>
    private byte previousByte;
    /// <summary>
    /// NBYTE mode: data bytes left before the next timestamp, reloaded from this channel's TSParams
    /// entry.
    /// </summary>
    private int nByteCounter;

    /// <summary>
    /// A power-of-two size lets the mask do the wraparound with an AND, e.g. index 64 &amp; 63 = 0.
    /// </summary>
    private const int ICDGPS_BUFFERSIZE = 64;
    private const int ICDGPS_BUFFERMASK = ICDGPS_BUFFERSIZE - 1;
    private const int ICDGPS_TSTAMP_MSGSIZE = 9;
    private const int ICDGPS15x_DEL = 0xFF;
    private const int ICDGPS15x_SOH = 0x81;
    private const int ICDGPS15X_MSGID_ASLTIMESTAMP = 0x386D;

    /// <summary>
    /// Ring buffer for a candidate ICD-GPS message; icdgps15x_outptr marks its DEL and
    /// icdgps15x_inptr the next free slot.
    /// </summary>
    private byte[] icdgps15x_buffer = new byte[ICDGPS_BUFFERSIZE];
    private int icdgps15x_inptr;
    private int icdgps15x_outptr;

    public ALChannelOptions ChannelOptions { get; set; }

    public Main.BufferedOutputStream OutputStream { get; set; }

    public MediaExtractStream(ALChannel channel, MediaExtractHandler mediaExtractHandler)
    {
      channelID = channel;
      this.mediaExtractHandler = mediaExtractHandler;

      outByte_Extent = new OutByte(NewByte_Extent);
      outByte_Write = new OutByte(NewByte_Write);
      outByte_WriteTS7 = new OutByte(NewByte_WriteTS7);
      outByte_WriteTS8 = new OutByte(NewByte_WriteTS8);
      outByte_WriteNByte = new OutByte(NewByte_WriteNByte);
      outByte_TStamp = new OutByte(NewByte_TStamp);
      outByte_WriteHex = new OutByte(NewByte_Hex);
      outByte_WriteHexTS7 = new OutByte(NewByte_HexTS7);
      outByte_WriteHexTS8 = new OutByte(NewByte_HexTS8);
      outByte_WriteHexNByte = new OutByte(NewByte_HexNByte);
      outByte_ICDGPS15x = new OutByte(NewByte_ICDGPS15x);
      outByte_ICDGPS15xHex = new OutByte(NewByte_ICDGPS15xHex);
      outByte_ICDGPS15xTStamp = new OutByte(NewByte_ICDGPS15xTStamp);

      Clear();
    }

    /// <summary>
    /// Resets the 0xFE escape, the NBYTE count, the ring pointers and the extent count, and returns
    /// to plain raw writing.
    /// </summary>
    public void Clear()
    {
      previousByte = 0;
      nByteCounter = 0;
      icdgps15x_inptr = 0;
      icdgps15x_outptr = 0;
      extent_counter = 0;
      NewByte = outByte_Write;
    }

    /// <summary>
    /// NONE or any other style falls back to plain writing; zeroing OutByteStackIndex drops any
    /// saved handlers.
    /// </summary>
    public void set_write(ALTStamp tstamp)
    {
      NewByte = outByte_Write;
      if (tstamp == ALTStamp.SEVENBIT)
        NewByte = outByte_WriteTS7;
      else if (tstamp == ALTStamp.EIGHTBIT)
        NewByte = outByte_WriteTS8;
      else if (tstamp == ALTStamp.NBYTE)
        NewByte = outByte_WriteNByte;
      OutByteStackIndex = 0;
    }

    public void set_writeHex(ALTStamp tstamp)
    {
      NewByte = outByte_WriteHex;
      if (tstamp == ALTStamp.SEVENBIT)
        NewByte = outByte_WriteHexTS7;
      else if (tstamp == ALTStamp.EIGHTBIT)
        NewByte = outByte_WriteHexTS8;
      else if (tstamp == ALTStamp.NBYTE)
        NewByte = outByte_WriteHexNByte;
      OutByteStackIndex = 0;
    }

    public void set_writeICDGPS15x()
    {
      NewByte = outByte_ICDGPS15x;
    }

    public void set_writeICDGPS15xHex()
    {
      NewByte = outByte_ICDGPS15xHex;
    }

    /// <summary>
    /// The next extent bytes are consumed without being written, then the current handler resumes;
    /// an extent of zero or less changes nothing.
    /// </summary>
    public void push_extent(int extent)
    {
      if (extent > 0)
      {
        extent_counter = extent;
        OutByteStack[OutByteStackIndex++] = NewByte;
        NewByte = outByte_Extent;
      }
    }

    /// <summary>
    /// HexFlushOut is called on the output stream before any expanded ID or time is written; then
    /// the current handler is saved and collection restarts at byte 0.
    /// </summary>
    public void push_TStamp()
    {
      if (ChannelOptions.ExpandID || ChannelOptions.ExpandTimeStamp)
      {
        if (OutputStream != null)
          OutputStream.HexFlushOut();
      }
      OutByteStack[OutByteStackIndex++] = NewByte;
      tstamp_counter = 0;
      NewByte = outByte_TStamp;
    }

    /// <summary>
    /// Used when the byte that reveals a timestamp is itself its first byte: the 7-bit byte with
    /// its MSB set, the byte after a lone 0xFE, or the byte that arrives when the NBYTE count runs
    /// out.
    /// </summary>
    public void push_TStamp(byte firstByte)
    {
      push_TStamp();
      NewByte_TStamp(firstByte);
    }

    /// <summary>
    /// Starting the message at the current write position leaves only this DEL and what follows in
    /// the ring buffer.
    /// </summary>
    public void push_ICDGPS15xTStamp(byte firstByte)
    {
      OutByteStack[OutByteStackIndex++] = NewByte;
      NewByte = outByte_ICDGPS15xTStamp;
      icdgps15x_outptr = icdgps15x_inptr;
      NewByte_ICDGPS15xTStamp(firstByte);
    }

    /// <summary>
    /// With an empty stack the current handler stays.
    /// </summary>
    public void pop()
    {
      if (OutByteStackIndex != 0)
      {
        OutByteStackIndex--;
        NewByte = OutByteStack[OutByteStackIndex];
      }
    }

    /// <summary>
    /// Writes the $SESSION line, terminated by an XOR checksum, to the
    /// output stream.  Returns the number of bytes written.
    /// </summary>
    public int OutputSessionHeader(ALSessionHeader alSessionHeader)
    {
      if (!ChannelOptions.ExpandHeader || OutputStream == null)
        return 0;

      // Builds e.g. \r\n$SESSION,3,V,<time>,<config>,ID="x",NBYTE=10*hh\r\n, where V marks a valid
      // session timestamp and R any other.
      StringBuilder sb = new StringBuilder();
      sb.Append("\r\n$SESSION,");
      sb.Append(mediaExtractHandler.GetNSessions().ToString());
      sb.Append(',');
      sb.Append(alSessionHeader.TimeStamp.IsValid() ? 'V' : 'R');
      sb.Append(',');

      // A format outside the five values 0 to 4 falls back to DD_mmm_YYYY.
      ALTimeStamp.Format format = ChannelOptions.TStampFormat;
      if ((int)format < 0 || (int)format >= 5)
        format = ALTimeStamp.Format.DD_mmm_YYYY;
      sb.Append(alSessionHeader.TimeStamp.ToString(format));
      sb.Append(',');

      if (alSessionHeader.aslConfig.IsValid())
        sb.Append(alSessionHeader.aslConfig.ToString());

      if (alSessionHeader.UserID != null && alSessionHeader.UserID.Length != 0)
      {
        sb.Append(",ID=\"");
        sb.Append(alSessionHeader.UserID);
        sb.Append('"');
      }

      if (alSessionHeader.GetTimeStamp(channelID) == ALTStamp.NBYTE)
      {
        sb.Append(",NBYTE=");
        sb.Append(alSessionHeader.TSParams[(int)channelID].ToString());
      }

      // The checksum covers everything after "\r\n$".
      int checksum = 0;
      for (int i = 3; i < sb.Length; i++)
        checksum ^= sb[i];
      sb.Append('*');
      // Chars are 16-bit, so the mask keeps the result to one byte and two hex digits; e.g. 'A'
      // (0x41) XOR 'B' (0x42) gives 0x03, written as *03.
      checksum &= 0xFF;
      sb.Append(checksum.ToString("X2"));
      sb.Append("\r\n");

      byte[] bytes = Encoding.ASCII.GetBytes(sb.ToString());
      OutputStream.Write(bytes, 0, bytes.Length);
      return bytes.Length;
    }

    /// <summary>
    /// Returns 1 for each skipped byte without writing it; the pop comes on the byte that takes the
    /// counter to 0, so with extent 3 the third byte restores the saved handler.
    /// </summary>
    private int NewByte_Extent(byte dataByte)
    {
      int count = 0;
      if (extent_counter != 0)
      {
        extent_counter--;
        count = 1;
      }
      if (extent_counter == 0)
        pop();
      return count;
    }

    private int NewByte_Write(byte dataByte)
    {
      if (OutputStream == null)
        return 0;
      OutputStream.Write(dataByte);
      return 1;
    }

    /// <summary>
    /// Any byte with bit 7 set, e.g. 0x85, starts a timestamp as its first byte; 0x00 to 0x7F are
    /// data.
    /// </summary>
    private int NewByte_WriteTS7(byte dataByte)
    {
      if ((dataByte & 0x80) != 0)
      {
        push_TStamp(dataByte);
        return 0;
      }
      if (OutputStream == null)
        return 0;
      OutputStream.Write(dataByte);
      return 1;
    }

    /// <summary>
    /// 0xFE is held back: 0xFE 0xFE writes one 0xFE, while 0xFE 0x12 starts a timestamp whose first
    /// byte is 0x12; the escaping 0xFE is neither written nor stored.
    /// </summary>
    private int NewByte_WriteTS8(byte dataByte)
    {
      if (previousByte == (byte)ALTStamp.EIGHTBIT_DLE)
      {
        // Clearing previousByte makes a third 0xFE start a new escape instead of pairing with the
        // second.
        previousByte = 0;
        if (dataByte == (byte)ALTStamp.EIGHTBIT_DLE)
        {
          if (OutputStream == null)
            return 0;
          OutputStream.Write(dataByte);
          return 1;
        }
        push_TStamp(dataByte);
        return 0;
      }
      if (dataByte == (byte)ALTStamp.EIGHTBIT_DLE)
      {
        previousByte = dataByte;
        return 0;
      }
      previousByte = dataByte;
      if (OutputStream == null)
        return 0;
      OutputStream.Write(dataByte);
      return 1;
    }

    /// <summary>
    /// With TSParams 3 and a counter at 0, the first byte starts a timestamp and reloads 3; after
    /// its 6 bytes, three data bytes are written as the counter runs 3, 2, 1, 0, and the fourth
    /// byte starts the next timestamp.
    /// </summary>
    private int NewByte_WriteNByte(byte dataByte)
    {
      if (nByteCounter <= 0)
      {
        nByteCounter = mediaExtractHandler.alSessionHeader.TSParams[(int)channelID];
        push_TStamp(dataByte);
        return 0;
      }
      nByteCounter--;
      if (OutputStream == null)
        return 0;
      OutputStream.Write(dataByte);
      return 1;
    }

    private int NewByte_TStamp(byte dataByte)
    {
      tstampBuffer[tstamp_counter++] = dataByte;
      if (tstamp_counter < tstampBuffer.Length)
        return 0;

      // Once 6 bytes are in, the buffer is decoded; the ID and time are then written only if the
      // options ask for them.
      alTimeStamp.SetRaw(tstampBuffer, 0);

      int count = 0;
      bool expanded = false;
      bool addComma = true;

      if (ChannelOptions.ExpandID)
      {
        if (OutputStream != null)
        {
          // The ID goes out as one ASCII character, '0' plus ChannelID.
          OutputStream.Write((byte)('0' + alTimeStamp.ChannelID));
          count++;
        }
        expanded = true;
      }

      if (ChannelOptions.ExpandTimeStamp)
      {
        if (OutputStream != null)
        {
          if (expanded)
          {
            OutputStream.Write((byte)',');
            count++;
          }
          count += alTimeStamp.Write(OutputStream, ChannelOptions.TStampFormat);
          if (ChannelOptions.TStampFormat == ALTimeStamp.Format.RAW)
            addComma = false;
        }
        expanded = true;
      }

      // In hex mode the expanded fields end with CRLF; otherwise a comma separates them from the
      // data, e.g. 1,<time>, then data, with no comma after RAW time.
      if (expanded && OutputStream != null)
      {
        if (ChannelOptions.Hex)
        {
          OutputStream.Write((byte)'\r');
          OutputStream.Write((byte)'\n');
          count += 2;
        }
        else if (addComma)
        {
          OutputStream.Write((byte)',');
          count++;
        }
      }

      // Resumes the handler saved by push_TStamp, so the next byte is data again.
      pop();
      return count;
    }

    private int NewByte_Hex(byte dataByte)
    {
      if (OutputStream == null)
        return 0;
      OutputStream.WriteHex(dataByte);
      return 1;
    }

    /// <summary>
    /// The hex handlers follow the same timestamp rules as the raw ones but write through WriteHex.
    /// </summary>
    private int NewByte_HexTS7(byte dataByte)
    {
      if ((dataByte & 0x80) != 0)
      {
        push_TStamp(dataByte);
        return 0;
      }
      if (OutputStream == null)
        return 0;
      OutputStream.WriteHex(dataByte);
      return 1;
    }

    private int NewByte_HexTS8(byte dataByte)
    {
      if (previousByte == (byte)ALTStamp.EIGHTBIT_DLE)
      {
        previousByte = 0;
        if (dataByte == (byte)ALTStamp.EIGHTBIT_DLE)
        {
          if (OutputStream == null)
            return 0;
          OutputStream.WriteHex(dataByte);
          return 1;
        }
        push_TStamp(dataByte);
        return 0;
      }
      if (dataByte == (byte)ALTStamp.EIGHTBIT_DLE)
      {
        previousByte = dataByte;
        return 0;
      }
      previousByte = dataByte;
      if (OutputStream == null)
        return 0;
      OutputStream.WriteHex(dataByte);
      return 1;
    }

    private int NewByte_HexNByte(byte dataByte)
    {
      if (nByteCounter == 0)
      {
        nByteCounter = mediaExtractHandler.alSessionHeader.TSParams[(int)channelID];
        push_TStamp(dataByte);
        return 0;
      }
      nByteCounter--;
      if (OutputStream == null)
        return 0;
      OutputStream.WriteHex(dataByte);
      return 1;
    }

    /// <summary>
    /// A DEL (0xFF) may begin an ICD-GPS timestamp message, so it is buffered instead of written
    /// until the message can be checked.
    /// </summary>
    private int NewByte_ICDGPS15x(byte dataByte)
    {
      if (dataByte == ICDGPS15x_DEL)
      {
        push_ICDGPS15xTStamp(dataByte);
        return 0;
      }
      if (OutputStream == null)
        return 0;
      OutputStream.Write(dataByte);
      return 1;
    }

    private int NewByte_ICDGPS15xHex(byte dataByte)
    {
      if (dataByte == ICDGPS15x_DEL)
      {
        push_ICDGPS15xTStamp(dataByte);
        return 0;
      }
      if (OutputStream == null)
        return 0;
      OutputStream.WriteHex(dataByte);
      return 1;
    }

    /// <summary>
    /// Buffers an ICD-GPS message that starts with DEL.  Timestamp messages
    /// are dropped, anything else is passed on to the output.
    /// </summary>
    private int NewByte_ICDGPS15xTStamp(byte dataByte)
    {
      icdgps15x_buffer[icdgps15x_inptr++] = dataByte;
      icdgps15x_inptr &= ICDGPS_BUFFERMASK;
      // Waits until 18 bytes from the DEL are buffered; the distance is taken modulo 64, e.g.
      // outptr 60 and inptr 14 give (14 - 60) & 63 = 18.
      if (((icdgps15x_inptr - icdgps15x_outptr) & ICDGPS_BUFFERMASK) < 2 * ICDGPS_TSTAMP_MSGSIZE)
        return 0;

      // A timestamp message has SOH at offset 1, the low then high byte of 0x386D at offsets 2 and
      // 3, and 0x91 and 0xC5 at offsets 8 and 9.
      if (icdgps15x_buffer[(icdgps15x_outptr + 1) & ICDGPS_BUFFERMASK] == ICDGPS15x_SOH
        && icdgps15x_buffer[(icdgps15x_outptr + 2) & ICDGPS_BUFFERMASK] == (ICDGPS15X_MSGID_ASLTIMESTAMP & 0xFF)
        && icdgps15x_buffer[(icdgps15x_outptr + 3) & ICDGPS_BUFFERMASK] == (ICDGPS15X_MSGID_ASLTIMESTAMP >> 8)
        && icdgps15x_buffer[(icdgps15x_outptr + 8) & ICDGPS_BUFFERMASK] == 0x91
        && icdgps15x_buffer[(icdgps15x_outptr + 9) & ICDGPS_BUFFERMASK] == 0xC5)
      {
        // On a match every buffered byte is dropped and the previous handler resumes.
        icdgps15x_outptr = icdgps15x_inptr;
        pop();
        return 0;
      }

      // The handler that push_ICDGPS15xTStamp saved on the stack tells whether the channel was in
      // hex or raw ICD-GPS mode.
      OutByte output = outByte_Write;
      if (outByte_ICDGPS15xHex == OutByteStack[OutByteStackIndex - 1])
        output = outByte_WriteHex;

      output(ICDGPS15x_DEL);
      int count = 1;
      icdgps15x_outptr = (icdgps15x_outptr + 1) & ICDGPS_BUFFERMASK;

      while (icdgps15x_outptr != icdgps15x_inptr)
      {
        byte b = icdgps15x_buffer[icdgps15x_outptr];
        // A later DEL stops the flush and keeps this handler, with outptr on that DEL, so it
        // begins the next candidate message.
        if (b == ICDGPS15x_DEL)
          return count;
        output(b);
        count++;
        icdgps15x_outptr = (icdgps15x_outptr + 1) & ICDGPS_BUFFERMASK;
      }

      pop();
      return count;
    }
  }
}
