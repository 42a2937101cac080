/*
 * Extends the base serial port so that connecting publishes a status message and a change notice,
 * and disconnecting flags product info for refresh.
 */
using System.IO.Ports;

namespace Main {
	internal class ComPort : ASLComPort {
		DataLogging dataLogging;


		public ComPort() : base() {
		}



		public new void Disconnect() {
			base.Disconnect();
			ASLProductInfo.SetConnectedRefresh(true);
		}



		public void SetDataLogging(DataLogging dataLogging) {
			this.dataLogging = dataLogging;
			base.SetDataLogging(dataLogging);
		}

		public new DataLogging GetDataLogging() {
			return dataLogging;

		}

		protected override int commode_connect(ComSettings comSettings) {
			int status = base.commode_connect(comSettings);


            // Status 0 clears the status message, and any other status shows the base port's error
            // string; the change notice is sent in both cases.
            if (status == 0)
            {
                StatusMessage.set(null);
            }
            else
            {
                StatusMessage.set(GetErrorString());
            }
			doNotifyComChange();


			return status;
		}











	}
}
