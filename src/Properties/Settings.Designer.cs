namespace 会议倒计时器_cj.Properties
{
    /// <summary>
    /// User settings kept between starts: window position, colours, the overtime alert and the
    /// last custom and tomato entries. Save() writes them to the user's own settings file.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double pos_left
        {
            get
            {
                return ((double)(this["pos_left"]));
            }
            set
            {
                this["pos_left"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double pos_top
        {
            get
            {
                return ((double)(this["pos_top"]));
            }
            set
            {
                this["pos_top"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255")]
        public byte font_color_A
        {
            get
            {
                return ((byte)(this["font_color_A"]));
            }
            set
            {
                this["font_color_A"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public byte font_color_R
        {
            get
            {
                return ((byte)(this["font_color_R"]));
            }
            set
            {
                this["font_color_R"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("128")]
        public byte font_color_G
        {
            get
            {
                return ((byte)(this["font_color_G"]));
            }
            set
            {
                this["font_color_G"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public byte font_color_B
        {
            get
            {
                return ((byte)(this["font_color_B"]));
            }
            set
            {
                this["font_color_B"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255")]
        public byte back_color_A
        {
            get
            {
                return ((byte)(this["back_color_A"]));
            }
            set
            {
                this["back_color_A"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255")]
        public byte back_color_R
        {
            get
            {
                return ((byte)(this["back_color_R"]));
            }
            set
            {
                this["back_color_R"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255")]
        public byte back_color_G
        {
            get
            {
                return ((byte)(this["back_color_G"]));
            }
            set
            {
                this["back_color_G"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255")]
        public byte back_color_B
        {
            get
            {
                return ((byte)(this["back_color_B"]));
            }
            set
            {
                this["back_color_B"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool timeout_alarm
        {
            get
            {
                return ((bool)(this["timeout_alarm"]));
            }
            set
            {
                this["timeout_alarm"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public string custom_min
        {
            get
            {
                return ((string)(this["custom_min"]));
            }
            set
            {
                this["custom_min"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string custom_sec
        {
            get
            {
                return ((string)(this["custom_sec"]));
            }
            set
            {
                this["custom_sec"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25/5")]
        public string tomato
        {
            get
            {
                return ((string)(this["tomato"]));
            }
            set
            {
                this["tomato"] = value;
            }
        }
    }
}
