namespace EvvoDex.Core.Parts.Tables.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Table_Rows_Minimum {
            get {
                return ((int)(this["Table_Rows_Minimum"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public int Table_Rows_Maximum {
            get {
                return ((int)(this["Table_Rows_Maximum"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Table_Columns_Minimum {
            get {
                return ((int)(this["Table_Columns_Minimum"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public int Table_Columns_Maximum {
            get {
                return ((int)(this["Table_Columns_Maximum"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::EvvoDex.Core.Common.Color Border_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["Border_Color"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::EvvoDex.Core.Common.Color Line_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["Line_Color"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Transparent")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::EvvoDex.Core.Common.Color Cell_Fill_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["Cell_Fill_Color"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int Table_Rows_Default {
            get {
                return ((int)(this["Table_Rows_Default"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public int Table_Columns_Default {
            get {
                return ((int)(this["Table_Columns_Default"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25.4")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public double Default_Width {
            get {
                return ((double)(this["Default_Width"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25.4")]
        public double Default_Height {
            get {
                return ((double)(this["Default_Height"]));
            }
        }
    }
}
