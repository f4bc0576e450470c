namespace JalviVik.Properties {
    
    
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
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("www.webcam-portal.example")]
        public string RENRIRO_COM {
            get {
                return ((string)(this["RENRIRO_COM"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("www.webcam-portal-uk.example")]
        public string RENRIRO_CO_UK {
            get {
                return ((string)(this["RENRIRO_CO_UK"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("/get_reflector.php?id=")]
        public string RENRIRO_REFLECTOR {
            get {
                return ((string)(this["RENRIRO_REFLECTOR"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("/webcams/index.jsp?id=")]
        public string RENRIRO_REF_INDEX {
            get {
                return ((string)(this["RENRIRO_REF_INDEX"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("/webcams/admin/index.jsp?id=")]
        public string RENRIRO_REF_ADMIN {
            get {
                return ((string)(this["RENRIRO_REF_ADMIN"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("webcams")]
        public string PATH_NAME {
            get {
                return ((string)(this["PATH_NAME"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LIVE_LIST {
            get {
                return ((bool)(this["LIVE_LIST"]));
            }
            set {
                this["LIVE_LIST"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LIVE_LIST_THUMB {
            get {
                return ((bool)(this["LIVE_LIST_THUMB"]));
            }
            set {
                this["LIVE_LIST_THUMB"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CAM_NAME {
            get {
                return ((string)(this["CAM_NAME"]));
            }
            set {
                this["CAM_NAME"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CAM_DESCRIPTION {
            get {
                return ((string)(this["CAM_DESCRIPTION"]));
            }
            set {
                this["CAM_DESCRIPTION"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("admin")]
        public string CAM_PASSWORD {
            get {
                return ((string)(this["CAM_PASSWORD"]));
            }
            set {
                this["CAM_PASSWORD"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CAM_LOCKED {
            get {
                return ((bool)(this["CAM_LOCKED"]));
            }
            set {
                this["CAM_LOCKED"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SNAPSHOT {
            get {
                return ((bool)(this["SNAPSHOT"]));
            }
            set {
                this["SNAPSHOT"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ZOOM {
            get {
                return ((bool)(this["ZOOM"]));
            }
            set {
                this["ZOOM"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ARCHIVE {
            get {
                return ((bool)(this["ARCHIVE"]));
            }
            set {
                this["ARCHIVE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ARCHIVE_INDEX {
            get {
                return ((int)(this["ARCHIVE_INDEX"]));
            }
            set {
                this["ARCHIVE_INDEX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("unknown")]
        public string ID {
            get {
                return ((string)(this["ID"]));
            }
            set {
                this["ID"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CAM_INDEX {
            get {
                return ((int)(this["CAM_INDEX"]));
            }
            set {
                this["CAM_INDEX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CHAT {
            get {
                return ((bool)(this["CHAT"]));
            }
            set {
                this["CHAT"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CHAT_ROOM {
            get {
                return ((string)(this["CHAT_ROOM"]));
            }
            set {
                this["CHAT_ROOM"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("admin")]
        public string CHAT_NAME {
            get {
                return ((string)(this["CHAT_NAME"]));
            }
            set {
                this["CHAT_NAME"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("75")]
        public int JPEG_QUALITY {
            get {
                return ((int)(this["JPEG_QUALITY"]));
            }
            set {
                this["JPEG_QUALITY"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string REFLECTOR_DOMAIN {
            get {
                return ((string)(this["REFLECTOR_DOMAIN"]));
            }
            set {
                this["REFLECTOR_DOMAIN"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public string REFLECTOR_PORT {
            get {
                return ((string)(this["REFLECTOR_PORT"]));
            }
            set {
                this["REFLECTOR_PORT"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("/desc2.php")]
        public string RENRIRO_DESCRIPTION {
            get {
                return ((string)(this["RENRIRO_DESCRIPTION"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("/webcams/PassRequiredArchive?id=")]
        public string RENRIRO_REF_ARCHIVE {
            get {
                return ((string)(this["RENRIRO_REF_ARCHIVE"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("42")]
        public int TYPE {
            get {
                return ((int)(this["TYPE"]));
            }
            set {
                this["TYPE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PTZ {
            get {
                return ((bool)(this["PTZ"]));
            }
            set {
                this["PTZ"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SPHERE {
            get {
                return ((bool)(this["SPHERE"]));
            }
            set {
                this["SPHERE"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool STAMP {
            get {
                return ((bool)(this["STAMP"]));
            }
            set {
                this["STAMP"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool REGISTERED {
            get {
                return ((bool)(this["REGISTERED"]));
            }
            set {
                this["REGISTERED"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("/webcams/SyncWebcams")]
        public string RENRIRO_REF_SYNC {
            get {
                return ((string)(this["RENRIRO_REF_SYNC"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("/heartbeat.php")]
        public string RENRIRO_HEARTBEAT {
            get {
                return ((string)(this["RENRIRO_HEARTBEAT"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("/webcams/MoveRouterProxy")]
        public string RENRIRO_REF_MOVES {
            get {
                return ((string)(this["RENRIRO_REF_MOVES"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.webcam-portal-uk.example/livelist.php")]
        public string RENRIRO_LIVE_LIST {
            get {
                return ((string)(this["RENRIRO_LIVE_LIST"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.webcam-portal.example/help/evlafen/broadcaster/")]
        public string RENRIRO_HELP {
            get {
                return ((string)(this["RENRIRO_HELP"]));
            }
        }
    }
}
