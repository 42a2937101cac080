/*
 * Locates, decodes and blanks a recording directory record kept on a removable drive or at the
 * start of an image file. CheckDir and OpenDir validate the name with CheckName, open a read
 * stream with ALOpenFileStream and call GetDirEntry. For a drive, GetDirEntry parses the boot
 * sector with FATPartition, stores the directory sector's byte offset in dirEntrySeekOffset and
 * hands the 512-byte sector to Set. Set tries the V5 layout and falls back to setV4 and then
 * setV3, leaving the decoded counters, flags and mediaFormat in the instance. EraseDir goes
 * through EraseDirEntry to write a blank V5 sector at the same location, and SeekDataSector later
 * turns sector numbers into stream offsets from dirEntrySeekOffset and dataOffset.
 */
using Microsoft.Win32.SafeHandles;
using Main;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Err = Main.ASLErr.Err;
using static Main.ZENDADORWin32io;

namespace GarviTec
{
    /// <summary>
    /// Each instance holds one decoded entry together with where it was found, so the Seek methods,
    /// GetDirInfo and the string getters depend on the state left by the last Set, GetDirEntry or
    /// Clear; CheckDir, EraseDir and OpenDir lock on the instance while they touch the media.
    /// </summary>
    class ALDirEntry
    {
        public ALFSStart alfSStart;
        public ALTimeStamp OpenTimeStamp = new ALTimeStamp();                /* Recording start time */
        public String StatusString { get; set; } = "";

        /// <summary>
        /// Raw 32-bit word at byte 14 of the entry; from revision E on, the same bytes carry
        /// auSizePower2 and dataOffset, so it is compared with a sync constant only for older
        /// revisions and for the V4 and V3 layouts.
        /// </summary>
        private uint Sync;
        public uint SequenceNumber { get; private set; }
        public uint Revision { get; private set; }          /* ALDIRREV_? (F,E,D,C)  */
        /// <summary>
        /// Flag byte of the entry, typed with the ring extension's enum but tested throughout
        /// against the ALMedia.ALDIRFLAGS_F_* masks (open, dual, ring, ext, overrun) rather than
        /// against the RingFlags member names.
        /// </summary>
        public ALExtRingDirEntry.RingFlags ringFlags { get; private set; }           /* DIRENTRY_F_?  */
        /// <summary>
        /// Set by GetDirEntry when the directory parsed only at the FATPartition legacy location;
        /// it is passed to GetDirStartSector and adds the Legacy label in GetFlagsAsString.
        /// </summary>
        public bool IsLegacy { get; private set; }

        /// <summary>
        /// Totals stored in the main entry itself; in ring mode they describe only the current ring
        /// block, and GetDirInfo combines them with the extension's per-block totals.
        /// </summary>
        private ALDirEntryInfo mainDirEntryInfo = new ALDirEntryInfo(0, 0, 0);

        /// <summary>
        /// Byte 14 of a revision E or later entry, and 0 for every other layout.
        /// </summary>
        private uint auSizePower2;
        /// <summary>
        /// Count of sectors between the directory sector and data sector 0, added by
        /// SeekDataSector; it is 1 for every layout before revision E, so data then starts directly
        /// after the directory sector.
        /// </summary>
        private uint dataOffset;
        /// <summary>
        /// V3 and V4 entries store a byte offset here, which is divided by 512 into a sector
        /// number.
        /// </summary>
        private uint sectorNumber;/* Sector number of next section: little endian */
        public ALExtRingDirEntry extRingDirEntry;/* Ring Entrt extension (Rev E and up) */

        public ALTimeStamp CloseTimeStamp = new ALTimeStamp();        /* Recording stop time */

        /// <summary>
        /// Byte offset of the directory sector within the stream: derived from the boot sector for
        /// drives, and the 0 left by Clear for image files, where the entry sits at the start.
        /// </summary>
        long dirEntrySeekOffset = 0L;
        /// <summary>
        /// Stays UNKNOWN until some layout parses; IsValid and GetMediaFormatAsString read it.
        /// </summary>
        private ALMediaFormat mediaFormat = ALMediaFormat.UNKNOWN;
        /// <summary>
        /// Result of CheckName for the last opened or erased name; GetDirEntry and EraseDirEntry
        /// locate the FAT directory sector only when it is Drive.
        /// </summary>
        private FileNameType fileNameType = FileNameType.Invalid;

        // Constructors

