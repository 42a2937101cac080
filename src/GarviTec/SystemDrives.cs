/*
 * Keeps a cached list of all system drives and a filtered list of compatible removable drives,
 * each with display strings and a selected index. The lists are built lazily: the first count,
 * string or drive query calls Refresh, and later queries reuse the result until Refresh is called
 * again, which also clears both selections to -1.
 */
using System;
using System.IO;
using System.Text;

namespace GarviTec
{
    class SystemDrives
    {
    private DriveInfo[] allDrives;
    private DriveInfo[] removableDrives;
    private string[] allStrings;
    private string[] removableStrings;
    private int allCount;
    private int removableCount;
    private int selectedAllDrive;
    private int selectedRemovableDrive;
    private bool refresh = true;
    private StringBuilder sb = new StringBuilder();

    public SystemDrives()
    {
      refresh = true;
    }

    /// <summary>
    /// Makes two passes: the first counts compatible drives and builds strings for all drives, and
    /// the second fills arrays sized to that count.
    /// </summary>
    public void Refresh()
    {
      allDrives = DriveInfo.GetDrives();
      allCount = allDrives.Length;
      removableDrives = null;
      removableStrings = null;
      removableCount = 0;
      selectedAllDrive = -1;
      selectedRemovableDrive = -1;

      if (allCount > 0)
      {
        allStrings = new string[allCount];
        int index = 0;
        foreach (DriveInfo drive in allDrives)
        {
          if (drive.DriveType == DriveType.Removable || drive.DriveType == DriveType.NoRootDirectory)
          {
            if (IsCompatible(drive))
              removableCount++;
          }
          allStrings[index++] = driveToString(SYSDriveType.All, drive);
        }
      }

      if (removableCount != 0)
      {
        removableDrives = new DriveInfo[removableCount];
        removableStrings = new string[removableCount];
        int index = 0;
        foreach (DriveInfo drive in allDrives)
        {
          if (drive.DriveType == DriveType.Removable || drive.DriveType == DriveType.NoRootDirectory)
          {
            if (IsCompatible(drive))
            {
              removableDrives[index] = drive;
              removableStrings[index] = driveToString(SYSDriveType.Removable, drive);
              index++;
            }
          }
        }
      }

      refresh = false;
    }

    /// <summary>
    /// A drive qualifies only if it is ready, of type Removable or NoRootDirectory, not named "C:"
    /// and not NTFS; IsReady is tested first because DriveFormat throws on a drive that is not
    /// ready.
    /// </summary>
    public bool IsCompatible(DriveInfo driveInfo)
    {
      if (!driveInfo.IsReady)
        return false;
      if (driveInfo.DriveType != DriveType.Removable && driveInfo.DriveType != DriveType.NoRootDirectory)
        return false;
      if (driveInfo.Name.Equals("C:"))
        return false;
      if (driveInfo.DriveFormat.Equals("NTFS"))
        return false;
      return true;
    }

    public int GetCount(SYSDriveType dtype)
    {
      if (refresh)
        Refresh();
      if (dtype == SYSDriveType.Removable)
        return removableCount;
      return allCount;
    }

    public string[] GetString(SYSDriveType dtype)
    {
      if (refresh)
        Refresh();
      if (dtype == SYSDriveType.Removable)
        return removableStrings;
      return allStrings;
    }

    /// <summary>
    /// Returns null for an index past the end of the chosen list.
    /// </summary>
    public DriveInfo GetDriveInfo(SYSDriveType dtype, int index)
    {
      if (refresh)
        Refresh();
      if (dtype == SYSDriveType.Removable)
      {
        if (index >= removableCount)
          return null;
        return removableDrives[index];
      }
      if (index >= allCount)
        return null;
      return allDrives[index];
    }

    public string GetDriveName(SYSDriveType dtype, int index)
    {
      DriveInfo driveInfo = GetDriveInfo(dtype, index);
      if (driveInfo == null)
        return "";
      return driveInfo.Name;
    }

    public int GetSelected(SYSDriveType dtype)
    {
      if (dtype == SYSDriveType.Removable)
        return selectedRemovableDrive;
      return selectedAllDrive;
    }

    /// <summary>
    /// An index at or beyond the count is stored as -1, meaning no selection.
    /// </summary>
    public void SetSelected(SYSDriveType dtype, int index)
    {
      if (dtype == SYSDriveType.Removable)
      {
        if (index >= removableCount)
          index = -1;
        selectedRemovableDrive = index;
        return;
      }
      if (index >= allCount)
        index = -1;
      selectedAllDrive = index;
    }

    /// <summary>
    /// Builds e.g. "E:\  Removable Vol=DATA Size=31,914,983,424" for All and leaves out the type
    /// for Removable; label and size are read only from a ready drive, since DriveInfo throws
    /// otherwise.
    /// </summary>
    private string driveToString(SYSDriveType dtype, DriveInfo driveInfo)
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
        string label = driveInfo.VolumeLabel;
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

    public enum SYSDriveType
    {
      All = 0,
      Removable = 1
    }; 
  }
}
