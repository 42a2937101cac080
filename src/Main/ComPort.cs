using System;

namespace Main {

    /// <summary>
    /// Specialized comport with commmode for TermPro
    /// </summary>
    internal class ComPort : ASLComPort {
        private DataLogging dataLogging = null;

        public ComPort() : base() { }

        /// <summary>
        /// Disconnect from the ASLComPort
        /// </summary>
        public void Disconnect() {
            base.Disconnect();
            ASLProductInfo.SetConnectedRefresh(true);
        }

        /// <summary>
        /// Set the DataLogging for the ASLComPort
        /// </summary>
        public void SetDataLogging(DataLogging dataLogging) {
            // Kept here as well, because GetDataLogging reads this field rather than the base.
            this.dataLogging = dataLogging;
            base.SetDataLogging(dataLogging);
        }

        /// <summary>
        /// Get the current DataLogging for the ASLComPort
        /// </summary>
        public DataLogging GetDataLogging() {
            return dataLogging;
        }

        /// <summary>
        /// Try Connecting
        /// </summary>
        protected override Int32 commode_connect(ComSettings comSettings) {
            Int32 err = base.commode_connect(comSettings);
            // Zero means connected. The status line is cleared unless a firmware-update message is
            // showing, which is left in place.
            if (err == 0) {
                if (!StatusMessage.IsID(StatusMessage.StatusID.FIRMWARE_UPDATING)) {
                    StatusMessage.Set((string)null);
                }
            }
            else {
                StatusMessage.Set(GetErrorString(), StatusLine.StatusMsgType.ERROR);
            }

            // Listeners are told on success and on failure alike.
            doNotifyComChange();
            return err;
        }
    }
}
