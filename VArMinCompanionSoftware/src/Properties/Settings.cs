//------------------------------------------------------------------------------
// The program's user settings (Properties.Settings), read and written through
// Properties.Settings.Default and kept by Save() in the user's user.config.
//------------------------------------------------------------------------------

namespace VAr_Min_Companion_Software.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// One instance is built when the class is first used and wrapped by Synchronized, so reads
        /// and writes from different threads are serialized; every caller shares this object, so a
        /// value set anywhere is seen everywhere and one Save on it persists every setting.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Code reaches the settings only through this property rather than by constructing
        /// Settings, which keeps every read, write and save on the single shared instance.
        /// </summary>
        public static Settings Default
        {
            // The field is assigned once and never replaced, so every call returns the same
            // object.
            get { return defaultInstance; }
        }

        /// <summary>
        /// UserScoped makes the value per user and writable at run time; the attribute text is
        /// converted to the property type, so "False" yields false until the user's saved value
        /// takes its place.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Centigrade
        {
            // The indexer looks the value up by this quoted name, which must equal the property's
            // name, and the object it returns is unboxed to bool, so the key text and the cast
            // must change together with the property.
            get { return ((bool)(this["Centigrade"])); }
            // Assignment changes only the value held in memory; it reaches user.config when Save
            // is called on the shared instance.
            set { this["Centigrade"] = value; }
        }

        /// <summary>
        /// Unlike the other flags here, this one defaults to true, so a profile with nothing saved
        /// starts with it set.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseTCP
        {
            // Read the same way as Centigrade: with no saved value the attribute default is
            // returned.
            get { return ((bool)(this["UseTCP"])); }
            set { this["UseTCP"] = value; }
        }

        /// <summary>
        /// autoInc and autoInc2 are stored under separate keys, so each keeps its own value; both
        /// default to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool autoInc
        {
            get { return ((bool)(this["autoInc"])); }
            set { this["autoInc"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool autoInc2
        {
            get { return ((bool)(this["autoInc2"])); }
            set { this["autoInc2"] = value; }
        }

        /// <summary>
        /// The default text "115200" is parsed into the int 115200 on first read when nothing has
        /// been saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("115200")]
        public int LaptopBaud
        {
            get { return ((int)(this["LaptopBaud"])); }
            // No range check is made: any int, zero or negative included, is stored as given and
            // returned unchanged by the getter.
            set { this["LaptopBaud"] = value; }
        }

        /// <summary>
        /// Like every int setting here, the getter's cast relies on the stored object being an int,
        /// which holds because values come in only through the int-typed setter or the converted
        /// default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4000")]
        public int IP_Port
        {
            get { return ((int)(this["IP_Port"])); }
            set { this["IP_Port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int IP_Timeout
        {
            get { return ((int)(this["IP_Timeout"])); }
            set { this["IP_Timeout"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int CT_To
        {
            get { return ((int)(this["CT_To"])); }
            set { this["CT_To"] = value; }
        }

        /// <summary>
        /// Defaults to 0 and, being user-scoped, each Windows user keeps a separate value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int passcode
        {
            get { return ((int)(this["passcode"])); }
            set { this["passcode"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int frmFTDI_device_selected
        {
            get { return ((int)(this["frmFTDI_device_selected"])); }
            set { this["frmFTDI_device_selected"] = value; }
        }

        /// <summary>
        /// The sim_ settings from here on are user-scoped ints that each keep their own key and
        /// default, from "0" up to "7200" for sim_op_voltage_primary; each getter unboxes by its
        /// own name.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int sim_cboPrimary
        {
            get { return ((int)(this["sim_cboPrimary"])); }
            set { this["sim_cboPrimary"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int sim_cboMaxCur
        {
            get { return ((int)(this["sim_cboMaxCur"])); }
            set { this["sim_cboMaxCur"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int sim_cboBank
        {
            get { return ((int)(this["sim_cboBank"])); }
            set { this["sim_cboBank"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int sim_operations
        {
            get { return ((int)(this["sim_operations"])); }
            set { this["sim_operations"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int sim_op_delay_close
        {
            get { return ((int)(this["sim_op_delay_close"])); }
            set { this["sim_op_delay_close"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7200")]
        public int sim_op_voltage_primary
        {
            get { return ((int)(this["sim_op_voltage_primary"])); }
            set { this["sim_op_voltage_primary"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int sim_op_switch_op_time
        {
            get { return ((int)(this["sim_op_switch_op_time"])); }
            set { this["sim_op_switch_op_time"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int sim_op_current_gain
        {
            get { return ((int)(this["sim_op_current_gain"])); }
            set { this["sim_op_current_gain"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int sim_op_timer_flags
        {
            get { return ((int)(this["sim_op_timer_flags"])); }
            set { this["sim_op_timer_flags"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int sim_op_dv_close_mult
        {
            get { return ((int)(this["sim_op_dv_close_mult"])); }
            set { this["sim_op_dv_close_mult"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int sim_lpsPos
        {
            get { return ((int)(this["sim_lpsPos"])); }
            set { this["sim_lpsPos"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600")]
        public int sim_capVal
        {
            get { return ((int)(this["sim_capVal"])); }
            set { this["sim_capVal"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int sim_neutSensor
        {
            get { return ((int)(this["sim_neutSensor"])); }
            set { this["sim_neutSensor"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int sim_wizControl
        {
            get { return ((int)(this["sim_wizControl"])); }
            set { this["sim_wizControl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int sim_wizWith
        {
            get { return ((int)(this["sim_wizWith"])); }
            set { this["sim_wizWith"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int sim_relaying
        {
            get { return ((int)(this["sim_relaying"])); }
            set { this["sim_relaying"] = value; }
        }

        /// <summary>
        /// The only double setting: the default text "2" is parsed as the double 2.0, and the
        /// getter's cast must stay double to match the declared type.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public double sim_txt_dV
        {
            get { return ((double)(this["sim_txt_dV"])); }
            set { this["sim_txt_dV"] = value; }
        }

        /// <summary>
        /// Decimal rather than int, so the default "2000" becomes the decimal 2000 and the getter
        /// must cast to decimal.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public decimal vsnSerial
        {
            get { return ((decimal)(this["vsnSerial"])); }
            set { this["vsnSerial"] = value; }
        }

        /// <summary>
        /// Kept under its own key, so it changes independently of vsnSerial although both start at
        /// 2000.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public decimal dsnSerial
        {
            get { return ((decimal)(this["dsnSerial"])); }
            set { this["dsnSerial"] = value; }
        }

        /// <summary>
        /// The default is the loopback address kept as text; nothing here checks that a stored
        /// value parses as an IP address.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string IP_Addr
        {
            get { return ((string)(this["IP_Addr"])); }
            set { this["IP_Addr"] = value; }
        }

        /// <summary>
        /// Like the path and name settings below, this string holds whatever text was last set; no
        /// check is made that it names an existing folder or file.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string dirExportImport
        {
            get { return ((string)(this["dirExportImport"])); }
            set { this["dirExportImport"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string fileExportImport
        {
            get { return ((string)(this["fileExportImport"])); }
            set { this["fileExportImport"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string fileDNPTemplate
        {
            get { return ((string)(this["fileDNPTemplate"])); }
            set { this["fileDNPTemplate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string xlFolder
        {
            get { return ((string)(this["xlFolder"])); }
            set { this["xlFolder"] = value; }
        }

        /// <summary>
        /// calVoltage and calCurrent are held as strings, so the getter returns the stored text
        /// unparsed.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string calVoltage
        {
            get { return ((string)(this["calVoltage"])); }
            set { this["calVoltage"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string calCurrent
        {
            get { return ((string)(this["calCurrent"])); }
            set { this["calCurrent"] = value; }
        }
    }
}
