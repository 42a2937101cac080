namespace Main.Properties {

    /// <summary>
    /// The user-scoped settings that Preferences reads and writes; kept in user.config.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        public string COM_ComPort {
            get {
                return ((string)(this["COM_ComPort"]));
            }
            set {
                this["COM_ComPort"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("115200")]
        public int COM_Baud {
            get {
                return ((int)(this["COM_Baud"]));
            }
            set {
                this["COM_Baud"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string COM_Parity {
            get {
                return ((string)(this["COM_Parity"]));
            }
            set {
                this["COM_Parity"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int COM_DataBits {
            get {
                return ((int)(this["COM_DataBits"]));
            }
            set {
                this["COM_DataBits"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string COM_StopBits {
            get {
                return ((string)(this["COM_StopBits"]));
            }
            set {
                this["COM_StopBits"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int TERM_TabSize {
            get {
                return ((int)(this["TERM_TabSize"]));
            }
            set {
                this["TERM_TabSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Enter=CR+LF")]
        public string TERM_EnterMode {
            get {
                return ((string)(this["TERM_EnterMode"]));
            }
            set {
                this["TERM_EnterMode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public double TERM_FontSize {
            get {
                return ((double)(this["TERM_FontSize"]));
            }
            set {
                this["TERM_FontSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CR=CR")]
        public string TERM_DisplayCR {
            get {
                return ((string)(this["TERM_DisplayCR"]));
            }
            set {
                this["TERM_DisplayCR"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FILENAME_SendFile {
            get {
                return ((string)(this["FILENAME_SendFile"]));
            }
            set {
                this["FILENAME_SendFile"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FILENAME_Prefs {
            get {
                return ((string)(this["FILENAME_Prefs"]));
            }
            set {
                this["FILENAME_Prefs"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("GPS NMEA")]
        public string VISNAV_RxType {
            get {
                return ((string)(this["VISNAV_RxType"]));
            }
            set {
                this["VISNAV_RxType"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MACRO_F1 {
            get {
                return ((string)(this["MACRO_F1"]));
            }
            set {
                this["MACRO_F1"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MACRO_F2 {
            get {
                return ((string)(this["MACRO_F2"]));
            }
            set {
                this["MACRO_F2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MACRO_F3 {
            get {
                return ((string)(this["MACRO_F3"]));
            }
            set {
                this["MACRO_F3"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MACRO_F4 {
            get {
                return ((string)(this["MACRO_F4"]));
            }
            set {
                this["MACRO_F4"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MACRO_F5 {
            get {
                return ((string)(this["MACRO_F5"]));
            }
            set {
                this["MACRO_F5"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MACRO_F6 {
            get {
                return ((string)(this["MACRO_F6"]));
            }
            set {
                this["MACRO_F6"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MACRO_F7 {
            get {
                return ((string)(this["MACRO_F7"]));
            }
            set {
                this["MACRO_F7"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MACRO_F8 {
            get {
                return ((string)(this["MACRO_F8"]));
            }
            set {
                this["MACRO_F8"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MACRO_F9 {
            get {
                return ((string)(this["MACRO_F9"]));
            }
            set {
                this["MACRO_F9"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MACRO_F10 {
            get {
                return ((string)(this["MACRO_F10"]));
            }
            set {
                this["MACRO_F10"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MACRO_F11 {
            get {
                return ((string)(this["MACRO_F11"]));
            }
            set {
                this["MACRO_F11"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MACRO_F12 {
            get {
                return ((string)(this["MACRO_F12"]));
            }
            set {
                this["MACRO_F12"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LOGGING_Name {
            get {
                return ((string)(this["LOGGING_Name"]));
            }
            set {
                this["LOGGING_Name"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DOWNLOADS_XModem_Strip {
            get {
                return ((bool)(this["DOWNLOADS_XModem_Strip"]));
            }
            set {
                this["DOWNLOADS_XModem_Strip"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DOWNLOADS_XModem_Erase {
            get {
                return ((bool)(this["DOWNLOADS_XModem_Erase"]));
            }
            set {
                this["DOWNLOADS_XModem_Erase"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DOWNLOADS_XModem_FileName {
            get {
                return ((string)(this["DOWNLOADS_XModem_FileName"]));
            }
            set {
                this["DOWNLOADS_XModem_FileName"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DOWNLOADS_ASLMTx2_MaxSpeed {
            get {
                return ((bool)(this["DOWNLOADS_ASLMTx2_MaxSpeed"]));
            }
            set {
                this["DOWNLOADS_ASLMTx2_MaxSpeed"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DOWNLOADS_ASLMTx2_Erase {
            get {
                return ((bool)(this["DOWNLOADS_ASLMTx2_Erase"]));
            }
            set {
                this["DOWNLOADS_ASLMTx2_Erase"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DOWNLOADS_ASLMTx2_FileName {
            get {
                return ((string)(this["DOWNLOADS_ASLMTx2_FileName"]));
            }
            set {
                this["DOWNLOADS_ASLMTx2_FileName"] = value;
            }
        }
    }
}
