using System.Windows.Forms;

namespace Main
{
	/*
	 * Class Err
	 * 
	 * Allows inter-procedure communication of basic error codes.
	 */

	class Err
	{
        
        /// <summary>
        /// Zero means success, and each failure has its own negative code.
        /// </summary>
        public const int ERR_OK = 0;
        public const int ERR_BUSY = -1;
        public const int ERR_EOF = -2;
        public const int ERR_TIMEOUT = -3;
        public const int ERR_ABORT = -4;
        public const int ERR_CHECKSUM = -5;
        public const int ERR_CORRUPTED = -6;
        public const int ERR_BADBLOCK = -7;
        public const int ERR_BLOCKNUMBER = -8;
        public const int ERR_SERIALIO = -9;
        public const int ERR_RETRIES = -10;
        public const int ERR_FILEWRITE = -11;
        public const int ERR_NOCONNECT = -12;

        private int errorCode;

		public Err ()
		{
			errorCode = 0;
		}

		/// <summary>
		/// Any int is accepted; there is no range check.
		/// </summary>
		public Err(int errorCode)
		{
			SetErrorCode(errorCode);
		}

		public int GetErrorCode()
		{
			return errorCode;
		}

		public void SetErrorCode(int code)
		{
			errorCode = code;
		}

		/**
		 * Initializes this object with all the values from the specified
		 * object.
		 * 
		 * @param err The object from which to initialize this object.
		 */
		public void Set(Err err)
		{
			errorCode = err.GetErrorCode();
		}
	}
}
