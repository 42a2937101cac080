/*
 * Wraps a single integer status code, where ERR_OK is zero and each listed failure code is a
 * distinct negative number. The default constructor starts at ERR_OK, and Set takes the code from
 * another Err.
 */
namespace Main {
    class Err {
        public Err() {
            errorCode = ERR_OK;
        }

        public Err(int errorCode) {
            SetErrorCode(errorCode);
        }

        public int GetErrorCode() {
            return errorCode;
        }

        public void SetErrorCode(int code) {
            errorCode = code;
        }

        /// <summary>
        /// Only the integer is taken, so the two objects stay independent afterwards.
        /// </summary>
        public void Set(Err err) {
            errorCode = err.GetErrorCode();
        }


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
    }
}
