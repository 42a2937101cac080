/*
 * Reads a recorder directory entry from a raw drive or an image file and turns it into usage
 * totals, flags and a seek base for later sector reads. OpenDir or CheckDir classifies the name
 * with CheckName, opens it read-only through CreateFile and calls GetDirEntry. For a drive,
 * GetDirEntry first parses the boot sector with FATPartition to find the directory sector, trying
 * the newer placement before the legacy one. Set tries the v5 layout and falls back to v4 and then
 * v3 when a checksum or sync word fails. The parsed fields, mediaFormat and dirEntrySeekOffset are
 * instance state that GetDirInfo, GetFlagsAsString and SeekDataSector read afterwards.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace GarviTec
{
    class ALDirEntry
    {
        public ALFSStart alfSStart;
        public uint SequenceNumber { get; private set; }
        public uint Revision { get; private set; }
        public uint Flags { get; private set; }
        public bool IsLegacy { get; private set; }
        public ALTimeStamp OpenTimeStamp = new ALTimeStamp();
        /// <summary>
        /// Raw sync word from the last layout tried; Set, setV4 and setV3 each compare it with
        /// their own sync constant to decide whether the slot really holds that layout.
        /// </summary>
        private uint Sync;
        /// <summary>
        /// Usage and session counts from the main entry; GetMainDirEntryInfo returns this object
        /// itself and Clear zeroes it in place. In a ring entry, GetDirInfo uses these figures for
        /// the current block only.
        /// </summary>
        private ALDirEntryInfo mainDirEntryInfo = new ALDirEntryInfo(0,0,0);
        /// <summary>
        /// The v4 and v3 parsers divide the stored value by 512, so a stored 1024 becomes sector 2;
        /// v5 keeps the field as read.
        /// </summary>
        private uint sectorNumber;
        public ALTimeStamp CloseTimeStamp = new ALTimeStamp();
        public ALExtRingDirEntry extRingDirEntry;
        public string StatusString { get; set; } = "";
        /// <summary>
        /// Byte offset of the directory area on the opened stream, used as the base by
        /// SeekDataSector; it stays 0 for image files, so their sector 0 is the start of the file.
        /// </summary>
        private long dirEntrySeekOffset;
        private ALMediaFormat mediaFormat;
        private FileNameType fileNameType;

        public ALDirEntry()
        {
            IsLegacy = false;
            mediaFormat = ALMediaFormat.UNKNOWN;
        }

        public ALDirEntry(byte[] b) : this(b, 0) { }

        public ALDirEntry(byte[] b, int offset)
        {
            IsLegacy = false;
            mediaFormat = Set(b, offset);
        }

        /// <summary>
        /// The 39 bytes from offset must sum to a multiple of 256 and the sync word must match,
        /// otherwise the same bytes go to setV4, which can fall back to setV3. Fields are
        /// overwritten as they are read, so a failed v5 attempt leaves partial values until the
        /// fallback rewrites them.
        /// </summary>
        public ALMediaFormat Set(byte[] b, int offset)
        {
            // Saved so the v4 fallback after a sync mismatch restarts at the entry's first byte,
            // not where the v5 reads stopped.
            int start = offset;
            if (!ALMedia.check(b, offset, ALDirEntry.SizeOf()))   // v5 format?
            {
                return setV4(b, offset);
            }
            // this format uses v5 checksum

            SequenceNumber = (uint)ALMedia.getInt16(b, offset); offset += 2;
            Revision = b[offset++];
            Flags = b[offset++];
            mainDirEntryInfo.NSessions = (uint)ALMedia.getInt32(b, offset); offset += 4;
            OpenTimeStamp = new ALTimeStamp(b, offset); offset += 6;
            Sync = (uint)ALMedia.getInt32(b, offset); offset += 4;
            mainDirEntryInfo.UsedCh1 = ALMedia.getInt40(b, offset); offset += 5;
            mainDirEntryInfo.UsedCh2 = ALMedia.getInt40(b, offset); offset += 5;
            sectorNumber = (uint)ALMedia.getInt32(b, offset); offset += 4;
            CloseTimeStamp = new ALTimeStamp(b, offset); offset += 7;

            if (Sync != ALMedia.DIRENTRY_SYNC) // corrupted
            {
                // may be v4 file in this 512 byte slot
                return setV4(b, start);
            }

            if ((Flags & ALMedia.ALDIRFLAGS_F_EXT) != 0 && (Flags & ALMedia.ALDIRFLAGS_F_RING) != 0)
            {
                // The ring extension is read from byte 39 of the buffer, directly after the main
                // entry; if its own id, length or checksum test fails it is dropped and the entry
                // behaves as non-ring.
                extRingDirEntry = new ALExtRingDirEntry(b, ALDirEntry.SizeOf());
                if (!extRingDirEntry.IsValid())
                    extRingDirEntry = null;
            }

            mediaFormat = ALMediaFormat.V5_0;
            return mediaFormat;
        }

        /// <summary>
        /// Fills the caller's object and returns IsValid. For a ring, curBlock is the ring sequence
        /// number masked by nBlocks - 1: ring records before it are summed, and the main entry
        /// stands in for the current block. Example with 4 blocks, sequence 6 and no wrap: curBlock
        /// is 2, so records 0 and 1 plus the main entry are summed and record 3 is skipped; when
        /// the ring has wrapped, record 3 is added too.
        /// </summary>
        public bool GetDirInfo(ALDirEntryInfo alDirEntryInfo)
        {
            alDirEntryInfo.Clear();
            if (IsRing())
            {
                int lastBlock = extRingDirEntry.GetNBlocks() - 1;
                int curBlock = extRingDirEntry.GetRingSequenceNumber() & lastBlock;

                for (int i = 0; i <= lastBlock; i++)
                    if (i == curBlock)
                    {
                        alDirEntryInfo.UsedCh1 += mainDirEntryInfo.UsedCh1;
                        // Ring records add UsedCh2 unconditionally, but the main entry's channel 2
                        // figure counts only when the DUAL flag is set.
                        if ((Flags & ALMedia.ALDIRFLAGS_F_DUAL) != 0)
                            alDirEntryInfo.UsedCh2 += mainDirEntryInfo.UsedCh2;
                        alDirEntryInfo.NSessions += mainDirEntryInfo.NSessions;
                        if (extRingDirEntry.IsWrapped())               // By convention, the current block is always the first
                            continue;                                  // However, we don't want to over-count in this case...
                        break;
                    }
                    else
                    {
                        ALDirEntryInfo rde = extRingDirEntry.GetDirEntryInfo(i);
                        alDirEntryInfo.UsedCh1 += rde.UsedCh1;
                        alDirEntryInfo.UsedCh2 += rde.UsedCh2;
                        alDirEntryInfo.NSessions += rde.NSessions;
                    }
                // Used data with no recorded sessions is reported as one session.
                if (alDirEntryInfo.NSessions == 0 && !alDirEntryInfo.IsEmpty())
                    alDirEntryInfo.NSessions = 1;
                return IsValid();
            }

            // Non-ring entries copy the main figures, with channel 2 forced to 0 unless the DUAL
            // flag is set.
            alDirEntryInfo.UsedCh1 = mainDirEntryInfo.UsedCh1;
            if ((Flags & ALMedia.ALDIRFLAGS_F_DUAL) != 0)
                alDirEntryInfo.UsedCh2 = mainDirEntryInfo.UsedCh2;
            else
                alDirEntryInfo.UsedCh2 = 0;

            alDirEntryInfo.NSessions = mainDirEntryInfo.NSessions;

            return IsValid();
        }

        public ALDirEntryInfo GetMainDirEntryInfo()
        {
            return mainDirEntryInfo;
        }

        /// <summary>
        /// SequenceNumber, Revision, Flags, the timestamps and IsLegacy keep their old values;
        /// IsValid turns false because the format becomes UNKNOWN.
        /// </summary>
        public void Clear()
        {
            mediaFormat = ALMediaFormat.UNKNOWN;
            extRingDirEntry = null;
            fileNameType = FileNameType.Invalid;
            StatusString = "";
            dirEntrySeekOffset = 0;
            mainDirEntryInfo.Clear();
        }

        public bool IsValid()
        {
            return mediaFormat != ALMediaFormat.UNKNOWN;
        }

        /// <summary>
        /// A flagged entry whose extension failed to parse counts as plain here.
        /// </summary>
        public bool IsRing()
        {
            if ((Flags & ALMedia.ALDIRFLAGS_F_EXT) != 0 && (Flags & ALMedia.ALDIRFLAGS_F_RING) != 0)
            {
                if (extRingDirEntry != null)
                    return true;
            }
            return false;
        }

        public ALMediaFormat GetMediaFormat()
        {
            return mediaFormat;
        }

        public FileNameType GetFileNameType()
        {
            return fileNameType;
        }

        public string GetStatusString()
        {
            return StatusString;
        }

        public string GetFlagsAsString()
        {
            return GetFlagsAsString(null);
        }

        /// <summary>
        /// Joins flag names with ", ", also after a non-empty prefix: legacy, open and dual with no
        /// prefix give "Legacy, Not Closed, Dual". An invalid entry yields only the prefix, or an
        /// empty string.
        /// </summary>
        public string GetFlagsAsString(string prefix)
        {
            StringBuilder sb = new StringBuilder();
            if (prefix != null)
                sb.Append(prefix);
            if (IsValid())
            {
                if (IsLegacy)
                {
                    if (sb.Length != 0)
                        sb.Append(", ");
                    sb.Append("Legacy");
                }
                if ((Flags & ALMedia.ALDIRFLAGS_F_OPEN) != 0)
                {
                    if (sb.Length != 0)
                        sb.Append(", ");
                    sb.Append("Not Closed");
                }
                if ((Flags & ALMedia.ALDIRFLAGS_F_DUAL) != 0)
                {
                    if (sb.Length != 0)
                        sb.Append(", ");
                    sb.Append("Dual");
                }
                if ((Flags & ALMedia.ALDIRFLAGS_F_RING) != 0)
                {
                    if (sb.Length != 0)
                        sb.Append(", ");
                    sb.Append("Ring");
                }
                if ((Flags & ALMedia.ALDIRFLAGS_F_OVERRUN) != 0)
                {
                    if (sb.Length != 0)
                        sb.Append(", ");
                    sb.Append("Buffer Overrun");
                }
            }
            return sb.ToString();
        }

        public long GetSeekOffset()
        {
            return dirEntrySeekOffset;
        }

        /// <summary>
        /// The stream is disposed after GetDirEntry, so only the parsed fields and status remain.
        /// An invalid name leaves StatusString empty here, unlike OpenDir, and exceptions go only
        /// to the console.
        /// </summary>
        public void CheckDir(string fname)
        {
            Clear();
            fileNameType = CheckName(fname);
            if (fileNameType == FileNameType.Invalid)
                return;

            if (fileNameType == FileNameType.Drive_C)
            {
                StatusString = "Error: Cannot acccess system drive as media source";
                return;
            }

            try
            {
                // Callers that lock the same instance cannot parse into its fields at the same
                // time.
                lock (this)
                {
                    using (FileStream fileStream = ALOpenFileStream(fname))
                    {
                        // fileStream may be null if there is an error
                        if (fileStream != null)
                            GetDirEntry(fileStream);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ASDirEntry.CheckDir: " + ex.Message);
            }
        }

        /// <summary>
        /// The returned stream belongs to the caller and sits just past the directory sector. It is
        /// null on a rejected name, a failed open or an exception; StatusString explains why,
        /// except when CreateFile itself failed. A non-null stream does not mean an entry was
        /// found, so check IsValid.
        /// </summary>
        public FileStream OpenDir(string fname)
        {
            Clear();
            fileNameType = CheckName(fname);
            FileStream fileStream = null;

            if (fileNameType == FileNameType.Invalid)
            {
                StatusString = "Error: Invalid media source file name";
            }
            else if (fileNameType == FileNameType.Drive_C)
            {
                StatusString = "Error: Cannot acccess system drive as media source";
            }
            else
            {
                try
                {
                    lock (this)
                    {
                        fileStream = ALOpenFileStream(fname);
                        if (fileStream != null)
                            GetDirEntry(fileStream);
                    }
                }
                catch (Exception ex)
                {
                    StatusString = "Error: Cannot open media source: " + ex.Message;
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream = null;
                    }
                    Console.WriteLine("ALDirEntry.OpenDir:" + ex.Message);
                }
            }
            return fileStream;
        }

        /// <summary>
        /// For a drive, reads the boot sector, then tries the newer directory location and, if that
        /// sector does not parse, the legacy one, setting IsLegacy to match each attempt. Example
        /// on FAT32 with 32 reserved sectors, 1000 sectors per FAT and 8 per cluster: data starts
        /// at 2032, the newer directory at 2288 (byte 1171456), the legacy one at 2040. For a file,
        /// the entry is the next 512 bytes of the stream.
        /// </summary>
        public ALMediaFormat GetDirEntry(FileStream fileStream)
        {
            byte[] sector = new byte[ALMedia.AL_SECTORSIZE];
            byte[] sectorDirEntry = new byte[ALMedia.AL_SECTORSIZE];

            if (fileNameType == FileNameType.Drive)
            {
                if (fileStream.Read(sector, 0, ALMedia.AL_SECTORSIZE) != ALMedia.AL_SECTORSIZE)
                    return ALMediaFormat.UNKNOWN;

                // we should have a FAT Boot sector
                FATPartition fatPartition = new FATPartition(sector);
                if (!fatPartition.IsValid)
                    return ALMediaFormat.UNKNOWN;

                ALMediaFormat mediaFormat = ALMediaFormat.UNKNOWN;
                // try new type AL directory
                IsLegacy = false;
                long sectorNumber = fatPartition.GetDirStartSector(sector, IsLegacy);
                dirEntrySeekOffset = sectorNumber * ALMedia.AL_SECTORSIZE;
                // Seeking to sector 0 against the new base moves the stream from just after the
                // boot sector to the directory sector.
                SeekDataSector(fileStream, 0);
                if (fileStream.Read(sectorDirEntry, 0, ALMedia.AL_SECTORSIZE) == ALMedia.AL_SECTORSIZE)
                {
                    mediaFormat = Set(sectorDirEntry, 0);
                    if (mediaFormat != ALMediaFormat.UNKNOWN)
                        return mediaFormat;
                }

                // try legacy AL directory
                IsLegacy = true;
                sectorNumber = fatPartition.GetDirStartSector(sector, IsLegacy);
                dirEntrySeekOffset = sectorNumber * ALMedia.AL_SECTORSIZE;
                SeekDataSector(fileStream, 0);
                if (fileStream.Read(sectorDirEntry, 0, ALMedia.AL_SECTORSIZE) == ALMedia.AL_SECTORSIZE)
                {
                    mediaFormat = Set(sectorDirEntry, 0);
                    if (mediaFormat != ALMediaFormat.UNKNOWN)
                        return mediaFormat;
                }

                // dirEntrySeekOffset still holds the legacy offset from the last attempt.
                IsLegacy = false;
                return ALMediaFormat.UNKNOWN;
            }

            if (fileStream.Read(sectorDirEntry, 0, ALMedia.AL_SECTORSIZE) == ALMedia.AL_SECTORSIZE)
                return Set(sectorDirEntry, 0);

            return ALMediaFormat.UNKNOWN;
        }

        /// <summary>
        /// Returns null on success or an error message; exceptions become the message and are not
        /// rethrown. Example: base 1171456 and sector 3 seek to byte 1172992.
        /// </summary>
        public string SeekDataSector(FileStream fileStream, long sectorNumber)
        {
            try
            {
                fileStream.Seek(dirEntrySeekOffset + sectorNumber * ALMedia.AL_SECTORSIZE, SeekOrigin.Begin);
            }
            catch (Exception ex)
            {
                return "Error: Media Seek Error: " + ex.Message;
            }
            return null;
        }

        public static int SizeOf()
        {
            // The v5 field widths in the order Set reads them; the same value is the checksum
            // length and the offset of the ring extension.
            return 2 + 1 + 1 + 4 + 6 + 4 + 5 + 5 + 4 + 7; // 39
        }

        /// <summary>
        /// Only "X:" or "X:\" with a letter, in any case, counts as a drive: "d:" and "d:\" give
        /// Drive and "c:" gives Drive_C, while "abc", "1:" and "d:\x" give File. Null or empty
        /// gives Invalid.
        /// </summary>
        public static FileNameType CheckName(string fname)
        {
            if (fname is null || fname.Length == 0)
                return FileNameType.Invalid;

            if (fname.Length == 3 && fname[2] != '\\')
                return FileNameType.File;

            if (fname.Length != 2 && fname.Length != 3)
                return FileNameType.File;

            if (fname[1] != ':')
                return FileNameType.File;

            char c = Char.ToUpper(fname[0]);

            if (c < 'A' || c > 'Z')
                return FileNameType.File;

            if (c == 'C')
                return FileNameType.Drive_C;

            return FileNameType.Drive; // no final slash
        }

        /// <summary>
        /// BuildFullPathName passes both volume device paths and ordinary file names here; the .NET
        /// enum values are marshalled as raw 32-bit integers.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern SafeFileHandle CreateFile(
                             string fileName,                 // file name
                             [MarshalAs(UnmanagedType.U4)] FileAccess fileAccess,   // access mode
                             [MarshalAs(UnmanagedType.U4)] FileShare fileShare,        // share mode
                             int securityAttributes,       // Security Attributes
                             [MarshalAs(UnmanagedType.U4)] FileMode creationDisposition,  // how to create
                             [MarshalAs(UnmanagedType.U4)] FileAttributes fileAttributes,  // file attributes
                             IntPtr template);                // handle to template file

        /// <summary>
        /// Opens for reading with read sharing and returns null if the handle is invalid; the
        /// FileStream takes over the handle and closes it when disposed.
        /// </summary>
        public static FileStream ALOpenFileStream(string fname)
        {
            SafeFileHandle handleValue = CreateFile(BuildFullPathName(fname), FileAccess.Read, FileShare.Read, 0, FileMode.Open, FileAttributes.Normal, IntPtr.Zero);

            if (handleValue.IsInvalid)
            {
                int errorCode = Marshal.GetLastWin32Error(); //Win32Exception
                return null;
            }

            return new FileStream(handleValue, FileAccess.Read);
        }

        /// <summary>
        /// Spaces, tabs and commas are skipped and digits build one integer; after a point,
        /// fraction grows tenfold per digit so the integer can be divided back at the end. The
        /// first K, M, G or T multiplies by a power of 1024 and stops the loop, and any other
        /// character returns -1. Example: "1.5G" gives 15 with fraction 10, then 15 * 1073741824 /
        /// 10 = 1610612736. An empty string gives 0.
        /// </summary>
        public static long ParseCapacity(string str)
        {
            long value = 0;
            int fraction = 0;

            foreach (char c in str)
            {
                if (c == ' ' || c == '\t' || c == ',')
                    continue;
                if (c == '.')
                    fraction = 1;
                else if (c >= '0' && c <= '9')
                {
                    value *= 10;
                    value += (c - '0');
                    if (fraction != 0)
                        fraction *= 10;
                }
                else
                {
                    char c2 = Char.ToUpper(c);
                    if (c2 == 'K')
                        value *= 1024;
                    else if (c2 == 'M')
                        value *= 1048576;  // 1024*1024
                    else if (c2 == 'G')
                        value *= 1048576 * 1024;
                    else if (c2 == 'T')
                        value *= 1048576L * 1048576; // 1024*1024*1024*1024
                    else
                        return -1; // error
                    break;
                }
            }

            // Dividing after the unit multiply keeps the fractional digits: "2.50K" is 250 * 1024
            // / 100 = 2560.
            if (fraction != 0)
                value /= fraction;

            return value;
        }

        /// <summary>
        /// Only a non-C drive letter becomes the volume path \\.\X:; everything else, including C,
        /// is returned unchanged.
        /// </summary>
        private static string BuildFullPathName(string fname)
        {
            if (CheckName(fname) == FileNameType.Drive)
                fname = "\\\\.\\" + Char.ToUpper(fname[0]) + ":";
            return fname;
        }

        /// <summary>
        /// Checksums 37 bytes and reads 32-bit channel usage and a sector field stored in bytes. A
        /// failed checksum or sync passes the entry start to setV3.
        /// </summary>
        private ALMediaFormat setV4(byte[] b, int offset)
        {
            int start = offset;
            if (!ALMedia.check(b, offset, 37))
            {
                return setV3(b, offset);
            }
            // this format uses v4 checksum

            SequenceNumber = (uint)ALMedia.getInt16(b, offset); offset += 2;
            Revision = b[offset++];
            Flags = b[offset++];
            mainDirEntryInfo.NSessions = (uint)ALMedia.getInt32(b, offset); offset += 4;
            OpenTimeStamp = new ALTimeStamp(b, offset); offset += 6;
            Sync = (uint)ALMedia.getInt32(b, offset); offset += 4;
            mainDirEntryInfo.UsedCh1 = ALMedia.getInt32(b, offset); offset += 4;
            mainDirEntryInfo.UsedCh2 = ALMedia.getInt32(b, offset); offset += 4;
            sectorNumber = (uint)(ALMedia.getInt32(b, offset) / ALMedia.AL_SECTORSIZE); offset += 4;
            CloseTimeStamp = new ALTimeStamp(b, offset); offset += 7;

            if (Sync != ALMedia.DIRENTRY_SYNC4) // corrupted
            {
                // may be v3 file in this 512 byte slot
                return setV3(b, start);
            }

            mediaFormat = ALMediaFormat.V4_0;
            return mediaFormat;
        }

        /// <summary>
        /// Checksums 30 bytes and reads the 16-bit session count ahead of the flags; this layout
        /// has no revision byte and no channel 2, so Revision and UsedCh2 become 0. A failure here
        /// returns UNKNOWN.
        /// </summary>
        private ALMediaFormat setV3(byte[] b, int offset)
        {
            if (!ALMedia.check(b, offset, 30))     // v3 format?
            {
                mediaFormat = ALMediaFormat.UNKNOWN;
                return mediaFormat;
            }
            // this format uses v3 checksum

            Revision = 0;
            SequenceNumber = (uint)ALMedia.getInt16(b, offset); offset += 2;
            mainDirEntryInfo.NSessions = (uint)ALMedia.getInt16(b, offset); offset += 2;
            Flags = b[offset++];
            OpenTimeStamp = new ALTimeStamp(b, offset); offset += 6;
            Sync = (uint)ALMedia.getInt32(b, offset); offset += 4;
            mainDirEntryInfo.UsedCh1 = ALMedia.getInt32(b, offset); offset += 4;
            mainDirEntryInfo.UsedCh2 = 0;
            sectorNumber = (uint)(ALMedia.getInt32(b, offset) / ALMedia.AL_SECTORSIZE); offset += 4;
            CloseTimeStamp = new ALTimeStamp(b, offset); offset += 7;

            if (Sync != ALMedia.DIRENTRY_SYNC3) // corrupted
            {
                mediaFormat = ALMediaFormat.UNKNOWN;
                return mediaFormat;
            }

            mediaFormat = ALMediaFormat.V3_0;
            return mediaFormat;
        }
    }
}
