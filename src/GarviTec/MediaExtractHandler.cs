/*
 * Runs a background worker that reads a recorded media image sector by sector and splits its data
 * into one or two per-channel output files. Callers use Start, Abort and Quit to set a shared run
 * mode and wake the worker. The worker then runs doExtractData, which opens the image, reads a
 * ring area first when there is one, and then reads linearly. Every 512-byte sector is checked and
 * its payload handed to a MediaExtractStream for each channel. Counters and errorString are
 * updated as it goes, and the caller polls them for progress and the final message.
 */
using Main;
using System;
using System.IO;
using System.Text;
using System.Threading;


namespace GarviTec
{
    /// <summary>
    /// Owns the worker thread and all extraction state; the public getters read fields that the
    /// worker writes while it runs.
    /// </summary>
    internal class MediaExtractHandler
    {
        /// <summary>
        /// Public and locked while the image is opened, so code holding the same lock never sees it
        /// half-opened.
        /// </summary>
        public ALDirEntry alDirEntry = new ALDirEntry();
        public ALSessionHeader alSessionHeader = new ALSessionHeader();
        private static readonly int INPUT_BUFFER_NSECTORS = 256;             //Seems to be the typical disk block size
        private enum RunMode { IDLE, DECODE, ABORT, QUIT }

        /// <summary>
        /// Written under _object by the control methods and by run. The sector loops keep going
        /// only while it stays DECODE, so any other value stops them at the next sector.
        /// </summary>
        private RunMode runMode;

        private FileStream             ch1Stream;
        private FileStream             ch2Stream;
        private MediaExtractStream     mediaStreamCh1;
        private MediaExtractStream     mediaStreamCh2;

        /// <summary>
        /// True until the first session header of a run has been handled; it forces a new output
        /// session and the one-time extent push.
        /// </summary>
        bool                           firstSessionHeader = true;

        /// <summary>
        /// Non-null from Start until the worker finishes the run, and IsExtracting reports exactly
        /// that.
        /// </summary>
        private String                 startFileName = null;
        /// <summary>
        /// Bytes the directory reports for both channels together, whether or not each is enabled.
        /// The sector loop stops once totalSoFarCh1 + totalSoFarCh2 reaches it.
        /// </summary>
        private long                   total;
        private long                   totalSoFarCh1;
        private long                   totalSoFarCh2;
        /// <summary>
        /// Sum of what NewByte and OutputSessionHeader report for each channel, kept apart from the
        /// input-side totalSoFar counters.
        /// </summary>
        private long                   writtenSoFarCh1;
        private long                   writtenSoFarCh2;
        /// <summary>
        /// Counts sessions that start a new output session; split mode also uses it to build each
        /// file name.
        /// </summary>
        private int                    NSessions;
        /// <summary>
        /// Holds either the first error or, after a clean run, the completion summary. GetMessage
        /// shows it in preference to progress text.
        /// </summary>
        private string                 errorString;

        /// <summary>
        /// Monitor object for runMode and startFileName; the worker waits on it and Start, Abort
        /// and Quit pulse it.
        /// </summary>
        Object    _object = new Object();
        /// <summary>
        /// Holds INPUT_BUFFER_NSECTORS whole 512-byte sectors (256 * 512 = 131072 bytes), reused
        /// for every bulk read.
        /// </summary>
        byte[]    inputBuffer = new byte[INPUT_BUFFER_NSECTORS * 512];

        GarviTec               garviTec;
        /// <summary>
        /// Time of the last screen refresh request, so that refreshes during decoding are requested
        /// at most about every 400 ms.
        /// </summary>
        long                          lastInvokeTime;

        //Updated and used in doSession() and doSector()
        long                          sectorNumber;
        /// <summary>
        /// End of the current ring block, exclusive; the ring loop uses endSectorNumber -
        /// sectorNumber as the sectors still to read.
        /// </summary>
        long                          endSectorNumber;

#region MediaExtractHandler - the worker thread
        // ============================ MediaExtractHandler - the worker thread

        public MediaExtractHandler(GarviTec garviTec)
        {
            this.garviTec = garviTec;

            // Both channel streams exist for the handler's whole life; only their options and
            // output files change per run.
            mediaStreamCh1 = new MediaExtractStream(ALChannel.CHANNEL_1, this);
            mediaStreamCh2 = new MediaExtractStream(ALChannel.CHANNEL_2, this);

            // The worker starts at once and blocks in run until Start sets a file name.
            Thread thread  = new Thread(this.run);
            thread.Start();
        }

