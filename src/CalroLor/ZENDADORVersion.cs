/*
 * Parses, stores, compares and prints a version made of major, minor and subminor numbers plus a
 * letter revision. Set(string) handles text input: it fills the fields in one pass. On any
 * malformed input it calls Clear, which leaves major at zero, so IsValid reports false. IsEqual
 * and CompareIsGreater read the fields through the getters. ToString writes them back in a form
 * Set can parse again.
 */
using System;
using System.Linq;
using System.Text;

namespace CalroLor
{
    class ASLVersion
    {
        /// <summary>
        /// Revision letters map to their alphabet index, A to 0 through Z to 25, the same value Set
        /// stores from c - 'A'. REV_K, which is 10, also serves as the decimal base when digits are
        /// accumulated.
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
        /// <summary>
        /// This is a zero-based letter index. When the text has no letter it stays 0, which is the
        /// same value as the letter 'a'.
        /// </summary>
        private int revision;

        public ASLVersion()
        {
            Clear();
        }

        public ASLVersion(string str)
        {
            Set(str);
        }

        public ASLVersion(ASLVersion ver)
        {
            Set(ver);
        }

        /// <summary>
        /// Only major decides validity, because every failed parse goes through Clear. A parsed
        /// "0.5" is therefore reported invalid too.
        /// </summary>
        public bool IsValid()
        {
            if (0 == major)
                return false;
            return true;
        }

        public void Clear()
        {
            major = 0;
            minor = 0;
            subminor = 0;
            revision = 0;
        }

        public int GetMajor()
        {
            return this.major;
        }

        public int GetMinor()
        {
            return this.minor;
        }

        public int GetSubMinor()
        {
            return this.subminor;
        }

        public int GetRevision()
        {
            return this.revision;
        }

        public void Set(ASLVersion source)
        {
            this.major = source.major;
            this.minor = source.minor;
            this.subminor = source.subminor;
            this.revision = source.revision;
        }

        /// <summary>
        /// Accepts text like "V1.2.3b": an optional V, then major, minor and subminor separated by
        /// '.' or '_', then an optional letter. Tracing "V1.2.3b" gives major 1, minor 2 and
        /// subminor 3, and 'b' is uppercased to 'B' to give revision 1.
        /// </summary>
        public void Set(string str)
        {
            Clear();

            str = str.Trim();
            int len = str.Length;
            bool major_present = false;
            bool minor_present = false;

            // Strings shorter than three characters cannot hold a major, a separator and a minor,
            // so they stay cleared.
            if (len < 3)
                return;

            int idx = 0;
            char c = str[0];

            if (c == 'V' || c == 'v')
                idx = 1;

            while (idx < len)
            {
                c = str[idx++];

                // Blanks inside the major part are skipped, so "1 2.0" yields major 12.
                if (c == ' ' || c == '\t')
                    continue;
                if (c == '.' || c == '_')
                    break;

                if (c < '0' || c > '9')
                {
                    Clear();
                    return;
                }

                this.major *= REV_K;
                this.major += ((int)c - '0');
                major_present = true;
            }

            if (false == major_present)
            {
                Clear();
                return;
            }

            while (idx < len)
            {
                c = str[idx++];

                // In the minor part a blank ends parsing. The result is kept only if at least one
                // minor digit was read.
                if (c == ' ' || c == '\t')
                {
                    if (false == minor_present)
                    {
                        Clear();
                    }
                    return;
                }
                if (c == '.' || c == '_')
                    break;
                if (c >= 'a' && c <= 'z')
                    c = (char)(c - 32);

                // A letter ends parsing and becomes the revision, so nothing after it is read. For
                // example, "2.1c" gives 2.1 with revision 2.
                if (c >= 'A' && c <= 'Z')
                {
                    this.revision = ((int)c) - 'A';

                    if (false == minor_present)
                    {
                        Clear();
                    }

                    return;
                }

                if (c < '0' || c > '9')
                {
                    Clear();
                    return;
                }

                this.minor *= REV_K;
                this.minor += ((int)c - '0');
                minor_present = true;
            }

            // The subminor part has no separator check, so a third '.' falls through to the
            // non-digit test and clears everything.
            while (idx < len)
            {
                c = str[idx++];

                if (c == ' ' || c == '\t')
                {
                    if (false == minor_present)
                    {
                        Clear();
                    }
                    return;
                }

                if (c >= 'a' && c <= 'z')
                    c = (char)(c - 32);

                if (c >= 'A' && c <= 'Z')
                {
                    this.revision = ((int)c) - 'A';

                    if (false == minor_present)
                    {
                        Clear();
                    }

                    return;
                }

                if (c < '0' || c > '9')
                {
                    Clear();
                    return;
                }

                this.subminor *= REV_K;
                this.subminor += ((int)c - '0');
            }
        }

        public bool IsEqual(ASLVersion newVer)
        {
            if (newVer.GetMajor() == this.GetMajor() &&
                newVer.GetMinor() == this.GetMinor() &&
                newVer.GetSubMinor() == this.GetSubMinor() &&
                newVer.GetRevision() == this.GetRevision())
                return true;
            return false;
        }

        /// <summary>
        /// Returns 1 when newVer is newer than this, 0 when all four parts match and -1 when it is
        /// older. It compares major, minor, subminor and revision in that order. For example, this
        /// 1.2 against newVer 1.10 gives 1, since minor 10 &gt; 2.
        /// </summary>
        public int CompareIsGreater(ASLVersion newVer)
        {
            if (newVer.GetMajor() > this.GetMajor())
                return 1;

            if (newVer.GetMajor() == this.GetMajor())
            {
                if (newVer.GetMinor() > this.GetMinor())
                    return 1;

                if (newVer.GetMinor() == this.GetMinor())
                {
                    if (newVer.GetSubMinor() > this.GetSubMinor())
                        return 1;

                    if (newVer.GetSubMinor() == this.GetSubMinor())
                    {
                        if (newVer.GetRevision() > this.GetRevision())
                            return 1;

                        if (newVer.GetRevision() == this.GetRevision())
                            return 0;
                    }
                }
            }

            return -1;
        }

        public string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append(this.major.ToString());
            b.Append('.');
            b.Append(this.minor.ToString());

            // Subminor and revision are written only when nonzero, so a revision of 0 (letter 'a')
            // is dropped. For example, "2.0a" parses and prints back as "2.0".
            if (0 != this.subminor)
            {
                b.Append('.');
                b.Append(this.subminor.ToString());
            }

            if (0 != this.revision)
                b.Append((char)('a' + this.revision));

            return b.ToString();
        }
    }
}
