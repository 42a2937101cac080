/*
 * Tracks one transfer's progress: bytes transferred against a total, a retry count, an error code
 * held in an Err object, and a state that indexes stateNames. Elapsed time runs live only in
 * STATE_UPLOADING and is frozen when the state is set from there.
 */
using System;
using System.Text;

namespace Main
{
	class TransferInfo
	{
		private static string[] stateNames = {"Idle", "Connecting", "Transfer in progress",
			"Transfer complete", "Operation aborted", "No Connection", "Transfer error" };
		/// <summary>
		/// Each value doubles as an index into stateNames, so it must keep the position of its
		/// name.
		/// </summary>
		public const int STATE_IDLE = 0;
		public const int STATE_CONNECTING = 1;
		public const int STATE_UPLOADING = 2;
		public const int STATE_COMPLETE = 3;
		public const int STATE_ABORTED = 4;
		public const int STATE_NOCONNECT = 5;
		public const int STATE_ERROR = 6;

		long transferred;
		long total;
		int retries;
		Err err;
		long startTime;
		long elapsed;
		int transferState;

		public TransferInfo()
		{
			transferState = STATE_IDLE;
			transferred = 0;
			total = 0;
			retries = 0;
			startTime = 0;
			err = new Err();
		}

		public long getTransferred()
		{
			return transferred;
		}

		public void setTransferred(long newTransferred)
		{
			transferred = newTransferred;
		}
		public void addTransferred(long newTransferred)
		{
			transferred += newTransferred;
		}

		public long getTotal()
		{
			return total;
		}

		public void setTotal(long newTotal)
		{
			total = newTotal;
		}

		public int getRetries()
		{
			return retries;
		}

		public void setRetries(int newRetries)
		{
			retries = newRetries;
		}

		public void addRetries(int newRetries)
		{
			retries += newRetries;
		}

		public Boolean isInProgress()
		{
			return transferState == STATE_UPLOADING;
		}

		public int getTransferState()
		{
			return transferState;
		}

		public string getTransferStateAsString()
		{
			return stateNames[transferState];
		}

		public void setTransferState(int newState)
		{
			// Setting any state while uploading stores the elapsed time, so getElapsedTime keeps
			// returning it afterwards.
			if (transferState == STATE_UPLOADING)
			{
				elapsed = ZENDADORUtils.CurrentTimeMillis() - startTime;
			}
			transferState = newState;
		}

		/// <summary>
		/// Elapsed time in the uploading state is measured from this moment, and the stored value
		/// is reset to 0.
		/// </summary>
		public void setStartTime()
		{
			startTime = ZENDADORUtils.CurrentTimeMillis();
			elapsed = 0;
		}

		public long getElapsedTime()
		{
			// Measured from startTime in the uploading state; other states return
			// the value saved by setTransferState or setStartTime.
			if (transferState == STATE_UPLOADING)
			{
				elapsed = ZENDADORUtils.CurrentTimeMillis() - startTime;
			}
			return elapsed;
		}

		public string getElapsedTimeAsString()
		{
			StringBuilder sb = new StringBuilder();
			long time;
			int hh, ss;
			int mm, s;
			time = getElapsedTime();
			// Example: 3,725,000 ms gives hh 1, ss 125, mm 2, s 5, shown as "01:02:05"; hours
			// above 99 print with more digits.
			hh = (int)(time / (3600 * 1000));
			ss = (int)((time - hh * 3600L * 1000) / 1000);
			mm = ss / 60;
			s = ss - mm * 60;
			if (hh < 10)
			{
				sb.Append('0');
			}
			sb.Append(hh.ToString());
			sb.Append(":");
			if (mm < 10)
			{
				sb.Append('0');
			}
			sb.Append(mm.ToString());
			sb.Append(":");
			if (s < 10)
			{
				sb.Append('0');
			}
			sb.Append(s.ToString());
			return sb.ToString();
		}

		public int getErrorCode()
		{
			return err.GetErrorCode();
		}
		public Err getError()
		{
			return err;
		}

		public void setErrorCode(int errorCode)
		{
			err.SetErrorCode(errorCode);
		}
	}
}