        /// <summary>
        /// Stops the worker for good. The thread leaves its loop, and if a run is active its sector
        /// loop ends at the next sector and the files are closed first.
        /// </summary>
        public void Quit()
        {
            lock (_object)
            {
                runMode = RunMode.QUIT;
                try
                {
                    Monitor.PulseAll(_object);
                }
                catch (Exception)        //ThreadInterruptedException
                {
                }
            }
        }

        /// <summary>
        /// Ends a running extraction at the next sector. The run still cleans up and, with no error
        /// set, ends with the usual completion message showing the counts so far.
        /// </summary>
        public void Abort()
        {
            lock (_object)
            {
                runMode = RunMode.ABORT;
                try
                {
                    Monitor.PulseAll(_object);
                }
                catch (Exception)        //ThreadInterruptedException
                {
                }
            }
        }

        /// <summary>
        /// A file name combined with IDLE is the condition the worker checks before it starts a
        /// run; the options are stored on the streams for doExtractData to read.
        /// </summary>
        public void Start(String inputFileName, ALChannelOptions ch1Options, ALChannelOptions ch2Options)
        {
            lock (_object)
            {
                this.startFileName = inputFileName;
                mediaStreamCh1.ChannelOptions = ch1Options;
                mediaStreamCh2.ChannelOptions = ch2Options;
                runMode = RunMode.IDLE;
                try
                {
                    Monitor.PulseAll(_object);
                }
                catch (Exception)        //ThreadInterruptedException
                {
                }
            }
        }

        /// <summary>
        /// Returns true from the moment Start is called until the worker clears the file name after
        /// the run.
        /// </summary>
        public bool IsExtracting()
        {
            return (startFileName != null);
        }

        public int GetNSessions()
        {
            return NSessions;
        }

        public long GetTotal()
        {
            return total;
        }

        /// <summary>
        /// Counts payload bytes taken from the image for both channels, so it can be compared with
        /// GetTotal for a progress ratio.
        /// </summary>
        public long GetTotalSoFar()
        {
            long totalSoFar = totalSoFarCh1 + totalSoFarCh2;
            return totalSoFar;
        }

        /// <summary>
        /// A set errorString (error or completion summary) wins. Otherwise the text is empty while
        /// idle, or "Processed 1,234" style progress while extracting.
        /// </summary>
        public String GetMessage()
        {
            string message = errorString;
            if (message == null)
            {
                message = "";
                if (IsExtracting())
                {
                    message = "Processed " + GetTotalSoFar().ToString("N0");
                }
            }
            return message;
        }

        private void run()
        {
            // Worker loop: it waits for a pulse unless a request is already pending, runs one
            // extraction if Start set a file and mode is IDLE, then resets to IDLE and refreshes the screen.
            while (runMode != RunMode.QUIT)
            {
                bool startExtract;

                //Wait for client
                lock (_object)
                {
                    try
                    {
                        // Waits only if nothing is pending, so a Start or Quit that arrived before
                        // this point is not missed.
                        if ((runMode == RunMode.IDLE) && (startFileName == null))
                        {
                            Monitor.Wait(_object);
                        }
                    }
                    catch (Exception)        //ThreadInterruptedException
                    {
                    }
                }
                // Checked again after waking, so a Quit ends the thread without starting an
                // extraction.
                if (runMode == RunMode.QUIT)
                {
                    break;
                }

                //Start IDLE -> DECODE transition if exporting
                startExtract = false;
                // A pending Abort or Quit leaves runMode other than IDLE, so no run starts and the
                // reset below clears the request.
                if ((startFileName != null) && (runMode == RunMode.IDLE))
                {
                    startExtract = true;
                    lock (_object)
                    {
                        runMode = RunMode.DECODE;
                    }
                }
                if (startExtract)
                {
                    doExtractData();
                }

                //We don't distinguish between Abort and normal completion
                lock (_object)
                {
                    // Anything but IDLE means a run or request has just been handled, so the file
                    // name and options are dropped. IsExtracting then turns false.
                    if (runMode != RunMode.IDLE)
                    {
                        startFileName = null;
                        mediaStreamCh1.ChannelOptions = null;
                        mediaStreamCh2.ChannelOptions = null;
                    }
                    if ((runMode == RunMode.DECODE) || (runMode == RunMode.ABORT))
                    {
                        runMode = RunMode.IDLE;
                    }
                }
                // Asks the GarviTec view to refresh once more so it shows the final state and
                // message.
                new Main.InvokeLater(garviTec, garviTec);
                lastInvokeTime = Main.ASLUtils.CurrentTimeMillis();
            }
        }
#endregion


#region Extraction
        // ============================ doExtractData

