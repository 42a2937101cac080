/*
 * Holds one inclusive run of serial numbers, start to end, where 0 marks an empty run;
 * ASLConfigMultiUnit grows and merges these runs.
 */
namespace Main;



internal class SerialNumberRange {
	public
		SerialNumberRange (int sn) {
		// A negative number becomes 0, giving an empty run.
		if (sn < 0) {
			sn = 0;
		}

		start = sn;
		end = sn;
	}

	public
		SerialNumberRange (SerialNumberRange snr) {
		start = snr.start;
		end = snr.end;
	}

	public void Clear () {
		start = 0;
		end = 0;
	}

	public bool IsValid () {
		if ((start == 0) || (end == 0)) {
			return false;
		}

		if (end < start) {
			return false;
		}

		return true;
	}

	public bool IsInRange (int sn) {
		if (start > 0) {
			if (sn >= start) {
				if (sn <= end) {
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Rejects values of 0 or less, fills an empty run, and accepts a number already inside. It
	/// grows the run by one at either edge. Example: 10-12 takes 9 to become 9-12, but 14 returns
	/// false.
	/// </summary>
	public bool AddInRange (int sn) {
		if (sn <= 0) {
			return false;
		}

		if (start == 0) {
			start = sn;
			end = sn;
			return true;
		}

		if (IsInRange (sn)) {
			return true;
		}

		if (sn == (start - 1)) {
			start = sn;
			return true;
		}

		if (sn == (end + 1)) {
			end = sn;
			return true;
		}

		return false;
	}

	public int GetStart () {
		return start;
	}

	public void SetStart (int sn) {
		start = sn;
	}

	public int GetEnd () {
		return end;
	}

	public void SetEnd (int sn) {
		end = sn;
	}

	public void Set (int start, int end) {
		this.start = start;

		if (end < start) {
			end = start;
		}

		this.end = end;
	}

	/// <summary>
	/// Example: 5-9 gives 5; an empty or reversed run gives 0.
	/// </summary>
	public int Size () {
		if ((start <= 0) || (end < start)) {
			return 0;
		}

		return 1 + (end - start);
	}

	/// <summary>
	/// Returns "" for an invalid run, "5" for a single number and "5-9" for a longer run.
	/// </summary>
	public new string ToString () {
		if (!IsValid ()) {
			return "";
		}

		string ss = start.ToString ();

		if (end > start) {
			ss = ss + '-' + end.ToString ();
		}

		return ss;
	}

	private int start;
	private int end;
}
