/*
 * Maps a media card status between an enum, a long text and a short display text, and parses
 * status text back into the enum. Both string tables are indexed by the enum's ordinal, so their
 * order has to match State.
 */
namespace Main
{
	class ASLMediaState
	{
        public enum State { OK, NOT_PRESENT, TYPE_NOT_SUPPORTED, FORMAT_NOT_SUPPORTED, CARD_FAIL };

        private static string[] stateTable = new string[] {"Media card OK", "Media card not present", "Media card type not supported", "Media card format not supported", "Media card failure" };
        private static string[] stateTableShort = new string[] {"OK", "No Media", "Bad Card Type", "Bad Card Format", "Card Failure" };

        /// <summary>
        /// Every state except OK counts as a warning.
        /// </summary>
        public static bool IsWarning(State state)
		{
			return state == State.NOT_PRESENT || state == State.TYPE_NOT_SUPPORTED || state == State.FORMAT_NOT_SUPPORTED || state == State.CARD_FAIL;
		}


		public static string GetText(State state)
		{
            return stateTable[(int)state];
        }
		
		public static string GetShortText(State state)
        {
            return stateTableShort[(int)state];
        }

		/// <summary>
		/// Tries an exact match against the short texts first, then case-sensitive phrase searches.
		/// On success it writes mediaState and returns true; otherwise it leaves mediaState
		/// untouched and returns false. str must not be null.
		/// </summary>
		public static bool SetFromText(string str, ref State mediaState)
		{
            for (int i = 0; i < stateTableShort.Length; i++)
            {
                if (stateTableShort[i].Equals(str))
                {
                    mediaState = (State)i;
                    return true;
                }
            }

            if (str.IndexOf("media not present") != -1)
			{
				mediaState = State.NOT_PRESENT;
				return true;
			}
			if (str.IndexOf("card type not supported") != -1)
			{
				mediaState = State.TYPE_NOT_SUPPORTED;
				return true;
			}
			if (str.IndexOf("card format not supported") != -1)
			{
				mediaState = State.FORMAT_NOT_SUPPORTED;
				return true;
			}
			if (str.IndexOf("card failure") != -1)
			{
				mediaState = State.CARD_FAIL;
				return true;
			}
			return false;
		}
    }
}
