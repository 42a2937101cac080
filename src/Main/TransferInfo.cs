using System;
using System.Text;

namespace Main
{
	/// <summary>
	/// <p>Title:       TransferInfo</p>
	/// <p>Description: To record file transfer information and the status of the transfer.</p>     
	/// </summary>
	internal class TransferInfo
	{
		public const int STATE_IDLE = 0;
		public const int STATE_CONNECTING = 1;
		public const int STATE_DOWNLOADING = 2;
		public const int STATE_COMPLETE = 3;
		public const int STATE_ABORTED = 4;
		public const int STATE_NOCONNECT = 5;
		public const int STATE_ERROR = 6;

		private static System.String[] stateNames = 
		{
			"Idle",
			"Connecting",
			"Transfer in progress",
			"Transfer complete",
			"Operation aborted",
			"No Connection",
			"Transfer error"
		};

		private long transferred;
		private long total;
		private int retries;
		private Err err;
		private long startTimemS;
		private long elapsed;
		private int transferState;

		/// <summary>
		/// TransferInfo constructor
		/// </summary>
		public TransferInfo()
		{
			transferred = 0;
			total = 0;
			retries = 0;
			transferState = TransferInfo.STATE_IDLE;
			startTimemS = 0;
			err = new Err();
		}

		/// <summary>
		/// Returns the number of bytes transfered
		/// </summary>
		public long getTransferred()
		{
			return transferred;
		}

		/// <summary>
		/// Set the number of bytes transfered
		/// </summary>
		public void setTransferred(long newTransferred)
		{
			transferred = newTransferred;
		}

		/// <summary>
		/// Add to the total number of bytes transfered
		/// </summary>
		public void addTransferred(long newTransferred)
		{
			transferred += newTransferred;
		}

		/// <summary>
		/// Returns the total number of bytes to be transfered
		/// </summary>
		public long getTotal()
		{
			return total;
		}

		/// <summary>
		/// Set the total number of bytes to be transfered
		/// </summary>
		public void setTotal(long newTotal)
		{
			total = newTotal;
		}

		/// <summary>
		/// Get the number of packet retries
		/// </summary>
		public int getRetries()
		{
			return retries;
		}

		/// <summary>
		/// Set the number of packet retries
		/// </summary>
		public void setRetries(int newRetries)
		{
			retries = newRetries;
		}

		/// <summary>
		/// Add to the number of packet retries
		/// </summary>
		public void addRetries(int newRetries)
		{
			retries += newRetries;
		}

		/// <summary>
		/// Returns true if file transfer is in progress
		/// </summary>
		public bool isInProgress()
		{
			return transferState == TransferInfo.STATE_DOWNLOADING;
		}

		/// <summary>
		/// Returns the state of the file transfer
		/// </summary>
		public int getTransferState()
		{
			return transferState;
		}

		/// <summary>
		/// Returns the state of the file transfer as a string
		/// </summary>
		public System.String getTransferStateAsString()
		{
			return stateNames[transferState];
		}

		/// <summary>
		/// Set the transfer state
		/// </summary>
		public void setTransferState(int newState)
		{
			if (transferState == TransferInfo.STATE_DOWNLOADING)
			{
				elapsed = ASLUtils.CurrentTimeMillis() - startTimemS;
			}

			transferState = newState;
		}

		/// <summary>
		/// Start the transfer timer
		/// </summary>
		public void setStartTime()
		{
			startTimemS = ASLUtils.CurrentTimeMillis();
			elapsed = 0;
		}

		/// <summary>
		///elapsed time in milliseconds 
		/// </summary>
		public long getElapsedTime()
		{
			if (transferState == TransferInfo.STATE_DOWNLOADING)
			{
				elapsed = ASLUtils.CurrentTimeMillis() - startTimemS;
			}
			return elapsed;
		}

		/// <summary>
		/// Returns the elapsed time as hh:mm:ss
		/// </summary>
		public System.String getElapsedTimeAsString()
		{
			long eT = getElapsedTime();

			int hr = (int) (eT / (3600 * 1000));
			int secs = (int) ((eT - (hr * (3600 * 1000L))) / 1000);
			int minms = secs / 60;
			int sec = secs - (minms * 60);

			StringBuilder sb = new StringBuilder();

			if (hr < 10)
			{
				sb.Append('0');
			}
			sb.Append(hr.ToString());
			sb.Append(':');
			if (minms < 10)
			{
				sb.Append('0');
			}
			sb.Append(minms.ToString());
			sb.Append(':');
			if (sec < 10)
			{
				sb.Append('0');
			}
			sb.Append(sec.ToString());

			return (sb.ToString());
		}

		/// <summary>
		/// Returns the last comms error code. 0 for success.
		/// </summary>
		public int getErrorCode()
		{
			return err.GetErrorCode();
		}

		/// <summary>
		/// get a reference to the error class
		/// </summary>
		public Err getError()
		{
			return err;
		}

		/// <summary>
		/// Set the last comms error code. 0 for success.
		/// </summary>
		public void setErrorCode(int errorCode)
		{
			err.SetErrorCode(errorCode);
		}
	}
}
