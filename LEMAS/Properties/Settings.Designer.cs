namespace LEMAS.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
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

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

        [global::System.Configuration.DefaultSettingValueAttribute("1")]

        public string PortNumber

        {

            get

            {

                return ((string)(this["PortNumber"]));

            }

            set

            {

                this["PortNumber"] = value;

            }

        }



        [global::System.Configuration.UserScopedSettingAttribute()]

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

        [global::System.Configuration.DefaultSettingValueAttribute("4")]

        public int SpacesPerTab

        {

            get

            {

                return ((int)(this["SpacesPerTab"]));

            }

            set

            {

                this["SpacesPerTab"] = value;

            }

        }



        [global::System.Configuration.UserScopedSettingAttribute()]

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

        [global::System.Configuration.DefaultSettingValueAttribute("True")]

        public bool AutomaticAutoComplete

        {

            get

            {

                return ((bool)(this["AutomaticAutoComplete"]));

            }

            set

            {

                this["AutomaticAutoComplete"] = value;

            }

        }



        [global::System.Configuration.UserScopedSettingAttribute()]

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

        [global::System.Configuration.DefaultSettingValueAttribute("True")]

        public bool AutomaticDescription

        {

            get

            {

                return ((bool)(this["AutomaticDescription"]));

            }

            set

            {

                this["AutomaticDescription"] = value;

            }

        }



        [global::System.Configuration.UserScopedSettingAttribute()]

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

        [global::System.Configuration.DefaultSettingValueAttribute("1")]

        public int Engines

        {

            get

            {

                return ((int)(this["Engines"]));

            }

            set

            {

                this["Engines"] = value;

            }

        }

        [global::System.Configuration.UserScopedSettingAttribute()]

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

        [global::System.Configuration.DefaultSettingValueAttribute("False")]

        public bool LeftRight

        {

            get

            {

                return ((bool)(this["LeftRight"]));

            }

            set

            {

                this["LeftRight"] = value;

            }

        }

        [global::System.Configuration.UserScopedSettingAttribute()]

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

        [global::System.Configuration.DefaultSettingValueAttribute("False")]

        public bool FwdRev {

            get {

                return ((bool)(this["FwdRev"]));

            }

            set {

                this["FwdRev"] = value;

            }

        }

    }

}