        void doExtractData()
        {
            //Reset counters
            total            = 0;
            // Every counter and parser is reset so that a second run starts from zero instead of
            // carrying over the last run's totals or session state.
            totalSoFarCh1    = 0;
            totalSoFarCh2    = 0;
            writtenSoFarCh1  = 0;
            writtenSoFarCh2  = 0;
            NSessions = 0;
            firstSessionHeader = true;
            errorString = null;

            alDirEntry.Clear();
            alSessionHeader.Clear();
            mediaStreamCh1.Clear();
            mediaStreamCh2.Clear();



            //Open direcoty
            FileStream fsSource  = null;
            long       totalReq  = 0;
            // On failure, the directory's own status text is kept if it has any; otherwise a
            // generic message is used.
            lock (alDirEntry)
            {
                try
                {
                    fsSource = alDirEntry.OpenDir(startFileName);
                    if (alDirEntry.StatusString.Length > 0)
                    {
                        errorString = alDirEntry.StatusString;
                    }
                }
                catch (Exception)
                {
                    errorString = alDirEntry.StatusString;
                    if (errorString.Length == 0)
                    {
                        errorString = "Error: Cannot open ElsaLix Image. ";
                    }
                }
            }

            //Start extracting data
            if ((fsSource == null) || !alDirEntry.IsValid())
            {
                if ((errorString == null) || (errorString.Length == 0))
                {
                    errorString = "Error: Not a valid ElsaLix Media Image";
                }
            }
            else
            {
                // Reaching here means OpenDir returned a stream and the directory is valid.
                ALDirEntryInfo dirEntryInfo = new ALDirEntryInfo(0, 0, 0);
                alDirEntry.GetDirInfo(dirEntryInfo);
                // Example: UsedCh1 = 1000 and UsedCh2 = 0 give total 1000 and totalReq 1000 if
                // channel 1 is enabled, or totalReq 0 if only channel 2 is.
                total = dirEntryInfo.UsedCh1 + dirEntryInfo.UsedCh2;
                if (mediaStreamCh1.ChannelOptions.Enabled)
                {
                    totalReq = dirEntryInfo.UsedCh1;
                }
                if (mediaStreamCh2.ChannelOptions.Enabled)
                {
                    totalReq += dirEntryInfo.UsedCh2;
                }

                // Without split mode, each enabled channel writes one file for the whole run, so
                // it is opened here. In split mode, files are opened per session inside
                // doExtractSector.
                if (totalReq == 0)
                {
                    errorString = "Error: No data on selected channels";
                }
                else if (mediaStreamCh1.ChannelOptions.Enabled &&
                                    (mediaStreamCh1.ChannelOptions.SessionSplitMode == ALChannelOptions.SessionSplitModes.None) &&
                                    !OpenOutputFile_Ch1(null, 0))
                {
                    //Assume there is an error string if we fail
                }
                else if (mediaStreamCh2.ChannelOptions.Enabled &&
                                    (mediaStreamCh2.ChannelOptions.SessionSplitMode == ALChannelOptions.SessionSplitModes.None) &&
                                    !OpenOutputFile_Ch2(null, 0))
                {
                    //Assume there is an error string if we fail
                }
                else
                {
                    // Asks for a refresh so the view shows the run as started before the long
                    // sector loop begins.
                    new Main.InvokeLater(garviTec, garviTec);
                    lastInvokeTime = ASLUtils.CurrentTimeMillis();
                    doExtractSectors(fsSource);


                }
            }

            //Clean up
            try
            {
                // Cleanup runs on every path, including errors and abort; exceptions from closing
                // the source are ignored.
                fsSource.Close();
            }
            catch (Exception)
            {
            }
            CloseOutputFile_Ch1();
            CloseOutputFile_Ch2();

            // A null errorString here means no error and no failure message, so the summary
            // becomes the final message. Example: "  1,000 bytes processed for Ch1".
            if (errorString == null)
            {
                StringBuilder errString = new StringBuilder();
                errString.Append(GarviTec.COMPLETE_MESSAGE);
                if (mediaStreamCh1.ChannelOptions.Enabled)
                {
                    errString.Append("  ");
                    errString.Append(totalSoFarCh1.ToString("N0"));
                    errString.Append(" byte");
                    if (totalSoFarCh1 != 1)
                    {
                        errString.Append('s');
                    }
                    errString.Append(" processed for Ch1");
                }
                if (mediaStreamCh2.ChannelOptions.Enabled)
                {
                    errString.Append("   ");
                    errString.Append(totalSoFarCh2.ToString("N0"));
                    errString.Append(" byte");
                    if (totalSoFarCh2 != 1)
                    {
                        errString.Append('s');
                    }
                    errString.Append(" processed for Ch2");
                }
                errorString = errString.ToString();
            }
        }


