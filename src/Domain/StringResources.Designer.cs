namespace Domain {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Domain.StringResources", typeof(StringResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string Advisor {
            get {
                return ResourceManager.GetString("Advisor");
            }
        }

        internal static string Mortgages {
            get {
                return ResourceManager.GetString("Mortgages");
            }
        }
    }
}
