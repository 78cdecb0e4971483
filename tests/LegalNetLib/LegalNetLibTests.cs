using System;
using System.IO;
using System.Linq;
using LegalNetLib.Core;
using LegalNetLib.Data;
using LegalNetLib.Models;
using Xunit;

namespace NetSign.Tests.LegalNetLib
{
    /// <summary>
    /// The collection runs its tests one at a time and hands in the shared database, since they all
    /// use the same registry settings and tables.
    /// </summary>
    [Collection("NetSign")]
    public class LegalNetLibTests
    {
        private readonly LegalDatabase legal;

        public LegalNetLibTests(LegalDatabase legal)
        {
            this.legal = legal;
        }

        [Fact]
        public void RegistryKeysAreCreatedReadAndChanged()
        {
            // The first read creates the key with its default. A later default is ignored once the
            // key exists.
            Assert.Equal("9", RegData.GetValue("CaseManagerTreeFontSize_x", "9"));
            Assert.Equal("9", RegData.GetValue("CaseManagerTreeFontSize_x", "12"));
            // An apostrophe and a space check that the value is stored as given.
            RegData.SetValue("CaseManagerTreeFontSize_x", "O'Neil 14");
            Assert.Equal("O'Neil 14", RegData.GetValue("CaseManagerTreeFontSize_x"));
        }

        [Fact]
        public void DocumentRowsAreInsertedListedNewestFirstUpdatedAndDeleted()
        {
            using (var db = new DataAccess())
            {
                // Only the older row gets a date. The newer one is expected back with today's
                // date.
                var older = new ActDocument { CaseID = 4, Subject = "מכתב", DateCreated = new DateTime(2026, 3, 1) };
                older.PersistToDB(db);
                var newer = new ActDocument { CaseID = 4, Subject = "כתב תביעה", FromName = "כהן" };
                newer.PersistToDB(db);
                // Ids are handed out on insert and rise with each row.
                Assert.True(newer.ID > older.ID && older.ID > 0);

                newer.Attachment = @"\\server\legal\Docs\x.docx";
                newer.UpdateDocPath(db);
                var items = new ActDocument().GetItems(4).ToList();
                Assert.Equal(new[] { newer.ID, older.ID }, items.Select(i => i.ID));
                Assert.Equal("מסמך", items[0].ActKindName);
                Assert.Equal(DateTime.Today, items[0].DateCreated);
                Assert.Equal(new DateTime(2026, 3, 1), items[1].DateCreated);
                Assert.Equal(newer.Attachment, items[0].Attachment);
                // The case number comes from the case row: case 4 is "1002".
                Assert.Equal("1002", items[0].CaseNumber);

                older.DeleteFromDB(db);
                Assert.Equal(new[] { newer.ID }, new ActDocument().GetItems(4).Select(i => i.ID));
            }
        }

        [Fact]
        public void CaseSearchFindsByNumberAndBySubjectWord()
        {
            using (var db = new DataAccess())
            {
                var matters = new Matters(db);
                // "1001" also matches the child case "1001-1", so only membership is checked.
                Assert.Contains("1", matters.GetCaseSearchCaseIdList("1001").Split(','));
                Assert.Equal(new[] { "1" }, matters.GetCaseSearchCaseIdList("נזיקין").Split(','));
                // No match gives "0", not an empty string.
                Assert.Equal("0", matters.GetCaseSearchCaseIdList("אין-כזה"));
            }
        }

        [Fact]
        public void PermissionsAreReadFromTheUsersOwnerRow()
        {
            // Each flag mirrors the owner row inserted for User.
            Assert.True(Authorize.GetAuthValue(Authorize.enumAuthKey.AuthReportsDeny));
            Assert.False(Authorize.GetAuthValue(Authorize.enumAuthKey.AuthCaseNewDeny));
            Assert.True(Authorize.GetAuthValue(Authorize.enumAuthKey.AuthOptionsDeny));
            Assert.False(Authorize.GetAuthValue(Authorize.enumAuthKey.BlockInOutEdit));
            Assert.False(Authorize.GetAuthValue(Authorize.enumAuthKey.AuthAlertRetainer));
        }

        [Fact]
        public void DatesAreWrittenForStorageWithTheirMilliseconds()
        {
            Assert.Equal("2026-03-01 14:05:07.250", global::LegalNetLib.Shared.Helper.ToSqliteDateTime(new DateTime(2026, 3, 1, 14, 5, 7, 250)));
        }

        [Fact]
        public void ImportedFileMovesIntoTheSharedFolderUnderItsNewRow()
        {
            string source = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            File.WriteAllText(source, "scan");

            int id;
            // Disposed before the checks, so the import has finished with the file.
            using (var events = new Events(true))
                id = events.ImportFileAsEventDoc(source, 1, "סריקה", true);

            Assert.True(id > 0);
            // The source is moved, not copied.
            Assert.False(File.Exists(source));
            string stored = Events.GetFileAttachedbyActID(id);
            // Backslashes become slashes so GetFileName splits the path on this platform; the name
            // starts with the new row's id and "_".
            Assert.StartsWith(id + "_", Path.GetFileName(stored.Replace('\\', '/')));
            Assert.Equal("scan", File.ReadAllText(stored));
            Assert.Equal("1", Events.GetCaseIDbyActID(id));
            Assert.Equal("סריקה", Events.GetFileNameWithoutExtAndActID(stored.Replace('\\', '/')));
        }

        [Fact]
        public void PathsFromAnotherComputerAreMappedOntoTheSharedFolder()
        {
            Directory.CreateDirectory(legal.SharedFolder + "/Docs");
            File.WriteAllText(legal.SharedFolder + "/Docs/7_letter.docx", "x");

            // Everything after the other computer's share is placed under SharedFolder, joined
            // with backslashes. A path whose mapped file does not exist throws, whether the folder
            // or the file differs.
            Assert.Equal(legal.SharedFolder + @"\Docs\7_letter.docx", Events.GetFixedPathForLocalComputer(@"\\office-pc\Legal\Docs\7_letter.docx"));
            Assert.Throws<FileNotFoundException>(() => Events.GetFixedPathForLocalComputer(@"\\office-pc\Legal\Other\7_letter.docx"));
            Assert.Throws<FileNotFoundException>(() => Events.GetFixedPathForLocalComputer(@"\\office-pc\Legal\Docs\8_none.docx"));
        }
    }
}