        // ============================ doExtractSectors
        //The key method!
        //This buffers some number of contiguous sectors and reads them into a local buffer before processing in bulk
        //Much faster than doing this on individual sectors

        void doExtractSectors(FileStream fsSource)
        {
            // Ring blocks are read first in oldest-to-newest order. The linear pass below then
            // continues from the block where the ring left off.
            if (alDirEntry.IsRing())
            {
                doExtractSectors_Ring(fsSource);
                if (errorString != null)
                {
                    return;
                }
            }

            // Remaining is measured in payload bytes from the directory totals, not in sectors.
            long remainingReq = total - (totalSoFarCh1 + totalSoFarCh2);
            while ((remainingReq > 0) && (runMode == RunMode.DECODE))
            {
                //round up to whole sectors (508 bytes each)
                //Last sector may be partial
                long bufferedSectorsWork = (remainingReq + 507) / 508;
                // Each sector carries at most 508 payload bytes after its 4-byte header, so this
                // rounds up. Example: 1000 bytes left gives (1000 + 507) / 508 = 2 sectors, and
                // anything over 256 is capped to fit inputBuffer.
                if (bufferedSectorsWork > INPUT_BUFFER_NSECTORS)
                {
                    bufferedSectorsWork = INPUT_BUFFER_NSECTORS;
                }
                // Assigned on every batch, so a failure in any batch ends the loop and stays as
                // the final message.
                errorString = doExtractBufferedSectors(fsSource, (int)bufferedSectorsWork);
                if (errorString != null)
                {
                    break;
                }

                long now = Main.ASLUtils.CurrentTimeMillis();
                // Throttles view refreshes to roughly one every 400 ms, however fast the batches
                // finish.
                if ((now - lastInvokeTime) > 400)
                {
                    new Main.InvokeLater(garviTec, garviTec);
                    lastInvokeTime = now;
                }
                remainingReq = total - (totalSoFarCh1 + totalSoFarCh2);
            }
        }

        // ============================ doExtractSectors_Ring

        void doExtractSectors_Ring(FileStream fsSource)
        {
            ALExtRingDirEntry ringInfo     = alDirEntry.extRingDirEntry;
            // Masking with NBlocks - 1 acts as a modulo only if the block count is a power of two.
            int               nBlocksMask  = ringInfo.GetNBlocks() - 1;
            // Example: with 8 blocks and ring sequence number 13, ringSeqBlock is 13 & 7 = 5.
            int               ringSeqBlock = ringInfo.GetRingSequenceNumber() & nBlocksMask;
            int               currentBlock = 0;

            // Once the ring has wrapped, the oldest data is in the block after ringSeqBlock;
            // otherwise it starts at block 0. With ringSeqBlock 5 and 8 blocks, the wrapped order
            // is 6, 7, 0, 1, 2, 3, 4 and the unwrapped order is 0 through 4.
            if (ringInfo.IsWrapped())
            {
                currentBlock = (ringSeqBlock + 1) & nBlocksMask;
            }
            // Block ringSeqBlock itself is left out here; the linear pass in doExtractSectors
            // reads it after the seek at the end.
            for(; currentBlock != ringSeqBlock; currentBlock = (currentBlock+1) & nBlocksMask)
            {
                // Converts a block index to an absolute data sector; the long cast keeps the
                // product from overflowing int.
                sectorNumber    = (long)currentBlock * ringInfo.GetBlockSizeSectors();
                endSectorNumber = sectorNumber       + ringInfo.GetBlockSizeSectors();
                // Each block is seeked before reading, because blocks are not read in file order
                // once the ring wraps.
                errorString     = alDirEntry.SeekDataSector(fsSource, sectorNumber);     //seek to block start
                if (errorString != null)
                {
                    break;
                }

                while (runMode == RunMode.DECODE)
                {
                    // doExtractSector moves sectorNumber forward by one per sector, so this
                    // shrinks as the block is consumed.
                    long remainingReq = endSectorNumber - sectorNumber;
                    if (remainingReq <= 0)
                    {
                        break;
                    }
                    //limit to the input buffer size
                    if (remainingReq > (long)INPUT_BUFFER_NSECTORS)
                    {
                        remainingReq = INPUT_BUFFER_NSECTORS;
                    }
                    errorString = doExtractBufferedSectors(fsSource, (int)remainingReq);
                    if (errorString != null)
                    {
                        break;
                    }
            
                    long now = ASLUtils.CurrentTimeMillis();
                    if ((now-lastInvokeTime) > 400)
                    {
                        new Main.InvokeLater(garviTec, garviTec);
                        lastInvokeTime = now;
                    }
                }
            }

            //Go back to start of current block
            sectorNumber = ringSeqBlock * ringInfo.GetBlockSizeSectors();
            // Leaves the source positioned at the start of block ringSeqBlock for the linear pass
            // that follows.
            errorString  = alDirEntry.SeekDataSector(fsSource, sectorNumber);     //seek to block start
        }