        public ALDirEntry()
        {
            IsLegacy = false;
            // These defaults match a pre-revision-E entry: data one sector past the directory and
            // an AU power of 0.
            dataOffset = 1;
            auSizePower2 = 0;
            mediaFormat = ALMediaFormat.UNKNOWN;
        }
        public ALDirEntry(byte[] b) : this(b, 0)
        {
        }
        public ALDirEntry(byte[] b, int offset)
        {
            IsLegacy = false;
            // IsLegacy stays false because a bare buffer carries no location; only GetDirEntry
            // sets it.
            mediaFormat = Set(b, offset);
        }

        // Methods

        public ALMediaFormat Set(byte[] b, int offset)
        {
            // Resetting first means V4 and V3 results, which never set these, do not keep values
            // from an earlier revision E entry decoded on this instance.
            dataOffset = 1;
            auSizePower2 = 0;

            // The V5 entry is SizeOf() = 39 bytes; when ALMedia.Check rejects them, the V4 layout
            // is tried on the same bytes, and it in turn falls back to V3.
            if (!ALMedia.Check(b, offset, SizeOf()))
                return setV4(b, offset);

            // V5 layout: sequence at 0, revision at 2, flags at 3, session count at 4, open stamp
            // at 8, the word at 14, channel usages as 40-bit values at 18 and 23, next sector at
            // 28 and close stamp at 32.
            SequenceNumber = (uint)ALMedia.getInt16(b, offset);
            Revision = (uint)b[offset + 2];
            ringFlags = (ALExtRingDirEntry.RingFlags)b[offset + 3];

            mainDirEntryInfo.NSessions = (uint)ALMedia.getInt32(b, offset + 4);

            OpenTimeStamp = new ALTimeStamp(b, offset + 8);

            Sync = (uint)ALMedia.getInt32(b, offset + 14);
            // From revision E the sync bytes are reused: byte 14 gives the AU size power and bytes
            // 15 to 17 a 24-bit data offset.
            auSizePower2 = (b[offset + 14]) & 0xFFu;
            dataOffset = (uint)ALMedia.getInt24(b, offset + 15);

            mainDirEntryInfo.UsedCh1 = ALMedia.getInt40(b, offset + 18);
            mainDirEntryInfo.UsedCh2 = ALMedia.getInt40(b, offset + 23);

            sectorNumber = (uint)ALMedia.getInt32(b, offset + 28);

            CloseTimeStamp = new ALTimeStamp(b, offset + 32);

            // Older revisions keep the sync word at byte 14, so the values just read are
            // discarded, and a sync mismatch means the bytes are not a V5 entry.
            if (Revision < ALMedia.ALDIRREV_E)
            {
                dataOffset = 1;
                auSizePower2 = 0;

                if (Sync != ALMedia.DIRENTRY_SYNC5)
                    return setV4(b, offset);
            }

            // The ring extension is read only when both the EXT and RING bits are set; it is
            // parsed at byte SizeOf() of the buffer and dropped when its constructor rejected it,
            // which makes IsRing false.
            if (((int)ringFlags & (ALMedia.ALDIRFLAGS_F_EXT | ALMedia.ALDIRFLAGS_F_RING)) ==
                    (ALMedia.ALDIRFLAGS_F_EXT | ALMedia.ALDIRFLAGS_F_RING))
            {
                extRingDirEntry = new ALExtRingDirEntry(b, SizeOf());
                if (!extRingDirEntry.IsValid())
                    extRingDirEntry = null;
            }

            mediaFormat = ALMediaFormat.V5_0;
            // Revisions up to D count as V5 unless a valid ring extension reports, through its
            // size, a format whose numeric value is 8 or more; later revisions map their revision
            // byte directly onto ALMediaFormat.
            if (Revision <= ALMedia.ALDIRREV_D)
            {
                if (extRingDirEntry != null)
                {
                    ALMediaFormat revision = extRingDirEntry.GetRevision();
                    if ((int)revision >= 8)
                        mediaFormat = revision;
                }
            }
            else
            {
                mediaFormat = (ALMediaFormat)Revision;
            }
            return mediaFormat;
        }

