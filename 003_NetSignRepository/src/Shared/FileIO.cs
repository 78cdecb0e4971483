/*
 * Static file-system helpers: per-user folders under application data and under Documents in a
 * year/month/day layout, and random unused names for work folders and temp files. Delete, copy,
 * move and create wrappers report failure as false instead of throwing. The class also builds
 * OpenFileDialog filter strings from extension lists and classifies files as image or Word by
 * extension. Generated folder names are created on return; generated file names are only checked
 * for existence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Diagnostics;
using System.IO;

namespace NetSignRepository.Shared
{
    public class FileIO
    {
        /// <summary>
        /// Tries fileName, then name_1.ext, name_2.ext and so on in the same folder, always built
        /// from the original name; with report.pdf and report_1.pdf present it returns
        /// report_2.pdf.
        /// </summary>
        public static string AssertUniqueFileName(string fileName)
        {
            int n = 1;
            string _fn = fileName;

            while (File.Exists(_fn))
            {
                string name = string.Format("{0}_{1}{2}",
                    Path.GetFileNameWithoutExtension(fileName), n++, Path.GetExtension(fileName));
                _fn = Path.Combine(Path.GetDirectoryName(fileName), name);
            }

            return _fn;
        }
        /// <summary>
        /// AppData\NetSign\Images, created if missing.
        /// </summary>
        public static DirectoryInfo GetDirectoryForImages()
        {
            string s = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NetSign", "Images");
            FileIO.CreateDirecotrySafe(s);
            DirectoryInfo d = new DirectoryInfo(s);
            return d;
        }
        /// <summary>
        /// Draws random numeric names from 0 to 999999998 under AppData\NetSign\Work until one does
        /// not exist, then creates that folder; the Random is seeded from the clock ticks cast to
        /// int.
        /// </summary>
        public static DirectoryInfo GetDirectoryForTempWork()
        {
            bool stillExist = true;
            DirectoryInfo Di = null;
            var rnd = new Random((int)DateTime.Now.Ticks);
            while (stillExist)
            {
                string name = rnd.Next(999999999).ToString();
                Di = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NetSign", "Work", name));
                stillExist = Di.Exists;
            }

            FileIO.CreateDirecotrySafe(Di.FullName);

            return Di;
        }
        /// <summary>
        /// The layout is Documents\Legal NetSign\&lt;folder&gt;\yyyy\"MM MMM"\dd, where MMM is the
        /// current culture's abbreviated month, e.g. "02 Feb" for February under English; a
        /// creation failure is ignored and the DirectoryInfo is still returned.
        /// </summary>
        public static DirectoryInfo GetDirectoryForPleaDocs()
        {
            string yearName = DateTime.Today.ToString("yyyy");
            string monthName = DateTime.Today.ToString("MM MMM");
            string dayName = DateTime.Today.ToString("dd");
            //\\Documents\\Legal NetSign\\בקשות עם נספחים\\2012\\02\\01
            string s = Path.Combine(new string[] {Environment.GetFolderPath(Environment.SpecialFolder.Personal),"Legal NetSign", "בקשות עם נספחים", yearName, monthName, dayName });
            FileIO.CreateDirecotrySafe(s);
            DirectoryInfo d = new DirectoryInfo(s);
            return d;
        }
        /// <summary>
        /// Same dated layout as GetDirectoryForPleaDocs, under a different second-level folder.
        /// </summary>
        public static DirectoryInfo GetDirectoryForPdfSignDocs()
        {
            string yearName = DateTime.Today.ToString("yyyy");
            string monthName = DateTime.Today.ToString("MM MMM");
            string dayName = DateTime.Today.ToString("dd");



            string s = Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Legal NetSign", "חתימות PDF", yearName, monthName, dayName });
            FileIO.CreateDirecotrySafe(s);
            DirectoryInfo d = new DirectoryInfo(s);
            return d;

        }
        /// <summary>
        /// Same dated layout again, under its own second-level folder.
        /// </summary>
        public static DirectoryInfo GetDirectoryForNetCourtSignDocs()
        {
            string yearName = DateTime.Today.ToString("yyyy");
            string monthName = DateTime.Today.ToString("MM MMM");
            string dayName = DateTime.Today.ToString("dd");

            string s = Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Legal NetSign", "חתימות לנט המשפט", yearName, monthName, dayName });
            FileIO.CreateDirecotrySafe(s);
            DirectoryInfo d = new DirectoryInfo(s);
            return d;

        }
        /// <summary>
        /// The extension is passed without its dot; only a free path is returned, and the file
        /// itself is left for the caller to write.
        /// </summary>
        public static string GetTempFileInDirectory(string targetFolder, string extention)
        {
            CreateDirecotrySafe(targetFolder);

            bool stillExist = true;
            FileInfo fi = null;
            var rnd = new Random((int)DateTime.Now.Ticks);
            while (stillExist)
            {
                string name = rnd.Next(999999999).ToString();
                fi = new FileInfo(Path.Combine(targetFolder, name + "." + extention));
                stillExist = fi.Exists;
            }



            return fi.FullName;
        }
        /// <summary>
        /// False when the source is missing, the existing target cannot be deleted, or the copy
        /// throws; deleting first lets File.Copy run without overwrite.
        /// </summary>
        public static bool CopyFileSafe(string sFile, string toFile)
        {
            try
            {
                if (File.Exists(sFile) == false)
                    return false;

                if (!DeleteFileSafe(toFile))
                    return false;

                File.Copy(sFile, toFile);

            }
            catch (Exception)
            {

                return false;
            }

            return true;
        }
        /// <summary>
        /// True when the folder already existed or was created.
        /// </summary>
        public static bool CreateDirecotrySafe(string dir)
        {
            try
            {
                if (Directory.Exists(dir))
                {
                    return true;
                }
                Directory.CreateDirectory(dir);
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }
        /// <summary>
        /// Deletes recursively; true when the folder is absent.
        /// </summary>
        public static bool DeleteFolderSafe(string sFolder)
        {
            try
            {
                if (Directory.Exists(sFolder))
                {
                    Directory.Delete(sFolder, true);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }
        /// <summary>
        /// True when the file is absent as well, which BuildPlea relies on.
        /// </summary>
        public static bool DeleteFileSafe(string sFile)
        {
            try
            {
                if (File.Exists(sFile))
                {
                    File.Delete(sFile);
                }
            }
            catch (Exception)
            {

                return false;
            }
            return true;
        }
        /// <summary>
        /// Top-level files only, moved with the rename fallback; each result is discarded.
        /// </summary>
        public static void MoveFiles(DirectoryInfo SourceDirectory, DirectoryInfo TargetDirectory)
        {
            foreach (FileInfo file in SourceDirectory.GetFiles())
            {
                FileIO.MoveFileSafe(file, TargetDirectory, true);
            }
        }
        /// <summary>
        /// Replaces a same-name file in TargetDir. If that file cannot be deleted, it returns false
        /// without ForceMoveByRename; with it, the file is moved as 0_name, 1_name and so on until
        /// a move succeeds, e.g. a locked a.txt leads to 0_a.txt, or to 1_a.txt if that exists too.
        /// </summary>
        public static bool MoveFileSafe(FileInfo fi, DirectoryInfo TargetDir, bool ForceMoveByRename = false)
        {
            try
            {
                string targetFileName = Path.Combine(TargetDir.FullName, fi.Name);
                bool ok = true;

                if (File.Exists(targetFileName))
                {
                    ok = DeleteFileSafe(targetFileName);
                }


                if (!ForceMoveByRename)
                {
                    if (!ok)
                    {
                        throw new Exception();
                    }
                    fi.MoveTo(targetFileName);
                }
                else
                {
                    if (!ok)//delete failed
                    {
                        int moveFileCount = 0;
                        do
                        {
                            targetFileName = Path.Combine(TargetDir.FullName, (moveFileCount++).ToString() + "_" + fi.Name);
                            try
                            {
                                fi.MoveTo(targetFileName);
                                ok = true;
                            }
                            catch
                            {
                                // A failure for any reason other than the candidate name already
                                // existing leaves the loop, and the method returns false.
                                if (!File.Exists(targetFileName)) throw;
                                ok = false;
                            }
                        } while (ok == false);
                    }
                    else
                    {
                        fi.MoveTo(targetFileName);
                    }


                }

            }
            catch (Exception)
            {

                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns "" when the dialog is cancelled, otherwise the chosen path.
        /// </summary>
        public static string SelectFile(string[] filter, string title)
        {
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.Filter = GetFilterString(filter);
            ofd.Title = title;
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return "";
            }
            else
            {
                return ofd.FileName;
            }
        }
        public static string SelectFile(string[] filter)
        {
            return SelectFile(filter, "");
        }
        /// <summary>
        /// Each entry is one extension or a comma list: "pdf" gives "PDF files *.pdf|*.pdf",
        /// "doc,docx" gives "Micosoft Word files (*.doc,*.docx)|*.doc;*.docx", and "*" gives "All
        /// files *.*|*.*"; entries are joined with "|" as OpenFileDialog expects.
        /// </summary>
        private static string GetFilterString(string[] filter)
        {
            List<String> filterList = new List<string>();
            foreach (string ext in filter)
            {
                string desc = string.Format("*.{0}", ext.ToLower());
                string value = string.Format("*.{0}", ext.ToLower());
                string displayName = ext.ToUpper();
                var subFilters = ext.Split(',');
                for (int i = 0; i < subFilters.Length; i++)
                {
                    subFilters[i] = string.Format("*.{0}", subFilters[i].ToLower());
                }
                if (subFilters.Length > 1)
                {
                    desc = string.Format("({0})", String.Join(",", subFilters));
                    value = string.Format("{0}", String.Join(";", subFilters));
                }

                if (ext.ToLower() == "doc,docx")
                {
                    displayName = "Micosoft Word";
                }
                else if (ext.ToLower() == "*")
                {
                    displayName = "All";
                }
                else if (subFilters.Length > 1)
                {
                    displayName = "All";
                }

                filterList.Add(string.Format("{0} files {1}|{2}", displayName, desc, value));
            }


            return String.Join("|", filterList.ToArray());
        }
        /// <summary>
        /// Starts Explorer with the folder as its argument.
        /// </summary>
        public static void ShowFolder(string folder)
        {
            System.Diagnostics.Process.Start("Explorer", folder);
        }

        /// <summary>
        /// Compares the extension without its dot, ignoring case, against the list; "scan.TIFF" is
        /// true, while a name with no extension or only a trailing dot is false.
        /// </summary>
        public static bool IsFileTypeImage(string fileName)
        {
            string ext = Path.GetExtension(fileName);
            if (string.IsNullOrEmpty(ext) || ext.Length < 2)
                return false;
            var LegalExt = new string[] { "jpg", "jpeg", "tif", "tiff", "bmp", "png", "gif" };
            foreach (var item in LegalExt)
            {
                if (ext.Substring(1).ToLower() == item)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same check as IsFileTypeImage, for doc and docx only.
        /// </summary>
        public static bool IsFileTypeWordDocument(string fileName)
        {
            string ext = Path.GetExtension(fileName);
            if (string.IsNullOrEmpty(ext) || ext.Length < 2)
                return false;
            var LegalExt = new string[] { "doc", "docx" };
            foreach (var item in LegalExt)
            {
                if (ext.Substring(1).ToLower() == item)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