        // ============================ doExtractBufferedSectors

        string doExtractBufferedSectors(FileStream fsSource, int bufferedSectors)
        {
            // ---- Read from input buffer from disk
            try
            {
                int bytesRead;
                int bufferBytes = bufferedSectors * 512;
                // Read may return fewer bytes than asked for at end of file.
                bytesRead       = fsSource.Read(inputBuffer, 0, bufferBytes);
                if (bytesRead < 512)
                {
                    //If not a single complete sector is read, we have a serious error
                    //If one or more bytes is the partial sector, we assume there is an error and ignore
                    errorString = "Error: Premature end of file detected (Ch1=" + totalSoFarCh1.ToString("N0") + ", Ch2=" + totalSoFarCh2.ToString("N0") + ")";
                    return errorString;
                }
                // Drops any trailing partial sector. Example: 1300 bytes read gives 2 sectors, and
                // the last 276 bytes are ignored.
                bufferedSectors = bytesRead / 512;     //Trim as needed if read partial
            }
            catch (Exception e)
            {
                errorString = "Error: Reading Media file. " + e.ToString();
                return errorString;
            }

            // ---- Now process each buffered sector
            for (int i=0; i<bufferedSectors; i++)
            {
                // An Abort or Quit stops processing before the next sector. The return value is
                // the current errorString, normally null, so stopping is not reported as an error.
                if (runMode != RunMode.DECODE)
                {
                    return errorString;
                }
                // Offsets step by 512 because every sector in the buffer is a full raw sector,
                // header included.
                if (!doExtractSector(inputBuffer, i*512))
                {
                    //Assume errorString set on failure
                    return errorString;
                }
            }
            return errorString;
        }

        // ============================ doExtractSector

