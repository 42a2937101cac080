/*
 * Keeps a snapshot of the machine's drives for display and selection: every drive, plus a filtered
 * list of removable ones that pass IsCompatible. Refresh rebuilds both lists with a matching
 * display string per entry and clears both selections to -1. The getters call Refresh only while
 * refresh is still set, which holds just until the first Refresh. Indexes passed to GetDriveInfo
 * and SetSelected refer to whichever list the SYSDriveType picks.
 */
using System;
using System.IO;
using System.Text;

namespace GarviTec
{
    class SystemDrives
    {
        public enum SYSDriveType
        {
            All = 0,
            Removable
        };

        /// <summary>
        /// Set only by the constructor, so later drive changes appear only after an explicit
        /// Refresh call.
        /// </summary>
        bool refresh = true;
        DriveInfo[] allDrives;
        DriveInfo[] removableDrives;
        string[] allStrings;
        string[] removableStrings;
        int allCount;
        int removableCount;

        int selectedAllDrive;
        int selectedRemovableDrive;
        StringBuilder sb = new StringBuilder();

        public SystemDrives()
        {
            refresh = true;
        }

        public void Refresh()
        {
            //
            // Read All Drives...
            //
            allDrives = DriveInfo.GetDrives();
            allCount = allDrives.Length;

            removableDrives = null;
            removableStrings = null;
            removableCount  = 0;

            // Selections refer to positions in the old arrays, so they are cleared whenever the
            // lists are rebuilt.
            selectedAllDrive        = -1;
            selectedRemovableDrive  = -1;

            if (allCount > 0)
            {
                // Allocate an array of ALL strings
                allStrings  = new string[allCount];

                int index   = 0;
                foreach (DriveInfo info in allDrives)
                {
                    // The first pass only counts compatible drives so the removable arrays can be
                    // sized; the second pass repeats the same test to fill them.
                    if (info.DriveType == DriveType.Removable ||
                        info.DriveType == DriveType.NoRootDirectory)
                    {
                        if (IsCompatible(info))
                        {
                            removableCount++;
                        }
                    }
                    // Add to allDrives String...
                    allStrings[index++] = driveToString(SYSDriveType.All, info);
                }
            }

            if (removableCount != 0)
            {
                // Allocate an array of Removeable strings
                removableDrives = new DriveInfo[removableCount];
                removableStrings = new string[removableCount];

                int index = 0;
                foreach (DriveInfo info in allDrives)
                {
                    if (info.DriveType == DriveType.Removable ||
                        info.DriveType == DriveType.NoRootDirectory)
                    {
                        if (IsCompatible(info))
                        {
                            removableDrives[index]      = info;
                            removableStrings[index]     = driveToString(SYSDriveType.Removable, info);
                            index++;
                        }
                    }
                }
            }
            refresh = false;
        }

        /// <summary>
        /// IsReady is checked first because DriveFormat throws on a drive that is not ready. Fixed
        /// and other drive types, a drive named exactly "C:", and NTFS volumes are also rejected.
        /// </summary>
        public bool IsCompatible(DriveInfo driveInfo)
        {
            if (!driveInfo.IsReady)
            {
                return false;
            }

            if (driveInfo.DriveType != DriveType.Removable &&
                driveInfo.DriveType != DriveType.NoRootDirectory)
            {
                return false;
            }

            if (driveInfo.Name.Equals(@"C:"))
            {
                return false;
            }

            if (driveInfo.DriveFormat.Equals("NTFS"))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Returns the count of the chosen list, refreshing first only if no Refresh has run yet.
        /// </summary>
        public int GetCount(SYSDriveType dtype)
        {
            if (refresh)
            {
                Refresh();
            }
            if (dtype == SYSDriveType.Removable)
            {
                return removableCount;
            }
            return allCount;
        }

        public string[] GetString(SYSDriveType dtype)
        {
            if (refresh)
            {
                Refresh();
            }
            if (dtype == SYSDriveType.Removable)
            {
                return removableStrings;
            }
            return allStrings;
        }
        /// <summary>
        /// Returns null when index is at or beyond the chosen list's count.
        /// </summary>
        public DriveInfo GetDriveInfo(SYSDriveType dtype, int index)
        {
            if (refresh)
            {
                Refresh();
            }
            if (dtype == SYSDriveType.Removable)
            {
                if (index >= removableCount)
                {
                    return null;
                }
                return removableDrives[index];
            }
            if (index >= allCount)
            {
                return null;
            }
            return allDrives[index];
        }

        /// <summary>
        /// An empty string stands for an out-of-range index.
        /// </summary>
        public string GetDriveName(SYSDriveType dtype, int index)
        {

            DriveInfo driveInfo = GetDriveInfo(dtype, index);
            if (driveInfo == null)
            {
                return "";
            }
            return driveInfo.Name;
        }

        /// <summary>
        /// -1 means no selection; this getter does not trigger Refresh.
        /// </summary>
        public int GetSelected(SYSDriveType dtype)
        {
            if (dtype == SYSDriveType.Removable)
            {
                return selectedRemovableDrive;
            }
            return selectedAllDrive;
        }

        public void SetSelected(SYSDriveType dtype, int index)
        {
            if (dtype == SYSDriveType.Removable)
            {
                // An index beyond the list is stored as -1, meaning nothing is selected.
                if (index >= removableCount)
                {
                    index = -1;
                }
                selectedRemovableDrive = index;
                return;
            }
            if (index >= allCount)
            {
                index = -1;
            }
            selectedAllDrive = index;
        }

        /// <summary>
        /// Builds text such as "E:\  Removable Vol=DATA Size=8,000,000". The removable list omits
        /// the type, and drives that are not ready show no label or size. N0 groups digits by the
        /// current culture, and the shared sb is reused, so each call overwrites the previous text.
        /// </summary>
        string driveToString(SYSDriveType dtype, DriveInfo driveInfo)
        {
            sb.Length = 0;
            sb.Append(driveInfo.Name);
            if (dtype == SYSDriveType.All)
            {
                sb.Append("  ");
                sb.Append(driveInfo.DriveType);
            }
            if (driveInfo.IsReady)
            {
                String label = driveInfo.VolumeLabel;
                if (label?.Length != 0)
                {
                    sb.Append(" Vol=");
                    sb.Append(label);
                }
                sb.Append(" Size=");
                sb.Append(driveInfo.TotalSize.ToString("N0"));
            }
            return sb.ToString();
        }

    }
}
