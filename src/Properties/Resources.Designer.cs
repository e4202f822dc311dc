namespace VCSCompReg.Properties {
    
    
    /// <summary>
    ///   Stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("VCSCompReg.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Sucht eine Zeichenfolge: das Batch, das die ActiveX Komponenten auf 64-Bit Windows registriert.
        /// </summary>
        internal static string RegisterActiveX_x64 {
            get {
                return ResourceManager.GetString("RegisterActiveX_x64");
            }
        }
        
        /// <summary>
        ///   Sucht eine Zeichenfolge: das Batch, das die ActiveX Komponenten auf 32-Bit Windows registriert.
        /// </summary>
        internal static string RegisterActiveX_x86 {
            get {
                return ResourceManager.GetString("RegisterActiveX_x86");
            }
        }
    }
}
