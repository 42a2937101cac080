using System;
using System.Linq;
using System.Text;

namespace CalroLor {
//
//!\class ZENDADORVersion Utility to work with a version number
//!
internal class ZENDADORVersion {
/// <summary>
/// Letter revisions as stored in the revision field: 'A' or 'a' is 0 up to 'Z' at 25, so REV_C
/// equals the revision parsed from "1.2c".
/// </summary>
public const int REV_A = 0;
public const int REV_B = 1;
public const int REV_C = 2;
public const int REV_D = 3;
public const int REV_E = 4;
public const int REV_F = 5;
public const int REV_G = 6;
public const int REV_H = 7;
public const int REV_I = 8;
public const int REV_J = 9;
public const int REV_K = 10;
public const int REV_L = 11;
public const int REV_M = 12;
public const int REV_N = 13;
public const int REV_O = 14;
public const int REV_P = 15;
public const int REV_Q = 16;
public const int REV_R = 17;
public const int REV_S = 18;
public const int REV_T = 19;
public const int REV_U = 20;
public const int REV_V = 21;
public const int REV_W = 22;
public const int REV_X = 23;
public const int REV_Y = 24;
public const int REV_Z = 25;

private int major;
private int minor;
private int subminor;
private int revision;  // numeric version of letter - 'A' = 0 ... 'Z' = 25

   //
   //!\brief Constructor: Empty
   //! 
   public ZENDADORVersion() {
      Clear();
   }


   //
   //!\brief Constructor: From a string
   //! 
   public ZENDADORVersion(String str) {
      Set(str);
   }


   //
   //!\brief Constructor: Copy version
   //! 
   public ZENDADORVersion(ZENDADORVersion ver) {
      Set(ver);
   }


   //
   //!\brief Is Valid: Version valid?
   //!
   //! Test to see if version is not empty
   //!
   //!\return true: valid, false: no version set
   //!
   public bool IsValid() {
      // A parsed "0.5" still reports invalid, because a zero major is the only mark of the empty
      // state.
      return (major != 0);
   }


   //
   //!\brief Clear: Remove any setting from version
   //!
   public void Clear() {
      major = 0;
      minor = 0;
      subminor = 0;
      revision = 0;
   }


   //
   //!\brief Get major: Get the major version number
   //!
   //!\return Major version number
   //!
   public int GetMajor() {
      return major;
   }
   
   
   //
   //!\brief GetMinor: Get the minor version number
   //!
   //!\return Minor version number
   //!
   public int GetMinor() {
      return minor;
   }

   
   //
   //!\brief GetSubMinor: Get the sub-minor version number
   //!
   //!\return Sub-Minor version number
   //!
   public int GetSubMinor() {
      return subminor;
   }


   //
   //!\brief GetRevision: Get the revision number
   //!
   //!\return Revision number
   //!
   public int GetRevision() {
      return revision;
   }
   

   //
   //!\brief Set: Set the version to a given value
   //!
   //!\param source: The source
   //!
   public void Set(ZENDADORVersion source) {
      major = source.major;
      minor = source.minor;
      subminor = source.subminor;
      revision = source.revision;
   }