        /// <summary>
        /// Fills the caller's object with totals over the whole recording and returns IsValid();
        /// the object is cleared first, so its earlier contents never add in.
        /// </summary>
        public bool GetDirInfo(ALDirEntryInfo alDirEntryInfo)
        {
            alDirEntryInfo.Clear();

            if (IsRing())
            {
                // nBlocks here is the highest block index and also serves as a mask, which acts as
                // a modulo when the block count is a power of two; i is the block the main entry
                // currently describes.
                int nBlocks = extRingDirEntry.GetNBlocks() - 1;
                int i = extRingDirEntry.GetRingSequenceNumber() & nBlocks;
                // Example: 4 blocks and ring sequence number 6 give i = 6 & 3 = 2. Blocks 0 and 1
                // come from the extension and block 2 from the main entry, and the loop stops
                // there unless the ring has wrapped, in which case block 3 is added too.
                for (int ii = 0; ii <= nBlocks; ii++)
                {

                    if (ii == i)
                    {
                        alDirEntryInfo.UsedCh1 = alDirEntryInfo.UsedCh1 + mainDirEntryInfo.UsedCh1;
                        // Channel 2 of the current block counts only for dual entries, while the
                        // extension's block totals are added for both channels unconditionally.
                        if (((int)ringFlags & ALMedia.ALDIRFLAGS_F_DUAL) != 0)
                        {
                            alDirEntryInfo.UsedCh2 = alDirEntryInfo.UsedCh2 + mainDirEntryInfo.UsedCh2;
                        }
                        alDirEntryInfo.NSessions = alDirEntryInfo.NSessions + mainDirEntryInfo.NSessions;
                        if (!extRingDirEntry.IsWrapped())
                            break;
                    }
                    else
                    {
                        ALDirEntryInfo xinfo = extRingDirEntry.GetDirEntryInfo(ii);
                        alDirEntryInfo.UsedCh1 = alDirEntryInfo.UsedCh1 + xinfo.UsedCh1;
                        alDirEntryInfo.UsedCh2 = alDirEntryInfo.UsedCh2 + xinfo.UsedCh2;
                        alDirEntryInfo.NSessions = alDirEntryInfo.NSessions + xinfo.NSessions;
                    }
                }
                return IsValid();
            }

            // Without a usable ring, the main entry already holds the totals; channel 2 is
            // reported as 0 unless the dual flag is set.
            alDirEntryInfo.UsedCh1 = mainDirEntryInfo.UsedCh1;
            if (((int)ringFlags & ALMedia.ALDIRFLAGS_F_DUAL) != 0)
                alDirEntryInfo.UsedCh2 = mainDirEntryInfo.UsedCh2;
            else
                alDirEntryInfo.UsedCh2 = 0L;
            alDirEntryInfo.NSessions = mainDirEntryInfo.NSessions;
            return IsValid();
        }

        public ALDirEntryInfo GetMainDirEntryInfo()
        {
            return mainDirEntryInfo;
        }
        /// <summary>
        /// Resets the location and format state before a new name is opened; SequenceNumber,
        /// Revision, flags, IsLegacy and the time stamps keep their old values until something
        /// overwrites them.
        /// </summary>
        public void Clear()
        {
            mediaFormat = ALMediaFormat.UNKNOWN;
            extRingDirEntry = null;
            fileNameType = FileNameType.Invalid;
            StatusString = "";
            dirEntrySeekOffset = 0;
            dataOffset = 1;
            auSizePower2 = 0;
            mainDirEntryInfo.Clear();
        }
        public bool IsValid()
        {
            return (mediaFormat != ALMediaFormat.UNKNOWN);
        }
        /// <summary>
        /// Both flag bits must be set, and the extension must have survived validation in Set.
        /// </summary>
        public bool IsRing()
        {
            return (((int)ringFlags & (ALMedia.ALDIRFLAGS_F_EXT | ALMedia.ALDIRFLAGS_F_RING)) ==
                    (ALMedia.ALDIRFLAGS_F_EXT | ALMedia.ALDIRFLAGS_F_RING)) && (extRingDirEntry != null);
        }
        public bool IsDrive()
        {
            return fileNameType == FileNameType.Drive;
        }


        public ALMediaFormat GetMediaFormat()
        {
            return mediaFormat;
        }
        public String GetMediaFormatAsString()
        {
            String s;
            switch (GetMediaFormat())
            {
                case ALMediaFormat.UNKNOWN:
                    s = " - ";
                    break;
                case ALMediaFormat.V3_0:
                    s = "V3";
                    break;
                case ALMediaFormat.V3_1:
                    s = "V3.1";
                    break;
                case ALMediaFormat.V4_0_BETA:
                    s = "V4b";
                    break;
                case ALMediaFormat.V4_0:
                    s = "V4";
                    break;
                case ALMediaFormat.V5_0:
                    s = "V5";
                    break;
                case ALMediaFormat.V6_0:
                    s = "V6";
                    break;
                case ALMediaFormat.V8_0:
                    s = "V8";
                    break;
                // Formats without a label, such as V9_0, print V followed by the enum's numeric
                // value.
                default:
                    s = "V" + ((int)GetMediaFormat()).ToString();
                    break;
            }

            return s;
        }
        public FileNameType GetFileNameType()
        {
            return fileNameType;
        }

