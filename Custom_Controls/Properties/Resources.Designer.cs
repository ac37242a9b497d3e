namespace Custom_Controls.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Custom_Controls.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The license server {0} accepted the connection..
        /// </summary>
        internal static string LicenseServerConnected {
            get {
                return ResourceManager.GetString("LicenseServerConnected");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The license server {0} refused the connection..
        /// </summary>
        internal static string LicenseServerRefused {
            get {
                return ResourceManager.GetString("LicenseServerRefused");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Testing the connection to the license server {0}....
        /// </summary>
        internal static string LicenseServerTesting {
            get {
                return ResourceManager.GetString("LicenseServerTesting");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The logging settings are applied..
        /// </summary>
        internal static string LoggingApplied {
            get {
                return ResourceManager.GetString("LoggingApplied");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The logging settings have changes that are not applied. Would you like to apply them?.
        /// </summary>
        internal static string LoggingDirty {
            get {
                return ResourceManager.GetString("LoggingDirty");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Removed {0} log files..
        /// </summary>
        internal static string LoggingRemoved {
            get {
                return ResourceManager.GetString("LoggingRemoved");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zipped the log files into {0}..
        /// </summary>
        internal static string LoggingZipped {
            get {
                return ResourceManager.GetString("LoggingZipped");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        internal static string Save {
            get {
                return ResourceManager.GetString("Save");
            }
        }
    }
}