   //
   //!\brief Set version to a given value
   //!
   //!\param string
   //!
   public void Set(string str) {
      char ch;
      int len;
      bool haveDigit = false, isDecimal = false;

      Clear();
      str = str.Trim();
      len = str.Length;

      // Fewer than three characters after trimming always gives the empty version, so "12" is
      // rejected while "V12" gives major 12.
      if (len < 3) {
         return;
      }

      int index = 0;

      // Only an uppercase 'V' is skipped; a lowercase one reaches the non-digit branch below and
      // clears.
      if (str[0] == 'V') {
         index = 1;
      }

      while (index < len) {
         ch = str[index++];

         if (ch == ' ' || ch == '\t') {
            continue;
         }
         else if (ch == '.' || ch == '_') {
            break;
         }
         else if (ch >= '0' && ch <= '9') {
            major *= 10;
            major = major + (ch - '0');
            haveDigit = true;
         }
         else {
            Clear();
            return;
         }
      }

      // Input with no major digit, such as "V. 5", ends here as the empty version.
      if (!haveDigit) {
         Clear();
         return;
      }

      // Minor digits end at '.', a letter or whitespace. A letter or whitespace before any minor
      // digit clears everything, so "1.b" is empty while "1.2b" gives 1.2 with revision 1. Running
      // out of input leaves minor 0, so "V1." parses as 1.0.
      while (index < len) {
         ch = str[index++];

         if (ch == ' ' || ch == '\t') {
            if (!isDecimal) {
               Clear();  // No following digits
            }

            return;
         }
         else if (ch == '.') {
            break;
         }
         else if (ch >= 'a' && ch <= 'z') {
            ch -= (char) ('a' - 'A');
         }

         if (ch >= 'A' && ch <= 'Z') {
            revision = (ch - 'A');  // Revision char represents a numeric revision
            if (!isDecimal) {
               Clear();  // No following digits
            }

            return;
         }

         if (ch >= '0' && ch <= '9') {
            minor *= 10;
            minor = minor + (ch - '0');
            haveDigit = true;
            isDecimal = true;
         }
         else {
            Clear();
            return;
         }
      }

      // Subminor stops at whitespace or a letter and keeps what it has read, so "1.2.3c" gives 1,
      // 2, 3 with revision 2.
      while (index < len) {
         ch = str[index++];

         if (ch == ' ' || ch == '\t') {
            if (!isDecimal) {
               Clear();  // No following digits
            }

            break;
         }
         else if (ch >= 'a' && ch <= 'z') {
            ch -= (char) ('a' - 'A');
         }

         if (ch >= 'A' && ch <= 'Z') {
            revision = (ch - 'A');  // Revision char represents a numeric revision
            if (!isDecimal) {
               Clear();  // No following digits
            }

            break;
         }

         if (ch >= '0' && ch <= '9') {
            subminor *= 10;
            subminor = subminor + (ch - '0');
         }
         else {
            Clear();
            return;
         }
      }
   }


   //
   //!\brief IsEqual: Are two versions identical?
   //!
   //!\param newVer: Compare to version
   //!
   //!\return Boolean - True: Identical
   //!
   public bool isEqual(ZENDADORVersion newVer) {
      return (
         (newVer.GetMajor() == GetMajor()) &&
         (newVer.GetMinor() == GetMinor()) &&
         (newVer.GetSubMinor() == GetSubMinor()) &&
         (newVer.GetRevision() == GetRevision())
         ) ?
         true : false;
   }


   //
   //!\brief Compare newVer to this version and see if it is greater than this
   //!
   //!\param newVer: Version being tested
   //!
   //!\return 1: Yes, -1: If older than this version, 0: If equal
   //!
   public int CompareIsGreater(ZENDADORVersion newVer) {
      // Compares from major down to revision. The sign is from newVer's side: with this at 2.1 and
      // newVer at 2.1.3 the result is 1.
      if (newVer.GetMajor() > GetMajor()) {
         return 1;
      }
      else if (newVer.GetMajor() == GetMajor()) {
         if (newVer.GetMinor() > GetMinor()) {
            return 1;
         }
         else if (newVer.GetMinor() == GetMinor()) {
            if (newVer.GetSubMinor() > GetSubMinor()) {
               return 1;
            }
            else if (newVer.GetSubMinor() == GetSubMinor()) {
               if (newVer.GetRevision() > GetRevision()) {
                  return 1;
               }
               else if (newVer.GetRevision() == GetRevision()) {
                  return 0;
               }
            }
         }
      }

      return -1;
   }


   //
   //!\brief Return ZENDADORVersion as a string
   //!
   //!\return Output string
   //!
   public new string ToString() {
      // Declared with new, so it runs only when called through a ZENDADORVersion-typed reference. A
      // zero subminor and revision 0 are left out: 2.1.0 with revision 1 prints "2.1b", and a
      // parsed "1.2A" prints "1.2".
      StringBuilder str = new StringBuilder();

      str.Append(major.ToString());
      str.Append('.');
      str.Append(minor.ToString());

      if (subminor != 0) {
         str.Append('.');
         str.Append(subminor.ToString());
      }

      if (revision != 0) {
         str.Append((char)((int)'a' + revision));
      }

      return str.ToString();
   }

}  // ZENDADORVersion
}  // CalroLor
