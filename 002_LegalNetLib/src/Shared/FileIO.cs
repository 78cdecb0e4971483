/*
 * Static helpers that find and create the working folders under the user's application-data and
 * personal-documents folders, pick unused random file and folder names, and copy, move, delete and
 * classify files. Each folder getter builds a path, passes it to CreateDirecotrySafe, ignores that
 * result and returns a DirectoryInfo. The "Safe" methods turn exceptions into a false return.
 * CopyFileSafe and MoveFileSafe use DeleteFileSafe to clear the destination first. MoveFiles runs
 * MoveFileSafe, with renaming allowed, over each file in a folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Common.Logger;

namespace LegalNetLib.Shared
{
    public class FileIO
    {

        public static DirectoryInfo GetDirectoryForImages()
        {
            // This folder sits under the same application-data root as Helper.CommonPath.
            DirectoryInfo DirImages = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"NetSign\Images"));
            CreateDirecotrySafe(DirImages.FullName);

            return DirImages;
        }
        public static DirectoryInfo GetDirectoryForTempWork()
        {

            // The seed is the tick count cast to int. The loop draws names from 0 to 999999998
            // until the folder does not exist, so the returned folder is new at the time of the
            // check.
            Random random = new Random((int)DateTime.Now.Ticks);

            bool exists = true;
            DirectoryInfo tempWork = null;
            while (exists)
            {
                string randomName = random.Next(999999999).ToString();
                tempWork = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"NetSign\Work", randomName));
                exists = tempWork.Exists;
            }

            // The folder is created only after a free name is found, so an existing work folder is
            // never reused.
            CreateDirecotrySafe(tempWork.FullName);

            return tempWork;
        }
        
        public static DirectoryInfo GetDirectoryForPleaDocs()
        {
            // The three parts become nested folders: a year folder, then a month folder such as
            // "03 Mar" (the name follows the current culture), then a two-digit day folder.
            string year = DateTime.Today.ToString("yyyy");
            string month = DateTime.Today.ToString("MM MMM");
            string day = DateTime.Today.ToString("dd");

            DirectoryInfo pleaFileDir = new DirectoryInfo(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Legal NetSign\בקשות עם נספחים", year, month, day));


            CreateDirecotrySafe(pleaFileDir.FullName);

            return pleaFileDir;
        }

        /// <summary>
        /// The date layout is the same as in GetDirectoryForPleaDocs; only the subfolder under the
        /// personal folder differs.
        /// </summary>
        public static DirectoryInfo GetDirectoryForPdfSignDocs()
        {
            string year = DateTime.Today.ToString("yyyy");
            string month = DateTime.Today.ToString("MM MMM");
            string day = DateTime.Today.ToString("dd");

            DirectoryInfo pleaFileDir = new DirectoryInfo(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Legal NetSign\חתימות PDF", year, month, day));


            CreateDirecotrySafe(pleaFileDir.FullName);

            return pleaFileDir;
        }

        /// <summary>
        /// The same date-nested layout is used again, under a third subfolder.
        /// </summary>
        public static DirectoryInfo GetDirectoryForNetCourtSignDocs()
        {
            string year = DateTime.Today.ToString("yyyy");
            string month = DateTime.Today.ToString("MM MMM");
            string day = DateTime.Today.ToString("dd");

            DirectoryInfo pleaFileDir = new DirectoryInfo(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Legal NetSign\חתימות לנט המשפט", year, month, day));


            CreateDirecotrySafe(pleaFileDir.FullName);

            return pleaFileDir;
        }


        /// <summary>
        /// A null or empty targetFolder falls back to the system temp path, which is not created
        /// here. Any other folder is created first. The extension is added after a dot, so "pdf"
        /// gives a name like 123456789.pdf. Only a path is returned and no file is created.
        /// </summary>
        public static string GetTempFileInDirectory(string targetFolder, string extention)
        {
            if (string.IsNullOrEmpty(targetFolder))
            {
                targetFolder = Path.GetTempPath();
            }
            else
            {
                CreateDirecotrySafe(targetFolder);
            }

            bool exists = true;

            Random random = new Random((int)DateTime.Now.Ticks);
            FileInfo fi = null;
            while (exists)
            {
                string randomName = random.Next(999999999).ToString();
                fi = new FileInfo(Path.Combine(targetFolder, randomName + "." + extention));
                exists = fi.Exists;
            }

            return fi.FullName;
        }

        public static string GetTempFolder()
        {
            return Path.GetTempPath();
        }

        /// <summary>
        /// Returns false, after logging through Helper.ErrLog, when the source is missing, when an
        /// existing destination cannot be deleted, or when the copy throws.
        /// </summary>
        public static bool CopyFileSafe(string sFile, string toFile)
        {
            try
            {
                if (File.Exists(sFile) == false)
                {
                    throw new Exception("the source file doesn't exist: " + sFile);
                }

                // DeleteFileSafe also returns true when the file is absent, so only a failed
                // delete stops the copy.
                bool deleted = DeleteFileSafe(toFile);
                if (deleted == false)
                {
                    throw new Exception("the file exist in destination and cannot be deleted: " + toFile);
                }

                // The destination is already gone at this point, so File.Copy runs without
                // overwrite.
                Directory.CreateDirectory(Path.GetDirectoryName(toFile));

                File.Copy(sFile, toFile);

            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts either a folder or a file path. When the last segment has an extension, its
        /// parent folder is created instead. Any exception becomes false, and an existing folder
        /// returns true unchanged.
        /// </summary>
        public static bool CreateDirecotrySafe(string dir)
        {
            string path = dir;

            if (Path.HasExtension(dir))
            {
                path = Path.GetDirectoryName(dir);
            }

            try
            {
                if (Directory.Exists(path))
                    return true;

                Directory.CreateDirectory(path);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Follows the same extension rule as CreateDirecotrySafe, but exceptions reach the caller;
        /// when it does return, the result is always true.
        /// </summary>
        public static bool CreateDirecotry(string dir)
        {
            string path = dir;

            if (Path.HasExtension(dir))
            {
                path = Path.GetDirectoryName(dir);
            }

            if (Directory.Exists(path))
                return true;

            Directory.CreateDirectory(path);

            return true;
        }

        /// <summary>
        /// Deletes the folder recursively. A folder that does not exist counts as success.
        /// </summary>
        public static bool DeleteFolderSafe(string sFolder)
        {
            try
            {
                if (Directory.Exists(sFolder))
                    Directory.Delete(sFolder, true);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A missing file counts as success; false comes only from a delete that throws.
        /// </summary>
        public static bool DeleteFileSafe(string sFile)
        {
            try
            {
                if (File.Exists(sFile))
                    File.Delete(sFile);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moves only the top-level files, letting MoveFileSafe rename them when needed; each
        /// per-file result is ignored.
        /// </summary>
        public static void MoveFiles(DirectoryInfo SourceDirectory, DirectoryInfo TargetDirectory)
        {
            FileInfo[] filesInfo = SourceDirectory.GetFiles();
            foreach (FileInfo fi in filesInfo)
            {
                MoveFileSafe(fi, TargetDirectory, true);
            }

        }

        /// <summary>
        /// When the target file cannot be deleted, ForceMoveByRename moves the file under a name
        /// with a prefix, such as "0_a.pdf" and then "1_a.pdf", while the name it tried is taken.
        /// </summary>
        public static bool MoveFileSafe(FileInfo fi, DirectoryInfo TargetDir, bool ForceMoveByRename = false)
        {
            try
            {
                string TargetFile = Path.Combine(TargetDir.FullName, fi.Name);
                
                bool ExistFileDeleted = true;

                //check if exist in target and if yes - delete
                if (File.Exists(TargetFile))
                {
                    ExistFileDeleted = DeleteFileSafe(TargetFile);
                }
                // Without renaming allowed, a target that cannot be deleted aborts the move and
                // the method returns false.
                if (ForceMoveByRename == false && ExistFileDeleted == false)
                {
                    throw new Exception();
                }

                //now move file
                if (ForceMoveByRename && ExistFileDeleted == false)
                {
                    // The prefix counter starts at 0. A failed move is retried with the next
                    // number only when the name it tried exists; any other error is rethrown to
                    // the outer catch, which returns false.
                    int i = 0;
                    do
                    {
                        TargetFile = Path.Combine(TargetDir.FullName, (i++).ToString() + "_" + fi.Name);
                        try
                        {

                            fi.MoveTo(TargetFile);
                            ExistFileDeleted = true;
                        }
                        catch
                        {
                            if (!File.Exists(TargetFile)) throw;
                            ExistFileDeleted = false;
                        }
                    }
                    while (ExistFileDeleted == false);

                }
                else
                {
                    // Here the target is free or was just deleted. If MoveTo throws, the method
                    // returns false.
                    fi.MoveTo(TargetFile);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a file-dialog filter from extensions without dots. For example,
        /// {"pdf","doc,docx"} gives "PDF files *.pdf|*.pdf|Micosoft Word files
        /// (*.doc,*.docx)|*.doc;*.docx". "*" gives "All files *.*|*.*", and other comma lists are
        /// labelled "All".
        /// </summary>
        static string GetFilterString(string[] filter)
        {
            List<string> filterList = new List<string>();
            foreach (string s in filter)
            {

                string desc = string.Format("*.{0}", s.ToLower());
                string value = string.Format("*.{0}", s.ToLower());
                string displayName = s.ToUpper();

                string[] SubFilters = s.Split(',');
                for (int i = 0; i < SubFilters.Length; i++)
                {
                    SubFilters[i] = string.Format("*.{0}", SubFilters[i].ToLower());
                }

                if (SubFilters.Length > 1)
                {
                    desc = string.Format("({0})", string.Join(",", SubFilters));
                    value = string.Format("{0}", string.Join(";", SubFilters));
                }

                if (s.ToLower() == "doc,docx")
                {
                    displayName = "Micosoft Word";
                }
                else if (s.ToLower() == "*")
                {
                    displayName = "All";
                }
                else if (SubFilters.Length > 1)
                {
                    displayName = "All";
                }

                filterList.Add(string.Format("{0} files {1}|{2}", displayName, desc, value));

            }

            return string.Join("|", filterList.ToArray());
        }

        public static void ShowFolder(string folder)
        {
            // Opens Explorer at the given folder.
            System.Diagnostics.Process.Start("Explorer", folder);
        }

        /// <summary>
        /// Matches the extension without its dot, case-insensitively, so "scan.JPG" is true. A name
        /// with no extension, or only a dot, is false.
        /// </summary>
        public static bool IsFileTypeImage(string fileName)
        {
            string ext = Path.GetExtension(fileName);

            if (string.IsNullOrEmpty(ext) ||
                ext.Length < 2)
            {
                return false;
            }

            string[] allowedExt = new string[]{
            "jpg",
            "jpeg",
            "tif",
            "tiff",
            "bmp",
            "png","gif"};

            foreach (string allow in allowedExt)
            {
                if (ext.Substring(1).ToLower() == allow)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the same matching as IsFileTypeImage, for "doc" and "docx" only.
        /// </summary>
        public static bool IsFileTypeWordDocument(string fileName)
        {
            string ext = Path.GetExtension(fileName);

            if (string.IsNullOrEmpty(ext) ||
                ext.Length < 2)
            {
                return false;
            }

            string[] allowedExt = new string[]{
            "doc",
            "docx"};

            foreach (string allow in allowedExt)
            {
                if (ext.Substring(1).ToLower() == allow)
                {
                    return true;
                }
            }

            return false;
        }


    }
}
