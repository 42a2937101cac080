/*
 * Keeps a set of serial numbers as a list of inclusive SerialNumberRange runs, plus the lowest and
 * highest number seen. AddSN widens those bounds and tries to grow an existing run by one. If no
 * run can grow, it starts a new run, then Consolidate sorts the runs and joins the ones that
 * touch. Size counts every covered number, and ToString joins the runs with commas.
 */
namespace Main;

using System;
using System.Collections.Generic;
using System.Linq;


internal class ASLConfigMultiUnit {
	public
		ASLConfigMultiUnit () {
		start = 0;
		end = 0;
	}

	public
		ASLConfigMultiUnit (int sn) {
		Clear ();
		AddSN (sn);
	}

	public
		ASLConfigMultiUnit (ASLConfigMultiUnit aslcfmu) {
		Set (aslcfmu);
	}

	public void Clear () {
		start = 0;
		end = 0;
		snList.Clear ();
	}

	public bool IsValid () {
		if ((start == 0) || (end == 0)) {
			return false;
		}

		if (start > end) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Compares only the overall start and end, so two sets with the same bounds but different runs
	/// count as equal.
	/// </summary>
	public bool IsEqual (ASLConfigMultiUnit acmu) {
		if (acmu == null) {
			return false;
		}

		if (start != acmu.start) {
			return false;
		}

		if (end != acmu.end) {
			return false;
		}

		return true;
	}

	public int GetStart () {
		return start;
	}

	public int GetEnd () {
		return end;
	}

	public void Set (ASLConfigMultiUnit aslcfmu) {
		Clear ();

		if (aslcfmu != null) {
			start = aslcfmu.start;
			end = aslcfmu.end;

			foreach (SerialNumberRange snr in aslcfmu.snList) {
				snList.Add (new SerialNumberRange (snr));
			}
		}
	}

	public int Size () {
		int ms = 0;

		foreach (SerialNumberRange snr in snList) {
			ms += snr.Size ();
		}

		return ms;
	}

	/// <summary>
	/// Zero is ignored. Example: with runs 1-3 and 5, adding 4 extends 1-3 to 1-4, and Consolidate
	/// then joins it with 5 into 1-5.
	/// </summary>
	public void AddSN (int sn) {
		if (sn != 0) {
			if (start == 0) {
				start = sn;
				end = sn;
			} else {
				if (sn < start) {
					start = sn;
				}

				if (sn > end) {
					end = sn;
				}
			}

			if (!AddInRange (sn)) {
				snList.Add (new SerialNumberRange (sn));
			}

			Consolidate ();
		}
	}

	public bool IsInRange (int sn) {
		foreach (SerialNumberRange snr in snList) {
			if (snr.IsInRange (sn)) {
				return true;
			}
		}

		return false;
	}

	public bool AddInRange (int sn) {
		foreach (SerialNumberRange snr in snList) {
			if (snr.AddInRange (sn)) {
				return true;
			}
		}

		return false;
	}

	public void Consolidate () {
		bool change;

		//sort by ascending start
		do {
			change = false;
			int vv, c = snList.Count () - 1;

			for (vv = 0; vv < c; vv++) {
				SerialNumberRange snr1 = snList[vv];
				SerialNumberRange snr2 = snList[vv + 1];

				// Sorts by swapping the start and end values between the two objects, not their
				// list positions; it repeats until a pass makes no swap.
				if (snr2.GetStart () < snr1.GetStart ()) {
					int x;

					x = snr1.GetStart ();
					snr1.SetStart (snr2.GetStart ());
					snr2.SetStart (x);

					x = snr1.GetEnd ();
					snr1.SetEnd (snr2.GetEnd ());
					snr2.SetEnd (x);

					change = true;
				}
			}
		} while (change);

		do {
			change = false;
			int vv, c = snList.Count () - 1;

			for (vv = 0; vv < c; vv++) {
				SerialNumberRange snr1 = snList[vv];
				SerialNumberRange snr2 = snList[vv + 1];

				// Runs that overlap or touch merge, for example 5-7 and 8-9 into 5-9. The earlier
				// run takes the later run's end and the later run is removed. The scan then
				// restarts because the list has changed.
				if (snr2.GetStart () <= (snr1.GetEnd () + 1)) {
					snr1.SetEnd (snr2.GetEnd ());
					snList.Remove (snr2);
					change = true;
					break;
				}
			}
		} while (change);
	}

	/// <summary>
	/// Declared with new, so it hides object.ToString; only calls made through this type reach it.
	/// </summary>
	public new string ToString () {
		System.Text.StringBuilder sb = new ();

		foreach (SerialNumberRange snr in snList) {
			string s = snr.ToString ();

			if (s.Length > 0) {
				if (sb.Length > 0) {
					sb.Append (',');
				}

				sb.Append (s);
			}
		}

		return sb.ToString ();
	}

	private int start;
	private int end;
	List<SerialNumberRange> snList = [];
}
