using System.IO;
using System.Linq;
using LegalNetLib.Core;
using LegalNetLib.Shared;

namespace LegalNetLib.Helpers
{
    /// <summary>
    /// Where case documents live: DOCS_FOLDER under the shared folder, named "ActID_name.ext".
    /// </summary>
    public class EventsFileHelper
    {
        private const string DOCS_FOLDER = "Docs";

        public string GetSharedPath()
        {
            return Settings.DirShared();
        }

        /// <summary>
        /// A path that no file has yet, for the document of this act; empty when there is no shared folder.
        /// </summary>
        public string GetDocFileName(int actID, string subject, string fileName, string ext)
        {
            string shared = GetSharedPath();
            if (string.IsNullOrEmpty(shared))
                return string.Empty;

            string name = string.IsNullOrEmpty(fileName) ? subject : fileName;
            name = new string((name ?? "").Where(c => !Path.GetInvalidFileNameChars().Contains(c) && c != '\\').ToArray()).Trim();
            if (name.Length > 80)
                name = name.Substring(0, 80);

            string folder = shared + DOCS_FOLDER + @"\";
            FileIO.CreateDirecotrySafe(folder);
            string path = string.Format(@"{0}{1}_{2}{3}", folder, actID, name, ext);
            for (int n = 1; File.Exists(path); n++)
                path = string.Format(@"{0}{1}_{2}_{3}{4}", folder, actID, name, n, ext);
            return path;
        }

        /// <summary>
        /// Where the shared-folder part of a stored path (lower case) starts: at its DOCS_FOLDER
        /// folder; -1 when it has none.
        /// </summary>
        public int GetFixedPathForLocalComputer_FindIndexForSubtitution(string docPath)
        {
            int i = docPath.Replace('/', '\\').LastIndexOf(@"\" + DOCS_FOLDER.ToLower() + @"\");
            return i == -1 ? -1 : i + 1;
        }
    }
}
