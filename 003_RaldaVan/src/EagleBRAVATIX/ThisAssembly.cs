using System;

namespace EagleBRAVATIX {

    /// <summary>
    /// This class contains properties that provide access to the project 
    /// settings (such as the product name, version, etc.) for the currently 
    /// executing assembly. Once the file path and file name have been determined, 
    /// that information along with version, copyright, product, etc., can be 
    /// extracted as follows:
    ///
    ///            ModuleName   = ThisAssembly.AssemblyTitle; //file name minus path 
    ///            Version      = ThisAssembly.Version; 
    ///            ProductName  = ThisAssembly.Product; 
    ///            Copyright    = ThisAssembly.Copyright;  
    ///
    /// This class is implemented as a singleton which needs to be instantiated 
    /// once in an app domain. The singleton design pattern is made thread safe 
    /// by using the syncroot object, locking, and checking if the singleton was 
    /// created once already. This was done in addition to initializing the 
    /// singleton as null (per C# requirements). 
    /// </summary> 
    internal sealed class ThisAssembly {
        // The singleton reference, initialize as null before singleton instantiated 
        private static volatile ThisAssembly _Instance;

        /// <summary>
        /// Every static field is filled only here, so the static properties read stale defaults
        /// until Instance has been touched once. If reflection throws part way, the fields set
        /// before the throw keep their values and the rest stay at their defaults.
        /// </summary>
        private ThisAssembly() {
            // Initialize assembly info, etc.
            try {
                // Get the attribute array for various assembly atrributes 
                s_oTitleAttributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);
                s_oDescriptionAttributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyDescriptionAttribute), false);
                s_oProductAttributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
                s_oCopyrightAttributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
                s_oCompanyAttributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
                // Get the current modules file and version information 
                s_strCodeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                s_strFileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(s_strCodeBase);
                // AssemblyTitle below falls back to this file name when no title attribute is set,
                // so this line must run before ModuleName is assigned.
                s_ThisVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                // Get the assembly title and assign the module name to its value minus path.  
                ModuleName = AssemblyTitle;
                // Return long type value for comparison.  
                s_lVersion = s_ThisVersion.Major * 100000000L + s_ThisVersion.Minor * 1000000L + s_ThisVersion.Build * 100L + s_ThisVersion.Revision;
            } catch (System.Exception) {
            }
        }

        /// <summary>
        /// Return singleton instance of object ThisAssembly.
        /// </summary>
        public static ThisAssembly Instance {
            // Double-checked locking: the volatile field makes the unlocked first read see a fully
            // built instance, and the second check inside the lock stops two threads from each
            // constructing one.
            get {
                // Check if singleton created before, if not then lock thread and create an instance 
                if ((_Instance == null)) {
                    lock (syncRoot) {
                        if ((_Instance == null)) {
                            _Instance = new ThisAssembly();
                        }
                    }
                }
                // Return singleton instance of object ThisAssembly 
                return _Instance;
            }
        }

        // Object arrays to hold various assembly attributes read via reflection 
        private static object[] s_oTitleAttributes = null;
        // Object array to hold assembly descriptions 
        private static object[] s_oDescriptionAttributes = null;
        // Object array to hold product attributes 
        private static object[] s_oProductAttributes = null;
        // Object array to hold copyright attributes 
        private static object[] s_oCopyrightAttributes = null;
        // Object array to hold company attributes 
        private static object[] s_oCompanyAttributes = null;
        private static string s_strCodeBase = "";
        private static string s_strFileNameWithoutExtension = "";
        private static System.Version s_ThisVersion = null;
        private static long s_lVersion = 0;
        private static string s_strModuleName = "";

        /// <summary>
        /// Returns singleton modulename. If property set then return property,
        /// else return module name with path stripped off. 
        /// </summary>
        public static string ModuleName {
            get {
                // Touching Instance runs the constructor on first use, which assigns the module
                // name from the title; without it the first read returns an empty string.
                ThisAssembly instance = ThisAssembly.Instance;
                return s_strModuleName;
            }
            set {
                s_strModuleName = value;
            }
        }
        // Used to synchronize thread 

        private static object syncRoot = new object();

        #region Get Properties for the Assembly

        /// <summary>
        /// Provides title as defined in AssemblyInfo file
        /// </summary>
        public static string AssemblyTitle {
            get {
                // Reads the attribute array straight away, so calling this before Instance has run
                // throws on the null array.
                if ((s_oTitleAttributes.Length > 0)) {
                    System.Reflection.AssemblyTitleAttribute titleAttribute = (System.Reflection.AssemblyTitleAttribute)s_oTitleAttributes[0];
                    // An empty title counts as unset and falls through to the file name taken from
                    // the code base.
                    if (titleAttribute.Title != "") {
                        return titleAttribute.Title;
                    }
                }
                return s_strFileNameWithoutExtension;
            }
        }

        /// <summary>
        /// Provides assembly version as defined in AssemblyInfo file
        /// </summary>
        public static string Version {
            // Throws if the constructor failed before the version was read.
            get { return s_ThisVersion.ToString(); }
        }

        /// <summary>
        /// Provides assembly description as defined in AssemblyInfo file
        /// </summary>
        public static string Description {
            get {
                if ((s_oDescriptionAttributes.Length == 0)) {
                    return "";
                } else {
                    return ((System.Reflection.AssemblyDescriptionAttribute)s_oDescriptionAttributes[0]).Description;
                }
            }
        }

        /// <summary>
        /// Provides assembly product as defined in AssemblyInfo file
        /// </summary>
        public static string Product {
            get {
                if ((s_oProductAttributes.Length == 0)) {
                    return ""; 
                } else {
                    return ((System.Reflection.AssemblyProductAttribute)s_oProductAttributes[0]).Product;
                }
            }
        }

        /// <summary>
        /// Provides assembly copyright as defined in AssemblyInfo file
        /// </summary>
        public static string Copyright {
            get {
                if ((s_oCopyrightAttributes.Length == 0)) {
                    return "";
                } else {
                    return ((System.Reflection.AssemblyCopyrightAttribute)s_oCopyrightAttributes[0]).Copyright;
                }
            }
        }

        /// <summary>
        /// Provides assembly company as defined in AssemblyInfo file
        /// </summary>
        public static string Company {
            get {
                if ((s_oCompanyAttributes.Length == 0)) {
                    return "";
                } else {
                    return ((System.Reflection.AssemblyCompanyAttribute)s_oCompanyAttributes[0]).Company;
                }
            }
        }
        #endregion
    }
}