        public String GetStatusString()
        {
            return StatusString;
        }


        public String GetFlagsAsString()
        {
            return GetFlagsAsString(null);
        }
        /// <summary>
        /// Labels are joined with a comma and a space, and a non-empty prefix counts as earlier
        /// text, so the prefix Flags with an open dual entry gives "Flags, Not Closed, Dual"; an
        /// invalid entry yields only the prefix.
        /// </summary>
        public String GetFlagsAsString(String prefix)
        {
            StringBuilder s = new StringBuilder();
            if (prefix != null)
                s.Append(prefix);

            if (IsValid())
            {
                if (IsLegacy)
                {
                    if (s.Length != 0)
                        s.Append(", ");
                    s.Append("Legacy");
                }

                if (((int)ringFlags & ALMedia.ALDIRFLAGS_F_OPEN) != 0)
                {
                    if (s.Length != 0)
                        s.Append(", ");
                    s.Append("Not Closed");
                }

                if (((int)ringFlags & ALMedia.ALDIRFLAGS_F_DUAL) != 0)
                {
                    if (s.Length != 0)
                        s.Append(", ");
                    s.Append("Dual");
                }
                if (((int)ringFlags & ALMedia.ALDIRFLAGS_F_RING) != 0)
                {
                    if (s.Length != 0)
                        s.Append(", ");
                    s.Append("Ring");
                }
                if (((int)ringFlags & ALMedia.ALDIRFLAGS_F_OVERRUN) != 0)
                {
                    if (s.Length != 0)
                        s.Append(", ");
                    s.Append("Buffer Overrun");
                }
            }
            return s.ToString();
        }

        public long GetSeekOffset()
        {
            return dirEntrySeekOffset;
        }

