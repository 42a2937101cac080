using System;
using System.Collections.Generic;

namespace Main {
    /// <summary>
    /// Class for SupportedProducts
    /// </summary>
    internal class SupportedProducts {

        /// <summary>
        /// Used while no list has been accepted through Set. Get returns this array itself rather
        /// than a copy.
        /// </summary>
        private static int[] defaultSupportedIDs = new int[] {
               16,
               18,
               23,
               27,
               24,
               26
        };

        private static int DEFAULT_PRODUCTID = 23;

        private static int[] supportedTable = null;
        private static String[] supportedNameTable = null;

        private static List<IF_NotifySupportedProducts> notifyList = new List<IF_NotifySupportedProducts>();

        /// <summary>
        /// Set the SupportedIDs.
        /// </summary>
        /// <param name="str">the string containing comma separated list of decimal numbers</param>
        public static void Set(String str) {
            if (str == null) {
                return; // exit safely
            }

            // Quotes are stripped first, so "\"16,18,23\"" parses the same as 16,18,23.
            str = str.Replace("\"", String.Empty);  // remove double quote character

            if (str.Length == 0) {
                return; // exit safely
            }

            String[] strArray = str.Split(',');
            int arrayLength = strArray.Length;

            if (arrayLength == 0) {
                if (supportedTable != null) {
                    supportedTable = defaultSupportedIDs;
                    notifyChange();
                }
                return;
            }

            int[] newTable = new int[arrayLength];
            for (int i = 0; i < newTable.Length; i++) {
                int value = 0;
                try {
                    // int.Parse accepts surrounding spaces, so "16, 18" works. An entry that fails
                    // to parse leaves value at 0.
                    value = int.Parse(strArray[i]);
                }
                catch (Exception) {
                }
                // A zero or unparsable entry drops the whole string and keeps the previous table.
                // For example, "16,,18" changes nothing.
                if (value == 0) {
                    return; // Exit if other error or empty
                }
                newTable[i] = value;
            }

            //Check for no change
            if (supportedTable == null || arrayLength != supportedTable.Length) {
                // There is no table yet, or the length differs, so the new list is accepted and
                // handlers are notified.
                supportedTable = newTable;
                notifyChange();
                return;
            }
            // With the same length, handlers are notified only if an element differs, so resending
            // an identical list fires nothing.
            for (int i = 0; i < newTable.Length; i++) {
                if (supportedTable[i] != newTable[i]) {
                    supportedTable = newTable;
                    notifyChange();
                    return;
                }
            }
        }

        /// <summary>
        /// Get all the supported product IDs.
        /// </summary>
        public static int[] Get() {
            // The stored array itself is returned, not a copy.
            if (supportedTable == null) {
                return defaultSupportedIDs;
            } else {
                return supportedTable;
            }
        }

        /// <summary>
        /// Get the supported product ID value for index into table.
        /// </summary>
        public static int Get(int index) {
            // Indexes the same list GetNames shows: the default IDs until a list is set.
            int[] table = Get();
            if (index >= 0 && index < table.Length) {
                return table[index];
            } else {
                return DEFAULT_PRODUCTID;
            }
        }

        /// <summary>
        /// Get the supported product ID strings.
        /// </summary>
        public static String[] GetNames(String header) {
            // A null header adds no leading entry. Otherwise the header takes slot 0 and the names
            // start at 1.
            int offset = (header == null) ? 0 : 1;

            // Names are built once and cached until notifyChange clears them. A header passed on
            // later calls is ignored while the cache holds.
            if (supportedNameTable == null) {
                int[] list = Get();

                int len = list.Length;
                if (len == 0) {
                    list = defaultSupportedIDs;
                    len = list.Length;
                }
                supportedNameTable = new String[len + offset];

                if (offset != 0) {
                    supportedNameTable[0] = header;
                }

                for (int i = 0; i < list.Length; i++) {
                    supportedNameTable[i + offset] = ASLConfig.ProductIDToString(list[i]);
                }
            }
            return supportedNameTable;
        }

        /// <summary>
        /// Add a new IF_NotifySupportedProducts handler for new product IDs reported.
        /// </summary>
        public static void AddNewSupportedProductsHandler(IF_NotifySupportedProducts newSupported) {
            lock (notifyList) {
                notifyList.Add(newSupported);
            }
        }

        private static void notifyChange() {
            // The cache is cleared before handlers run, so a handler calling GetNames gets names
            // for the new table.
            supportedNameTable = null;

            foreach (IF_NotifySupportedProducts item in notifyList) {
                item.NewSupportedProducts();
            }
        }
    }
}
