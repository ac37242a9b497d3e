namespace ScanningServer.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("ScanningServer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error Loading the Scanning Server Configuration.
        /// </summary>
        internal static string ConfigurationLoadFail {
            get {
                return ResourceManager.GetString("ConfigurationLoadFail");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error Saving the Scanning Server Configuration.
        /// </summary>
        internal static string ConfigurationSaveFail {
            get {
                return ResourceManager.GetString("ConfigurationSaveFail");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New Scan Profile.
        /// </summary>
        internal static string NewScanProfileName {
            get {
                return ResourceManager.GetString("NewScanProfileName");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error Creating the Scan Profile.
        /// </summary>
        internal static string ProfileCreateFail {
            get {
                return ResourceManager.GetString("ProfileCreateFail");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete Scan Profile.
        /// </summary>
        internal static string ProfileDelete {
            get {
                return ResourceManager.GetString("ProfileDelete");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error Deleting the Scan Profile.
        /// </summary>
        internal static string ProfileDeleteFail {
            get {
                return ResourceManager.GetString("ProfileDeleteFail");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The scan profile will be deleted. Do you want to continue?.
        /// </summary>
        internal static string ProfileDeletePrompt {
            get {
                return ResourceManager.GetString("ProfileDeletePrompt");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Some scan profiles have unsaved changes. Would you like to save them?.
        /// </summary>
        internal static string ProfileDirtyClose {
            get {
                return ResourceManager.GetString("ProfileDirtyClose");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error Turning Scan Profiles Off.
        /// </summary>
        internal static string ProfileDisableFail {
            get {
                return ResourceManager.GetString("ProfileDisableFail");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error Turning Scan Profiles On.
        /// </summary>
        internal static string ProfileEnableFail {
            get {
                return ResourceManager.GetString("ProfileEnableFail");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error Loading the Scan Profiles.
        /// </summary>
        internal static string ProfilesLoadFail {
            get {
                return ResourceManager.GetString("ProfilesLoadFail");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error Saving the Scan Profile.
        /// </summary>
        internal static string ProfilesSaveFail {
            get {
                return ResourceManager.GetString("ProfilesSaveFail");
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

        /// <summary>
        ///   Looks up a localized string similar to The configuration has unsaved changes. Would you like to save?.
        /// </summary>
        internal static string SettingsDirtyClose {
            get {
                return ResourceManager.GetString("SettingsDirtyClose");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error Loading the Users.
        /// </summary>
        internal static string UsersLoadFail {
            get {
                return ResourceManager.GetString("UsersLoadFail");
            }
        }
    }
}