        /// <summary>
        /// Reads the directory of a drive or image file only to fill this instance, and the stream
        /// is closed before returning. A failed open leaves StatusString empty and the format
        /// UNKNOWN, while an exception's message becomes the status with any period followed by a
        /// line break removed.
        /// </summary>
        public void CheckDir(String fname)
        {
            Clear();
            fileNameType = CheckName(fname);
            if (fileNameType == FileNameType.Invalid)
            {
                StatusString = "File name is invalid";
                return;
            }
            if (fileNameType == FileNameType.Drive_C)
            {
                StatusString = "Error: Cannot acccess system drive as media source";
                return;
            }

            try
            {
                // Serializes media access through this instance, as EraseDir and OpenDir do, so
                // that two reads do not fill the fields Set writes at the same time.
                lock (this)
                {
                    using (FileStream fileStream = ALOpenFileStream(fname))
                    {
                        if (fileStream != null)
                        {
                            GetDirEntry(fileStream);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                StatusString = e.Message.Replace(".\r\n", String.Empty);
            }
        }

        static public readonly string STATUS_MSG_ERASED = "Media Erased";
        static public readonly string STATUS_MSG_WRITEPROTECTED = "The media is write protected. Eject the media and set the Lock switch as shown";
        static public readonly string STATUS_MSG_SHARING = "The media file system is being used by another application. Try again later.";

        /// <summary>
        /// Erases by overwriting the directory record with a blank one through a raw drive handle
        /// opened from the first letter of the name; a file name is no drive and is refused. A
        /// status set while erasing is kept; otherwise the error code picks the message, with a
        /// generic one for codes that have none.
        /// </summary>
        public ASLErr.Err EraseDir(String fname)
        {
            StatusString = "";
            ASLErr.Err err = ASLErr.Err.OK;
            fileNameType = CheckName(fname);
            if (fileNameType == FileNameType.Invalid || fileNameType == FileNameType.File)
                return ASLErr.Err.MEDIA_NOT_DRIVE;
            if (fileNameType == FileNameType.Drive_C)
            {
                StatusString = "Error: Cannot acccess system drive as media source";
                return ASLErr.Err.DRIVE_C;
            }
            // CheckName accepts a lower-case letter, so the letter passed to OpenDrive is
            // upper-cased here.
            fname = fname.ToUpper();

            lock (this)
            {
                ZENDADORWin32io zendadorWin32io = new ZENDADORWin32io();

                err = zendadorWin32io.OpenDrive(fname[0]);
                if (err == ASLErr.Err.OK)
                {
                    err = EraseDirEntry(zendadorWin32io);
                    // The drive is closed only on the path where OpenDrive succeeded.
                    zendadorWin32io.Close();
                }
            }

            if (StatusString.Length == 0)
            {
                switch (err)
                {
                    case Err.OK:
                        StatusString = STATUS_MSG_ERASED;
                        break;
                    case Err.NO_MEDIA:
                        StatusString = "No media detected in card reader";
                        break;
                    case Err.DRIVE_C:
                        StatusString = "Cannot acccess system drive as media source";
                        break;
                    case Err.MEDIA_OPENREADWRITE:
                    case Err.MEDIA_OPENDRIVE:
                        StatusString = "Cannot acccess media to erase";
                        break;
                    case Err.MEDIA_WRITEPROTECT:
                        StatusString = STATUS_MSG_WRITEPROTECTED;
                        break;
                    case Err.MEDIA_READ:
                        StatusString = "Media read error";
                        break;
                    case Err.MEDIA_ACCESS_DENIED:
                        StatusString = "Media access denied";
                        break;
                    case Err.INVALID_FILE_NAME:
                    case Err.MEDIA_OPENREAD:
                    case Err.MEDIA_CLOSE:
                        break;
                    case Err.MEDIA_SHARING:
                        StatusString = STATUS_MSG_SHARING;
                        break;
                    case Err.BUSY:
                        break;
                    default:
                        break;
                }
                if (StatusString.Length == 0)
                {
                    StatusString = "Media access error";
                }
            }
            return err;
        }
        /// <summary>
        /// Makes the same checks and parse as CheckDir, but the read-only stream stays open and is
        /// returned for later SeekDataSector reads, so the caller owns it and must close it. It is
        /// null after an invalid name, a failed open or an exception, and otherwise sits wherever
        /// the last read left it.
        /// </summary>
        public FileStream OpenDir(String fname)
        {
            Clear();
            fileNameType = CheckName(fname);
            FileStream fileStream = null;

            if (fileNameType == FileNameType.Invalid)
            {
                StatusString = "Error: Invalid media source file name";
                return null;
            }

            if (fileNameType == FileNameType.Drive_C)
            {
                StatusString = "Error: Cannot acccess system drive as media source";
                return null;
            }
            {
                try
                {
                    lock (this)
                    {
                        fileStream = ALOpenFileStream(fname);
                        if (fileStream != null)
                        {
                            GetDirEntry(fileStream);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    StatusString = "Error: Cannot open media source: " + e.Message;
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream = null;
                    }
                }
            }
            return fileStream;
        }

        /// <summary>
        /// Returns the detected format; each 512-byte read must return the full sector in one call,
        /// or the result is UNKNOWN.
        /// </summary>
        public ALMediaFormat GetDirEntry(FileStream fileStream)
        {
            byte[] partitionBuffer = new byte[512];
            byte[] dirEntryBuffer = new byte[512];

            // On a drive the first sector is the FAT or exFAT boot sector. The directory sector is
            // tried at the non-legacy location and, if that does not parse, at the legacy one;
            // IsLegacy records which matched and is reset to false when neither does.
            if (fileNameType == FileNameType.Drive)
            {
                if (fileStream.Read(partitionBuffer, 0, 512) != 512)
                    return ALMediaFormat.UNKNOWN;

                FATPartition fatPartition = new FATPartition(partitionBuffer);
                if (!fatPartition.IsValid)
                    return ALMediaFormat.UNKNOWN;

                ALMediaFormat mediaFormat = ALMediaFormat.UNKNOWN;

                IsLegacy = false;
                // Example: a directory start sector of 2481 gives dirEntrySeekOffset 2481 * 512 =
                // 1270272; the 512L keeps the product in 64 bits.
                dirEntrySeekOffset = fatPartition.GetDirStartSector(partitionBuffer, IsLegacy) * 512L;
                SeekDirSector(fileStream);
                if (fileStream.Read(dirEntryBuffer, 0, 512) == 512)
                {
                    mediaFormat = Set(dirEntryBuffer, 0);
                    if (mediaFormat != ALMediaFormat.UNKNOWN)
                    {
                        return mediaFormat;
                    }
                }

                IsLegacy = true;
                dirEntrySeekOffset = fatPartition.GetDirStartSector(partitionBuffer, IsLegacy) * 512L;
                SeekDirSector(fileStream);
                if (fileStream.Read(dirEntryBuffer, 0, 512) == 512)
                {
                    mediaFormat = Set(dirEntryBuffer, 0);
                    if (mediaFormat != ALMediaFormat.UNKNOWN)
                    {
                        return mediaFormat;
                    }
                }

                IsLegacy = false;
                return ALMediaFormat.UNKNOWN;

            }
            else
            {
                // An image file keeps the entry in its first sector, read from the stream's
                // current position, which is the start for a freshly opened stream.
                if (fileStream.Read(dirEntryBuffer, 0, 512) == 512)
                    return Set(dirEntryBuffer, 0);

                return ALMediaFormat.UNKNOWN;
            }
        }
        /// <summary>
        /// On a drive, moves the raw handle to the non-legacy directory sector only, with no legacy
        /// fallback, then writes a blank V5 sector while the volume is locked; for other name types
        /// the write lands at the handle's current position.
        /// </summary>
        public Err EraseDirEntry(ZENDADORWin32io win32io)
        {
            byte[] partitionData = new byte[512];
            byte[] newDirSector = new byte[512];

            if (fileNameType == FileNameType.Drive)
            {
                if (win32io.Read(partitionData, 0, 512) != 512)
                    return ASLErr.Err.MEDIA_FORMAT;

                FATPartition partition = new FATPartition(partitionData);
                if (!partition.IsValid)
                    return ASLErr.Err.MEDIA_FORMAT;

                IsLegacy = false;
                dirEntrySeekOffset = partition.GetDirStartSector(partitionData, IsLegacy) * 512L;



                SeekDirSector(win32io);
            }

            // The volume is unlocked after the write whether or not the write succeeded; a failed
            // lock returns its error with nothing written.
            Err err = win32io.LockVolume();
            if (err == Err.OK)
            {
                newDirSector = GetBlankDirEntrySectorV5(ALTimeStamp.GetEmpty());

                if (win32io.Write(newDirSector, 0, 512) != 512)
                {
                    err = win32io.GetError();
                }
                win32io.UnLockVolume();
            }
            return err;
        }

        /// <summary>
        /// Returns null on success or an error message otherwise; dirEntrySeekOffset must already
        /// be set by GetDirEntry or Clear.
        /// </summary>
        public String SeekDirSector(FileStream fileStream)
        {
            try
            {
                fileStream.Seek(dirEntrySeekOffset, SeekOrigin.Begin);
            }
            catch (System.Exception e)
            {
                return "Error: Media Seek Error: " + e.Message;
            }
            return null;
        }
        /// <summary>
        /// Data sector n lies n + dataOffset sectors past the directory sector. Example: a
        /// directory at byte 1270272, dataOffset 1 and n = 10 give 1270272 + 11 * 512 = 1275904.
        /// </summary>
        public String SeekDataSector(FileStream fileStream, long sectorNumber)
        {
            sectorNumber += dataOffset;

            long byteOffset = sectorNumber * 512;
            try
            {
                fileStream.Seek(dirEntrySeekOffset + byteOffset, SeekOrigin.Begin);
            }
            catch (System.Exception e)
            {
                return "Error: Media Seek Error: " + e.Message;
            }
            return null;
        }

        /// <summary>
        /// Raw-handle counterpart used by EraseDirEntry, returning null on success.
        /// </summary>
        public String SeekDirSector(ZENDADORWin32io zendadorWin32io)
        {
            if (zendadorWin32io.Seek((ulong)dirEntrySeekOffset, 0) != ASLErr.Err.OK)
                return "Error: Media Seek Error";
            return null;
        }
        /// <summary>
        /// Byte length of a V5 entry, whose checksum sits in the last byte, 38.
        /// </summary>
        public static int SizeOf()
        {
            return 39;
        }
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern SafeFileHandle CreateFile(
            string fileName, [MarshalAs(UnmanagedType.U4)] FileAccess fileAccess,
            [MarshalAs(UnmanagedType.U4)] FileShare fileShare,
            int securityAttributes,
            [MarshalAs(UnmanagedType.U4)] FileMode creationDisposition,
            [MarshalAs(UnmanagedType.U4)] FileAttributes fileAttributes,
            IntPtr template);
        /// <summary>
        /// Only a letter plus a colon, optionally followed by a backslash, names a drive: e: and
        /// E:\ give Drive and c: gives Drive_C, while E, 1:, E:/ and longer paths are File; null or
        /// empty is Invalid.
        /// </summary>
        public static FileNameType CheckName(String fname)
        {
            if (fname == null || fname.Length == 0)
            {
                return FileNameType.Invalid;
            }
            if (fname.Length == 2 && fname[1] != ':')
            {
                return FileNameType.File;
            }
            if (fname.Length == 3 && fname[2] != '\\')
            {
                return FileNameType.File;
            }
            if (fname.Length == 1 || fname.Length > 3)
            {
                return FileNameType.File;
            }
            if (fname[1] != ':')
            {
                return FileNameType.File;
            }
            char drive_letter = Char.ToUpper(fname[0]);
            if (drive_letter >= 'A' && drive_letter <= 'Z')
            {
                if (drive_letter == 'C')
                {
                    return FileNameType.Drive_C;
                }
                return FileNameType.Drive;
            }
            return FileNameType.File;
        }
        /// <summary>
        /// Returns a read-only stream that still lets other handles read and write, or null on
        /// failure instead of throwing. Any name that is not File goes through Kernel32 CreateFile,
        /// because a drive is opened as the raw volume path built by BuildFullPathName.
        /// </summary>
        public static FileStream ALOpenFileStream(String fname)
        {
            // A plain file needs no Kernel32 (absent under Mono): same access and sharing.
            if (CheckName(fname) == FileNameType.File)
            {
                try { return new FileStream(fname, FileMode.Open, FileAccess.Read, FileShare.ReadWrite); }
                catch (Exception) { return null; }
            }
            SafeFileHandle handle = CreateFile(BuildFullPathName(fname), FileAccess.Read, FileShare.ReadWrite,
               0, FileMode.Open, FileAttributes.Normal, IntPtr.Zero);
            if (handle.IsInvalid)
            {
                int error = Marshal.GetLastWin32Error();
                return null;
            }
            return new FileStream(handle, FileAccess.Read);
        }

        /// <summary>
        /// Opens for reading and writing with no sharing, so the open fails while any other handle
        /// is open; returns null on failure.
        /// </summary>
        public static FileStream ALOpenFileStreamWrite(String fname)
        {
            SafeFileHandle handle = CreateFile(BuildFullPathName(fname), FileAccess.ReadWrite, FileShare.None,
               0, FileMode.Open, FileAttributes.Normal, IntPtr.Zero);
            if (handle.IsInvalid)
            {
                int error = Marshal.GetLastWin32Error();
                return null;
            }
            return new FileStream(handle, FileAccess.ReadWrite);
        }

        /// <summary>
        /// Parses a size such as 1.5G. Digits build one integer; spaces, tabs and commas are
        /// skipped; a dot starts counting fractional digits in scale; the first K, M, G or T
        /// multiplies by a power of 1024 and ends parsing; any other character returns -1. Example:
        /// 1.5G gives 15 with scale 10, then 15 * 1073741824 / 10 = 1610612736. 4GB stops at G, and
        /// empty input gives 0.
        /// </summary>
        public static long ParseCapacity(String str)
        {

            long capacity = 0;
            int scale = 0;
            foreach (char c in str)
            {
                if (c == ' ' || c == '\t' || c == ',')
                    continue;

                if (c == '.')
                {
                    scale = 1;
                }
                else if (c >= '0' && c <= '9')
                {
                    capacity *= 10;
                    capacity += c - '0';
                    if (scale != 0) scale *= 10;
                }
                else
                {
                    char upper = Char.ToUpper(c);
                    if (upper == 'K')
                    {
                        capacity *= 1024L;
                        break;
                    }
                    if (upper == 'M')
                    {
                        capacity *= 1024L * 1024L;
                        break;
                    }
                    if (upper == 'G')
                    {
                        capacity *= 1024L * 1024L * 1024L;
                        break;
                    }
                    if (upper == 'T')
                    {
                        capacity *= 1024L * 1024L * 1024L * 1024L;
                        break;
                    }
                    return -1;
                }
            }
            // Dividing after the unit multiplier keeps the fraction; without a unit, 1.5 yields 15
            // / 10 = 1.
            if (scale != 0) capacity = capacity / scale;
            return capacity;
        }

        /// <summary>
        /// A drive name becomes the Win32 volume device path, so e:\ turns into \\.\E:, and other
        /// names pass through unchanged.
        /// </summary>
        static private String BuildFullPathName(String fname)
        {
            if (CheckName(fname) == FileNameType.Drive)
                fname = @"\\.\" + Char.ToUpper(fname[0]) + ":";
            return fname;
        }
        /// <summary>
        /// V4 layout with 37 bytes checked: the same first 18 bytes as V5, but 32-bit channel
        /// usages at 18 and 22, a byte offset at 26 and the close stamp at 30. A failed check or a
        /// sync word other than DIRENTRY_SYNC4 falls back to V3.
        /// </summary>
        private ALMediaFormat setV4(byte[] b, int offset)
        {
            if (!ALMedia.Check(b, offset, 30 + 7))
                return setV3(b, offset);

            SequenceNumber = (uint)ALMedia.getInt16(b, offset);
            Revision = (uint)b[offset + 2];
            ringFlags = (ALExtRingDirEntry.RingFlags)b[offset + 3];

            mainDirEntryInfo.NSessions = (uint)ALMedia.getInt32(b, offset + 4);

            OpenTimeStamp = new ALTimeStamp(b, offset + 8);

            Sync = (uint)ALMedia.getInt32(b, offset + 14);

            mainDirEntryInfo.UsedCh1 = ALMedia.getInt32(b, offset + 18);
            mainDirEntryInfo.UsedCh2 = ALMedia.getInt32(b, offset + 22);

            // The field holds a byte offset, so 1048576 becomes sector 2048.
            sectorNumber = (uint)(ALMedia.getInt32(b, offset + 26) / 512);

            CloseTimeStamp = new ALTimeStamp(b, offset + 30);

            if (Sync != ALMedia.DIRENTRY_SYNC4)
                return setV3(b, offset);
            mediaFormat = ALMediaFormat.V4_0;
            return mediaFormat;
        }

        /// <summary>
        /// V3 layout with 30 bytes checked: a 16-bit session count at 2, flags at 4, open stamp at
        /// 5, sync at 11, one channel at 15, a byte offset at 19 and the close stamp at 23.
        /// Revision and channel 2 are forced to 0, and any failure ends in UNKNOWN.
        /// </summary>
        private ALMediaFormat setV3(byte[] b, int offset)
        {

            if (!ALMedia.Check(b, offset, 30))
            {
                mediaFormat = ALMediaFormat.UNKNOWN;
                return mediaFormat;
            }

            Revision = 0;
            SequenceNumber = (uint)ALMedia.getInt16(b, offset);
            mainDirEntryInfo.NSessions = (uint)ALMedia.getInt16(b, offset + 2);
            ringFlags = (ALExtRingDirEntry.RingFlags)b[offset + 4];

            OpenTimeStamp = new ALTimeStamp(b, offset + 5);

            Sync = (uint)ALMedia.getInt32(b, offset + 11);

            mainDirEntryInfo.UsedCh1 = ALMedia.getInt32(b, offset + 15);
            mainDirEntryInfo.UsedCh2 = 0;

            sectorNumber = (uint)(ALMedia.getInt32(b, offset + 19) / 512);

            CloseTimeStamp = new ALTimeStamp(b, offset + 23);

            if (Sync != ALMedia.DIRENTRY_SYNC3)
            {
                mediaFormat = ALMediaFormat.UNKNOWN;
                return mediaFormat;
            }
            mediaFormat = ALMediaFormat.V3_0;

            return mediaFormat;
        }


        /// <summary>
        /// Builds the sector that EraseDirEntry writes: a revision D entry with the V5 sync word,
        /// zero usage and session counts, and the given time stamp as both open and close time, so
        /// Set reads it back as V5 with empty totals.
        /// </summary>
        private byte[] GetBlankDirEntrySectorV5(ALTimeStamp alTimeStamp)
        {
            byte[] b = new byte[512];
            for (int ii = 0; ii < b.Length; ii++)
                b[ii] = 0;

            // The sequence comes from the entry last decoded on this instance and has bit 0
            // cleared: 4 gives 5 & 0xFFFE = 4 and 5 gives 6, while 0 (a fresh instance) or 0xFFFF
            // gives 0, which is replaced by 1.
            uint seqN = (SequenceNumber + 1) & 0xFFFE;
            if (seqN == 0)
                seqN = 1;

            ALMedia.SetInt16(b, 0, (int)seqN);
            b[2] = (byte)ALMedia.ALDIRREV_D;

            alTimeStamp.Encode(b, 8);

            ALMedia.SetInt32(b, 14, ALMedia.DIRENTRY_SYNC5);
            // Bytes 8 to 13 hold the six-byte open stamp, and copying them to 32 to 37 makes the
            // close stamp equal to it.
            b[32] = b[8];

            b[33] = b[9];

            b[34] = b[10];
            b[35] = b[11];

            b[36] = b[12];
            b[37] = b[13];

            // The checksum is computed while byte 38 is still zero and is then stored there,
            // completing the 39-byte entry that ALMedia.Check examines when Set reads it.
            b[38] = ALMedia.CalcChecksum(b, 39);
            return b;
        }

    }
}
