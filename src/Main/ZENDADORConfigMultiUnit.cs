/*
 * Tracks a set of positive serial numbers as a list of runs of consecutive numbers, each a
 * SerialNumberRange, together with the lowest and highest number added. AddSN widens those bounds
 * and lets the first range that holds or borders the number absorb it, or else appends a
 * one-number range. It then calls Consolidate, which sorts the ranges by start and joins any that
 * touch or overlap. Size counts the numbers across all ranges, and ToString prints them as
 * comma-separated runs such as "1-3,7".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Main
{
    class ZENDADORConfigMultiUnit
    {
        /// <summary>
        /// Lowest and highest numbers ever added; they are bounds only and span any gaps between
        /// ranges.
        /// </summary>
        private int start;
        private int end;
        /// <summary>
        /// Sorted by start and merged by Consolidate after every AddSN.
        /// </summary>
        private List<SerialNumberRange> snList = new List<SerialNumberRange>();

        public ZENDADORConfigMultiUnit()
        {
            start = 0;
            end = 0;
        }

        public ZENDADORConfigMultiUnit(int sn)
        {
            Clear();
            AddSN(sn);
        }

        public ZENDADORConfigMultiUnit(ZENDADORConfigMultiUnit aslcfmu)
        {
            Set(aslcfmu);
        }

        public void Clear()
        {
            start = 0;
            end = 0;
            snList.Clear();
        }

        public bool IsValid()
        {
            if (start == 0 || end == 0)
                return false;
            if (start > end)
                return false;
            return true;
        }

        public bool IsEqual(ZENDADORConfigMultiUnit acmu)
        {
            if (acmu == null)
                return false;
            // Only the overall bounds are compared, not the ranges, so {1, 3} and {1-3} compare
            // equal.
            if (start != acmu.start)
                return false;
            if (end != acmu.end)
                return false;
            return true;
        }

        public int GetStart()
        {
            return start;
        }

        public int GetEnd()
        {
            return end;
        }

        public void Set(ZENDADORConfigMultiUnit aslcfmu)
        {
            Clear();
            if (aslcfmu != null)
            {
                start = aslcfmu.start;
                end = aslcfmu.end;
                foreach (SerialNumberRange snr in aslcfmu.snList)
                {
                    // Each range is copied into a new object, so later changes to either instance
                    // leave the other alone.
                    snList.Add(new SerialNumberRange(snr));
                }
            }
        }

        // count the total number of serial numbers
        public int Size()
        {
            int total = 0;
            foreach (SerialNumberRange snr in snList)
            {
                // Ranges 1-3 and 7 give 3 + 1 = 4.
                total += snr.Size();
            }
            return total;
        }

        public void AddSN(int sn)
        {
            // Zero is ignored. A negative number still moves start and end, but SerialNumberRange
            // clamps it to an empty 0-0 range.
            if (sn == 0)
                return;

            if (start == 0)
            {
                start = sn;
                end = sn;
            }
            else
            {
                if (sn < start)
                    start = sn;
                if (sn > end)
                    end = sn;
            }

            // The first range that holds sn or ends one step from it takes it; otherwise a
            // one-number range is appended at the end, unsorted, for Consolidate to place.
            if (!AddInRange(sn))
            {
                snList.Add(new SerialNumberRange(sn));
            }

            // Needed because growing one range can make it touch the next: with 1-3 and 5-6,
            // adding 4 extends the first range to 1-4, and Consolidate joins the two into 1-6.
            Consolidate();
        }

        // returns true if sn is within one of the ranges
        public bool IsInRange(int sn)
        {
            foreach (SerialNumberRange snr in snList)
            {
                if (snr.IsInRange(sn))
                    return true;
            }
            return false;
        }

        // returns true is the number is already in a range or added to an
        // existing range.
        // If false, a new range has been started by the caller
        public bool AddInRange(int sn)
        {
            foreach (SerialNumberRange snr in snList)
            {
                if (snr.AddInRange(sn))
                    return true;
            }
            return false;
        }

        public void Consolidate()
        {
            bool swapped;
            int temp;

            // Bubble sort by start. It swaps the start and end values of neighbouring entries
            // rather than the objects, so each list position keeps its object with new contents.
            do
            {
                swapped = false;

                int count = snList.Count() - 1;
                for (int i = 0; i < count; i++)
                {
                    SerialNumberRange snri = snList[i];
                    SerialNumberRange snrj = snList[i + 1];

                    if (snrj.GetStart() < snri.GetStart())
                    {

                        temp = snri.GetStart();
                        snri.SetStart(snrj.GetStart());
                        snrj.SetStart(temp);

                        temp = snri.GetEnd();
                        snri.SetEnd(snrj.GetEnd());
                        snrj.SetEnd(temp);

                        swapped = true;
                    }
                }
            } while (swapped);

            // After sorting, joins any pair whose second range starts no later than one past the
            // first's end, e.g. 1-3 and 4-6 become 1-6. The scan restarts from the front after
            // each merge because the list has shrunk.
            do
            {
                swapped = false;

                int count = snList.Count() - 1;
                for (int i = 0; i < count; i++)
                {
                    SerialNumberRange snri = snList[i];
                    SerialNumberRange snrj = snList[i + 1];

                    if (snrj.GetStart() <= snri.GetEnd() + 1)
                    {
                        // merge them
                        snri.SetEnd(snrj.GetEnd());
                        snList.Remove(snrj);
                        swapped = true;
                        break;
                    }
                }
            } while (swapped);
        }

        public String ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (SerialNumberRange snr in snList)
            {
                String s = snr.ToString();
                // Ranges that print as empty are skipped, so no stray commas appear.
                if (s.Length > 0)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(',');
                    }
                    sb.Append(s);
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// A run of consecutive serial numbers from start to end inclusive; a start of 0 marks it as
    /// empty.
    /// </summary>
    class SerialNumberRange
    {
        private int start;
        private int end;

        public SerialNumberRange(int sn)
        {
            // A negative number is clamped to 0, which gives an empty range: Size returns 0,
            // ToString returns "", and AddInRange fills it with the next positive number.
            if (sn < 0)
                sn = 0;
            start = sn;
            end = sn;
        }

        public SerialNumberRange(SerialNumberRange snr)
        {
            start = snr.start;
            end = snr.end;
        }

        public void Clear()
        {
            start = 0;
            end = 0;
        }

        public bool IsValid()
        {
            if (start == 0 || end == 0)
                return false;
            return end >= start;
        }

        // returns true is given sn is in this range
        public bool IsInRange(int sn)
        {
            if (start > 0 && sn >= start && sn <= end)
                return true;
            return false;
        }

        // returns true if given sn is already in this range
        // or adds sn to this range and return true
        public bool AddInRange(int sn)
        {
            if (sn <= 0)
                return false;

            if (start == 0)
            {
                start = sn;
                end = sn;
                return true;
            }
 
            if (IsInRange(sn))
                return true;

            // Grows by exactly one at either end: 5-7 takes 4 to become 4-7, or 8 to become 5-8,
            // but refuses 9.
            if (sn == (start - 1))
            {
                start = sn;
                return true;
            }

            if (sn == (end + 1))
            {
                end = sn;
                return true;
            }

            return false;
        }

        public int GetStart()
        {
            return start;
        }

        public void SetStart(int sn)
        {
            start = sn;
        }

        public int GetEnd()
        {
            return end;
        }

        public void SetEnd(int sn)
        {
            end = sn;
        }

        public void Set(int start, int end)
        {
            this.start = start;
            // An end below start is raised to start, so Set(5, 2) gives the one-number range 5.
            if (end < start)
                end = start;
            this.end = end;
        }

        public int Size()
        {
            if (start <= 0 || end < start)
                return 0;
            return 1 + (end - start);
        }

        public String ToString()
        {
            if (!IsValid())
                return "";

            String s = start.ToString();
            // A single number prints without a dash, e.g. "7"; a run prints as "4-7".
            if (end > start)
                s = s + "-" + end.ToString();
            return s;
        }
    }
}
