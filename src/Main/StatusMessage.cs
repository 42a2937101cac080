namespace Main
{
    internal class StatusMessage
    {
        public enum StatusID
        {   // Types of status messages
            NONE = 0,
            FIRMWARE_UPDATING,
            FIRMWARE_CHECK_ERROR,
            FIRMWARE_UPGRADE_ERROR
        };

        /// <summary>
        /// Entry order must follow the StatusID values, because GetText indexes this table by the
        /// enum's integer value.
        /// </summary>
        private static readonly string[] statusTable = new string[]
        {   // This table need to match up with StatusMessage.StatusID
            "Status:",
            "Updating firmware",
            "Upgrade check error",
            "Firmware upgrade error"
        };

        /// <summary>
        /// Stays null until the first Set call. Set never stores null.
        /// </summary>
        private static string statusText = null;

        public static string Get()
        {   // return current status display message
            return (statusText);
        }

        public static string GetText(StatusID id)
        {   // return text for specified status type
            int index = (int)id;
            // An id past the end of the table falls back to entry 0, "Status:".
            if (index >= statusTable.Length)
                index = 0;
            return (statusTable[index]);
        }

        public static void Set(string text)
        {   // Set the new status message
            // Null maps to StatusID.NONE, whose table text is not null, so this ends after one
            // more Set call instead of recursing again.
            if (text == null)
                Set(StatusID.NONE);
            else
            {
                statusText = text;
                AntiTerm.SetStatusLine(text, StatusLine.StatusMsgType.NORMAL);
            }
        }

        public static void Set(string text, StatusLine.StatusMsgType sType)
        {   // Specify message and StatusLine color type
            if (text == null)
                Set(StatusID.NONE);
            else
            {
                statusText = text;
                AntiTerm.SetStatusLine(text, sType);
            }
        }

        public static void Set(StatusID id)
        {   // Use a specific status message

            // preset status line type (from this table)
            StatusLine.StatusMsgType type = StatusLine.StatusMsgType.NORMAL;

            // NONE and any id not listed keep the NORMAL colour type.
            switch (id)
            {
            case StatusID.FIRMWARE_UPDATING:
                type = StatusLine.StatusMsgType.UPGRADING;
                break;

            case StatusID.FIRMWARE_CHECK_ERROR:
            case StatusID.FIRMWARE_UPGRADE_ERROR:
                type = StatusLine.StatusMsgType.ERROR;
                break;

            case StatusID.NONE:
            default:
                break;
            }

            Set(GetText(id), type);
        }

        public static bool IsID(StatusID id)
        {   // Tell us if the text matches this StatusID type

            string text = GetText(id);

            if (text.Equals(statusText))
                return (true);

            return (false);
        }
    }
}