        bool doExtractSector(byte[] buffer, int offset)
        {
            // ---- Validate sequence number
            int           dataUsed = 0;
            int           ch2Used;

            // The first 16-bit word of each sector must match the directory's sequence number;
            // anything else ends the run with an error.
            if (ALMedia.getInt16(buffer, offset) != alDirEntry.SequenceNumber)
            {
                //Sequence number mis-match--something is wrong
                errorString = "Error: Bad sequence number in data stream";
                return false;
            }

            // ---- Get used bytes code
            int           usedBytes = ALMedia.getInt16(buffer, offset+2);
            // Header bytes are counted inside usedBytes, so they are skipped as data and left out
            // of the byte totals.
            int           dataHeaderSize = 0;

            // ---- If first sector of this session, update the Session Header info
            if ((usedBytes & ALMedia.USED_FIRSTSECTOR) != 0)
            {
                // dataUsed starts past the session header, so the output loops below begin after
                // it.
                dataHeaderSize  += alSessionHeader.Set(buffer, offset+4);
                dataUsed        += dataHeaderSize;

                //Handle the fixed early V3.0 Flag and USED bits bug
                //We need to remember to output th corrected data header, since data already saved to file
                alSessionHeader.V3_UsedFlagCorrection(usedBytes, 0);

                //As we flush each channel buffer, we close the old hex file and open the new one
                if (firstSessionHeader || ((alSessionHeader.Flags & ALSessionHeader.SESSION_F_CONT) == 0))
                {
                    // A new session starts on the first header of a run or on any header without
                    // the continuation flag. Continuation headers keep writing into the current
                    // session.
                    if (mediaStreamCh1.OutputStream != null)
                    {
                        mediaStreamCh1.OutputStream.HexEndSession();
                    }
                    if (mediaStreamCh2.OutputStream != null)
                    {
                        mediaStreamCh2.OutputStream.HexEndSession();
                    }

                    // Incremented before files are opened, so the first split file gets session
                    // number 1.
                    NSessions++;

                    mediaStreamCh1.Clear();

                    // In split mode, each new session closes the previous file and opens a new one
                    // named from this header. Opening failure sets errorString and stops the run.
                    if ((mediaStreamCh1.ChannelOptions.SessionSplitMode != ALChannelOptions.SessionSplitModes.None) &&
                        !OpenOutputFile_Ch1(alSessionHeader, NSessions))
                    {
                        return false;
                    }
                    // The corrected session header is written to each channel's output at the
                    // start of every new session.
                    writtenSoFarCh1 += mediaStreamCh1.OutputSessionHeader(alSessionHeader);

                    mediaStreamCh2.Clear();

                    if ((mediaStreamCh2.ChannelOptions.SessionSplitMode != ALChannelOptions.SessionSplitModes.None) &&
                        !OpenOutputFile_Ch2(alSessionHeader, NSessions))
                    {
                        return false;
                    }
                    writtenSoFarCh2 += mediaStreamCh2.OutputSessionHeader(alSessionHeader);

                    //set timestamps for combos
                    ALDataType dataType = alSessionHeader.GetDataType(ALChannel.CHANNEL_1);
                    ALTStamp   ts       = alSessionHeader.GetTimeStamp(ALChannel.CHANNEL_1);
                    // Plain line and raw data use the session's timestamp setting directly.
                    // ICDGPS15X turns off the generic stamp and, when a timestamp exists and is
                    // not expanded, uses its own writer. All other types write without a stamp.
                    if ((dataType == ALDataType.ASCIILINE) || (dataType == ALDataType.RAW))
                    {
                        mediaStreamCh1.set_write(ts);
                        if (mediaStreamCh1.ChannelOptions.Hex)
                        {
                            mediaStreamCh1.set_writeHex(ts);
                        }
                    }
                    else if (dataType == ALDataType.ICDGPS15X)
                    {
                        mediaStreamCh1.set_write(ALTStamp.NONE);
                        if (mediaStreamCh1.ChannelOptions.Hex)
                        {
                            mediaStreamCh1.set_writeHex(ALTStamp.NONE);
                        }
                        if ((ts != ALTStamp.NONE) && !mediaStreamCh1.ChannelOptions.ExpandTimeStamp)
                        {
                            mediaStreamCh1.set_writeICDGPS15x();
                            if (mediaStreamCh1.ChannelOptions.Hex)
                            {
                                mediaStreamCh1.set_writeICDGPS15xHex();
                            }
                        }
                    }
                    else
                    {
                        mediaStreamCh1.set_write(ALTStamp.NONE);
                    }

                    dataType = alSessionHeader.GetDataType(ALChannel.CHANNEL_2);
                    ts       = alSessionHeader.GetTimeStamp(ALChannel.CHANNEL_2);
                    if ((dataType == ALDataType.ASCIILINE) || (dataType == ALDataType.RAW))
                    {
                        mediaStreamCh2.set_write(ts);
                        if (mediaStreamCh2.ChannelOptions.Hex)
                        {
                            mediaStreamCh2.set_writeHex(ts);
                        }
                    }
                    else if (dataType == ALDataType.ICDGPS15X)
                    {
                        mediaStreamCh2.set_write(ALTStamp.NONE);
                        if (mediaStreamCh2.ChannelOptions.Hex)
                        {
                            mediaStreamCh2.set_writeHex(ALTStamp.NONE);
                        }
                        if ((ts != ALTStamp.NONE) && !mediaStreamCh2.ChannelOptions.ExpandTimeStamp)
                        {
                            mediaStreamCh2.set_writeICDGPS15x();
                            if (mediaStreamCh2.ChannelOptions.Hex)
                            {
                                mediaStreamCh2.set_writeICDGPS15xHex();
                            }
                        }
                    }
                    else
                    {
                        mediaStreamCh2.set_write(ALTStamp.NONE);
                    }

                    // Extents are pushed only for the first session of a run, and only when
                    // non-zero; index 0 belongs to channel 1 and index 1 to channel 2.
                    if (firstSessionHeader)
                    {
                        //Special case for first session
                        if (alSessionHeader.Extent[0] != 0)
                        {
                            mediaStreamCh1.push_extent(alSessionHeader.Extent[0]);
                        }
                        if (alSessionHeader.Extent[1] != 0)
                        {
                            mediaStreamCh2.push_extent(alSessionHeader.Extent[1]);
                        }
                        firstSessionHeader = false;
                    }
                }
            }

            // ---- Get used bytes length and validate
            int index = offset + 4;

            // The flag bits are read before masking, because masking leaves only the byte count.
            bool dualChannel = (usedBytes & ALMedia.USED_DUALCHANNEL) != 0;
            usedBytes &= ALMedia.USED_MASK;

            if (dualChannel)
            {
                // ---- dualchannel sector: first 503 from ch1, last 503 from ch2
                if (usedBytes > ALMedia.AL_DATASIZE_2CHAN)
                {
                    usedBytes = ALMedia.AL_DATASIZE_2CHAN;
                }

                //Output ch1 byte stream
                if (mediaStreamCh1.ChannelOptions.Enabled)
                {
                    // Channel 1 bytes run forward from just after the 4-byte sector header,
                    // starting past any session header.
                    while (dataUsed < usedBytes)
                    {
                        writtenSoFarCh1 += mediaStreamCh1.NewByte(buffer[index + dataUsed++]);
                    }
                }
                // Progress counts bytes even when a channel is disabled, so the loop still reaches
                // total.
                totalSoFarCh1 += usedBytes - dataHeaderSize;

                //AL 2.1 and below did right justified byte stuffed count in buffer[dirAL.AL_SECTORSIZE-2] instead
                //of the new AL_DUALCHANNEL flag.  We ignore this and just use the flag
                ch2Used = ALMedia.getInt16(buffer, offset + 510) & ALMedia.USED_MASK & ALMedia.USED_MASK;
                // The value in the last two bytes of the sector is the data-area index where
                // channel 2 bytes begin. Capping it keeps the count below from going negative.
                if (ch2Used > ALMedia.AL_DATASIZE_2CHAN)
                {
                    ch2Used = ALMedia.AL_DATASIZE_2CHAN;
                }
                // Channel 2 is stored backwards from the end of the data area. index counts down
                // from AL_DATASIZE_2CHAN and stops at ch2Used.
                index   = ALMedia.AL_DATASIZE_2CHAN;

                //Output ch2 byte stream
                if (mediaStreamCh2.ChannelOptions.Enabled)
                {
                    // Example: if ch2Used is AL_DATASIZE_2CHAN - 3, the three bytes at data
                    // indices AL_DATASIZE_2CHAN - 1, - 2 and - 3 are emitted in that order.
                    while (index != ch2Used)
                    {
                        writtenSoFarCh2 += mediaStreamCh2.NewByte(buffer[(offset + 4) + (--index)]);
                    }
                }
                // Turns the start index into a byte count; it is zero when ch2Used equals
                // AL_DATASIZE_2CHAN.
                ch2Used = ALMedia.AL_DATASIZE_2CHAN - ch2Used;
                totalSoFarCh2 += ch2Used;
            }
            else
            {
                // ---- unichannel sector (ch1 only): first 505-8=497 bytes
                if (usedBytes > ALMedia.AL_DATASIZE)
                {
                    usedBytes = ALMedia.AL_DATASIZE;
                }

                //Output ch1 byte stream
                if (mediaStreamCh1.ChannelOptions.Enabled)
                {
                    // A single-channel sector gives its whole data area to channel 1 and caps it
                    // at AL_DATASIZE.
                    while (dataUsed < usedBytes)
                    {
                        writtenSoFarCh1 += mediaStreamCh1.NewByte(buffer[index + dataUsed++]);
                    }
                }
                totalSoFarCh1 += usedBytes - dataHeaderSize;
            }

            // Only the ring loop depends on this count, to know when a block is done.
            sectorNumber++;
            return true;
        }
#endregion


#region mediaStream OutputFile and Output Options handling
        // ============================ outputfile and output option handling

