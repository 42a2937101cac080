using System.Linq;

namespace GarviTec
{
    class ICDGPS15xMsg
    {
        public const ushort MSGID_TIMESTAMP    = 0x386D;      // Timestamp message

        // Header bit f_Ready (For encoder)
        // Signals 15x that its time to make everything ready for the NEXT timestamp.
        // Specifically, this will increase the IRIG output frequency by 10 Hz (by
        // changing a VCXO's input) and will cause the online event time to run 10 us
        // faster per second. (See PART 1 and Timing Design Document for more details.)
        //
        public const int GPS15x_F_READY = 0x8000;

        private const ushort HEADER_SYNC       = 0x81FF;      // Header's synchronizing field

        private ushort[] cmd;       // ICD-GPS-15x sw message

        //
        // MsgLen must exactly match the number of data words in this message.
        //
        public int MsgLen
        {
            get { return (int)cmd[(int)GPSmsgIdx.MSG_LEN]; }
        }

        //
        // Create a ICD-GPS-15x message.  (In time order).
        //
        public ICDGPS15xMsg( ushort id, int msgLen, ushort flags)
        {
            // With msgLen 0 the message is header only and has no data checksum word.
            int len = (int)GPSmsgIdx.DATA_END;

            if (msgLen != 0)
                len += (msgLen + 1);    // +1 for the data checksum
            cmd = new ushort[len];

            cmd[(int)GPSmsgIdx.SYNC] = HEADER_SYNC;
            cmd[(int)GPSmsgIdx.MSGID] = id;
            cmd[(int)GPSmsgIdx.MSG_LEN] = (ushort)msgLen;
            cmd[(int)GPSmsgIdx.MSG_FLAGS] = flags;

            // Everything in the header "+"
            cmd[(int)GPSmsgIdx.HDR_CHECKSUM] = (ushort)(-(cmd[(int)GPSmsgIdx.SYNC] + cmd[(int)GPSmsgIdx.MSGID] +
                                                      cmd[(int)GPSmsgIdx.MSG_LEN] + cmd[(int)GPSmsgIdx.MSG_FLAGS]));
        }

        //
        // Build a ICD-GPS-15x Timestamp message object  (MSG 14445)
        //
        // Note: This is an example of an online event timing message.  The 'MS".
        // "15x V1 Specific" Timing section of the ICS-GPS-15x must be consulted  before
        // implementing this function.  (See gpsTiming.c)
        //
        // For this timestamp message, the MS plus flag field == 61.  
        // ICD-GPS-15x_v1_May05.pdf Section 5.4 and NEW document timing.v2_...pdf
        //
        public static ICDGPS15xMsg Build_Msg14445(ALTimeStamp alts)
        {
            ICDGPS15xMsg icdMsg = new ICDGPS15xMsg(MSGID_TIMESTAMP, 3, GPS15x_F_READY);

            if (icdMsg != null)
            {
                uint tsInfo = alts.GetMsPlusFlags();  // Produce millisecond time
                // The 32-bit value is split low word first, then high word.
                icdMsg.cmd[(int)GPSmsgIdx.DATA_START + 0] = (ushort)(tsInfo & 0xFFFF);          // 15x Word 6: lsw
                icdMsg.cmd[(int)GPSmsgIdx.DATA_START + 1] = (ushort)(tsInfo >> 16);            // 15x Word 7: 'IRG_TIME[31:16]'
                // The day number is cut to its low 16 bits.
                icdMsg.cmd[(int)GPSmsgIdx.DATA_START + 2] = (ushort)alts.GetDayNumber();       // 15x Word 8: 'DAY_OFFSET'

                icdMsg.FillDataCheckSum();
            }
            return icdMsg;
        }


        public int GetMessageSize()
        {
            return cmd.Length;
        }

        //
        // Access the integer value at the index, or 0 if the index is past the
        // end of the message.
        //
        public ushort Get(int index)
        {
            // Only indexes past the end return 0; a negative index still throws.
            if (index < cmd.Length)
                return cmd[index];
            else
                return 0;
        }

        //
        // Set the data word at the index.  The index counts from the first data
        // word (DATA_START).
        //
        public void SetData(int index, ushort d)
        {
            // Writes at MsgLen or beyond are dropped, so the checksum slot cannot be overwritten
            // here.
            if( index < MsgLen )
                cmd[(int)GPSmsgIdx.DATA_START + index] = d;
        }

        //
        // Compute the checksum for the data words
        //
        public void FillDataCheckSum()
        {
            // Call after the last SetData, because any later data change makes the checksum stale.
            int n = MsgLen;
            if (n != 0)
            {
                ushort sum = 0;

                // The sum wraps at 16 bits. For example, data 0x0001, 0x0002 and 0x0003 sum to 6,
                // the checksum is 0xFFFA, and all four words add to 0.
                for (int i = 0; i < n; i++)
                    sum += cmd[(int)GPSmsgIdx.DATA_START + i];

                cmd[(int)GPSmsgIdx.DATA_START + n] = (ushort)(-sum);   // "-"
            }
        }

    }
}
