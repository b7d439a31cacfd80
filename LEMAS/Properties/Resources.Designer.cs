namespace LEMAS.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up the images of the menus and toolbars.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LEMAS.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap BrickMemory {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("BrickMemory")));
            }
        }

        internal static global::System.Drawing.Bitmap Build {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Build")));
            }
        }

        internal static global::System.Drawing.Bitmap BuildDownload {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("BuildDownload")));
            }
        }

        internal static global::System.Drawing.Bitmap BuildDownloadRun {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("BuildDownloadRun")));
            }
        }

        internal static global::System.Drawing.Bitmap Connect {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Connect")));
            }
        }

        internal static global::System.Drawing.Bitmap Copy {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Copy")));
            }
        }

        internal static global::System.Drawing.Bitmap Cut {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Cut")));
            }
        }

        internal static global::System.Drawing.Bitmap Delete {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Delete")));
            }
        }

        internal static global::System.Drawing.Bitmap Disconnect {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Disconnect")));
            }
        }

        internal static global::System.Drawing.Bitmap Download {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Download")));
            }
        }

        internal static global::System.Drawing.Bitmap Exit {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Exit")));
            }
        }

        internal static global::System.Drawing.Bitmap Help {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Help")));
            }
        }

        internal static global::System.Drawing.Bitmap LEMAS {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("LEMAS")));
            }
        }

        internal static global::System.Drawing.Bitmap Navigate {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Navigate")));
            }
        }

        internal static global::System.Drawing.Bitmap New {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("New")));
            }
        }

        internal static global::System.Drawing.Bitmap Open {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Open")));
            }
        }

        internal static global::System.Drawing.Bitmap Paste {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Paste")));
            }
        }

        internal static global::System.Drawing.Bitmap Redo {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Redo")));
            }
        }

        internal static global::System.Drawing.Bitmap Refresh {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Refresh")));
            }
        }

        internal static global::System.Drawing.Bitmap Run {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Run")));
            }
        }

        internal static global::System.Drawing.Bitmap Save {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Save")));
            }
        }

        internal static global::System.Drawing.Bitmap Stop {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Stop")));
            }
        }

        internal static global::System.Drawing.Bitmap Undo {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Undo")));
            }
        }

        internal static global::System.Drawing.Bitmap Upload {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Upload")));
            }
        }
    }
}