        public bool OpenOutputFile_Ch1(ALSessionHeader alSessionHeader, int nSessions)
        {
            //Assume old one already closed, but try again
            if (!CloseOutputFile_Ch1())
            {
                return false;
            }

            //Assume we are only called if we know this channel is being extracted
            //If no file output, nothing to do
            if (mediaStreamCh1.ChannelOptions.Enabled)
            {
                //If using split output mode, we allocate dynamically, else original name
                try
                {
                    // BuildFileName gets a null header and session 0 outside split mode, and the
                    // current header and session count in split mode. FileMode.Create replaces an
                    // existing file.
                    string fName     = mediaStreamCh1.ChannelOptions.BuildFileName(alSessionHeader, nSessions);
                    // The raw FileStream is kept in ch1Stream so the close routine can close it
                    // even if closing the buffered wrapper fails.
                    ch1Stream        = new FileStream(fName, FileMode.Create, FileAccess.Write);
                    mediaStreamCh1.OutputStream = new Main.BufferedOutputStream(ch1Stream);
                }
                catch (Exception e)
                {
                    errorString = "Error: Cannot open channel 1 output file. " + e.Message;
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Mirrors OpenOutputFile_Ch1 for channel 2. It closes any previous file first, and a
        /// disabled channel returns true with no file opened.
        /// </summary>
        public bool OpenOutputFile_Ch2(ALSessionHeader alSessionHeader, int nSessions)
        {
            //Assume old one already closed, but try again
            if (!CloseOutputFile_Ch2())
            {
                return false;
            }

            //Assume we are only called if we know this channel is being extracted
            //If no file output, nothing to do
            if (mediaStreamCh2.ChannelOptions.Enabled)
            {
                //If using split output mode, we allocate dynamically, else original name
                try
                {
                    string fName = mediaStreamCh2.ChannelOptions.BuildFileName(alSessionHeader, nSessions);
                    ch2Stream    = new FileStream(fName, FileMode.Create, FileAccess.Write);
                    mediaStreamCh2.OutputStream = new Main.BufferedOutputStream(ch2Stream);
                }
                catch (Exception e)
                {
                    errorString = "Error: Cannot open channel 2 output file. " + e.Message;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Flushes and closes the buffered wrapper, then the underlying FileStream. Calling it with
        /// nothing open is harmless, and an earlier errorString is never overwritten.
        /// </summary>
        public bool CloseOutputFile_Ch1()
        {
            bool ret = true;
            try
            {
                if (mediaStreamCh1.OutputStream != null)
                {
                    // Flushing before Close makes sure buffered bytes reach the file.
                    mediaStreamCh1.OutputStream.Flush();
                    mediaStreamCh1.OutputStream.Close();
                    mediaStreamCh1.OutputStream = null;
                }
            }
            catch (Exception e)
            {
                ret = false;
                if (errorString == null)
                {
                    errorString = "Error: Closing Channel 1 output file. " + e.Message;
                }
            }
            try
            {
                // Runs even if the wrapper failed, so the file handle is still released.
                if (ch1Stream != null)
                {
                    ch1Stream.Close();
                    ch1Stream = null;
                }
            }
            catch (Exception e)
            {
                if (errorString == null)
                {
                    errorString = "Error: Closing Channel 1 output file. " + e.Message;
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Mirrors CloseOutputFile_Ch1 for channel 2, including keeping any earlier errorString.
        /// </summary>
        public bool CloseOutputFile_Ch2()
        {
            bool ret = true;
            try
            {
                if (mediaStreamCh2.OutputStream != null)
                {
                    mediaStreamCh2.OutputStream.Flush();
                    mediaStreamCh2.OutputStream.Close();
                    mediaStreamCh2.OutputStream = null;
                }
            }
            catch (Exception e)
            {
                ret = false;
                if (errorString == null)
                {
                    errorString = "Error: Closing Channel 2 output file. " + e.Message;
                }
            }
            try
            {
                if (ch2Stream != null)
                {
                    ch2Stream.Close();
                    ch2Stream = null;
                }
            }
            catch (Exception e)
            {
                if (errorString == null)
                {
                    errorString = "Error: Closing Channel 2 output file. " + e.Message;
                    ret = false;
                }
            }
            return ret;
        }
#endregion
    }
}
