// Stand-in for the Legal program's COM bridge: it hands its calls on to LegalNetLib's open and
// save dialogs, and reports ErrorNoLegal when the case database can't be reached.
using System;
using System.IO;
using System.Text.RegularExpressions;
using LegalNetLib.Core;
using LegalNetLib.Data;
using LegalNetLib.WorkFlow;

namespace LegalComBridge
{
    public class Bridge : IDisposable
    {
        public bool ErrorNoLegal { get; private set; }
        public bool DocAddActIDFlag { get; private set; }
        public int DocAddActIDValue { get; private set; }

        /// <summary>
        /// The local path of the document chosen in Legal's open dialog; empty on cancel.
        /// </summary>
        public string DocOpen(bool allFileTypes)
        {
            if (!LegalReachable())
                return "";
            var document = new DocWorkFlow().OpenDiaolgDocXInWordApp();
            return document == null || string.IsNullOrEmpty(document.Attachment) ? "" : Events.GetFixedPathForLocalComputer(document.Attachment);
        }

        /// <summary>
        /// Files the document as a new row in the case chosen in Legal's save dialog, and gives the
        /// path to save it at; empty on cancel.
        /// </summary>
        public string DocSaveAs(string fileName)
        {
            if (!LegalReachable())
                return "";
            string path = new DocWorkFlow().SaveAsDocXInLegalDB(fileName);
            Match actID = Regex.Match(Path.GetFileName(path.Replace('\\', '/')), @"^(\d+)_");
            DocAddActIDFlag = actID.Success;
            DocAddActIDValue = actID.Success ? int.Parse(actID.Groups[1].Value) : 0;
            return path;
        }

        private bool LegalReachable()
        {
            try
            {
                new DataAccess().Dispose();
                ErrorNoLegal = false;
            }
            catch (Exception)
            {
                ErrorNoLegal = true;
            }
            return !ErrorNoLegal;
        }

        public void Dispose()
        {
        }
    }
}
