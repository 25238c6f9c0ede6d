namespace Domain {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class UiResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UiResources() {
            UiResources.InitializeComponents();
            InitializeInstance(this);
        }
        
        static UiResources() {
            UiResources.InitializeResources();
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("", typeof(UiResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo GetCulture() {
            return resourceCulture;
        }
        
        internal static void SetCulture(object culture) {
            resourceCulture = ((global::System.Globalization.CultureInfo)(culture));
        }
        
        internal static string Advisor {
            get {
                return ((string)(UiResources.Manager.GetString("Advisor", UiResources.resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap GetAdvisorPreview() {
            object obj = UiResources.Manager.GetObject("SydaVo_x_32__x_16x_16_2565", UiResources.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        internal static string Mortgages {
            get {
                return ((string)(UiResources.Manager.GetString("Mortgages", UiResources.resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap GetMortgagesPreview() {
            object obj = UiResources.Manager.GetObject("ExportExcelSelected2", UiResources.resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        internal static void InitializeComponents() {
            LibraryInitializer.Initialize();
        }
        
        internal static void InitializeResources() {
            Launcher.Bootstrapper.Run();
        }
    }
}
