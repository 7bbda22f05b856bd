using System;
using System.IO;

namespace Quavitix.Lib {
    public class Globals {
        /// <summary>
        /// The folder that keeps a folder of files for each project; a host may point it elsewhere.
        /// </summary>
        public static string PROJECT_FILES_DIR = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Quavitix", "InSite");
    }
}
