namespace NetSignWordAddin.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NetSignWordAddin.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap CaseNew {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CaseNew")));
            }
        }

        internal static System.Drawing.Bitmap Document {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Document")));
            }
        }

        internal static System.Drawing.Bitmap FolderOpen {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FolderOpen")));
            }
        }

        internal static System.Drawing.Bitmap HelpIcon3 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("HelpIcon3")));
            }
        }

        internal static System.Drawing.Bitmap LegalDocSaveas {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LegalDocSaveas")));
            }
        }

        internal static System.Drawing.Bitmap SendDoc {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SendDoc")));
            }
        }

        internal static System.Drawing.Bitmap SingIcon2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SingIcon2")));
            }
        }

        internal static System.Drawing.Bitmap _001 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_001")));
            }
        }

        internal static System.Drawing.Bitmap _002 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_002")));
            }
        }

        internal static System.Drawing.Bitmap _003 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_003")));
            }
        }

        internal static System.Drawing.Bitmap _004 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_004")));
            }
        }

        internal static System.Drawing.Bitmap _005 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_005")));
            }
        }

        internal static System.Drawing.Bitmap _006 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_006")));
            }
        }

        internal static System.Drawing.Bitmap _1374371469_pdf {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_1374371469_pdf")));
            }
        }

        internal static System.Drawing.Bitmap _1374371469_pdf_BW1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_1374371469_pdf_BW1")));
            }
        }

        internal static System.Drawing.Bitmap _1374371662_accessories_text_editor {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_1374371662_accessories_text_editor")));
            }
        }

        internal static System.Drawing.Bitmap chartline32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("chartline32")));
            }
        }

        internal static System.Drawing.Bitmap email32_1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("email32_1")));
            }
        }

        internal static System.Drawing.Bitmap finddoc32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("finddoc32")));
            }
        }

        internal static System.Drawing.Bitmap layout32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("layout32")));
            }
        }

        internal static System.Drawing.Bitmap settings2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("settings2")));
            }
        }

        internal static System.Drawing.Bitmap signature16_2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("signature16_2")));
            }
        }

        internal static System.Drawing.Bitmap testPaper32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("testPaper32")));
            }
        }

        internal static System.Drawing.Bitmap versions32 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("versions32")));
            }
        }
    }
}
