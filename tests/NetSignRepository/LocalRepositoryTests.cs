using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using NetSignRepository;
using NetSignRepository.Model;
using NetSignRepository.Shared;
using Xunit;

namespace NetSign.Tests.NetSignRepository
{
    [Collection("NetSign")]
    public class LocalRepositoryTests
    {
        [Fact]
        public void ValuesAreStoredAndReplaced()
        {
            // A double quote and an apostrophe check that the value survives storage unchanged.
            LocalRepository.SetValue(LocalRepository.RepositoryKey.UserName, "עו\"ד כהן's");
            Assert.Equal("עו\"ד כהן's", LocalRepository.GetValue(LocalRepository.RepositoryKey.UserName));
            LocalRepository.SetValue(LocalRepository.RepositoryKey.UserName, "לוי");
            Assert.Equal("לוי", LocalRepository.GetValue(LocalRepository.RepositoryKey.UserName));
            // Set without any call from this test.
            Assert.NotEmpty(LocalRepository.GetValue(LocalRepository.RepositoryKey.LicClientID));
        }

        [Fact]
        public void PleaDocRoundTripsThroughTheEntityStore()
        {
            var plea = new PleaDoc();
            plea.Plea.Name = "בקשה";
            plea.Documents.Add(new DocItem { Name = "נספח", FullName = "/tmp/a.pdf" });
            plea.Documents[0].TryParsePageSpan("1-2,4");
            // Saving twice under one path replaces the stored entity; the path holds an
            // apostrophe.
            LocalRepository.SaveEntity(plea, "/docs/o'brien.docx");
            plea.Plea.Name = "בקשה מתוקנת";
            LocalRepository.SaveEntity(plea, "/docs/o'brien.docx");

            var stored = LocalRepository.GetEntity<PleaDoc>("/docs/o'brien.docx");
            Assert.Equal("בקשה מתוקנת", stored.Plea.Name);
            Assert.Equal("1-2,4", stored.Documents[0].PageSpanToString());
            // An unknown path gives null, not an empty entity.
            Assert.Null(LocalRepository.GetEntity<PleaDoc>("/docs/none.docx"));
        }

        [Fact]
        public void SignActionsAreCounted()
        {
            // Counted relative to the start, since other tests log signings too.
            int before = LocalRepository.GetLogSignCount(1);
            LocalRepository.LogSignAction("a.pdf");
            LocalRepository.LogSignAction("b.pdf");
            Assert.Equal(before + 2, LocalRepository.GetLogSignCount(1));
        }

        [Fact]
        public void AnUpdateTurnedIntoAnInsertAddsItsRow()
        {
            // Converted to an insert, the item adds a CONVERTED row whatever the WHERE clause
            // matches.
            var update = new UpdateCommand("LogDB") { WhereStatement = "Title = 'X'" };
            update.Items.Add(new UpdateItem("Title", "CONVERTED", BaseCommandItem.enmDataTypes.dtText));
            using (var db = new DataAccess())
            {
                db.ExecuteNonQuery(update.ConvertToInsert().ToString());
                Assert.NotEqual("0", db.ExecuteScalar("SELECT COUNT(*) FROM LogDB WHERE Title = 'CONVERTED'"));
            }
        }

        [Fact]
        public void ValidatorRefusesAStoredUserWithoutAValidLicence()
        {
            // With an email stored, the validator needs a licence file.
            LocalRepository.SetValue(LocalRepository.RepositoryKey.UserEmail, "user@office.example");
            var licence = Path.Combine(Helper.CommonPath, "ns.lic");
            File.Delete(licence);
            Assert.False(new AppValidator().AssertValid(true));

            // A licence holding a name but no key is still refused. With no public key stored,
            // extraction returns this error code.
            File.WriteAllText(licence, "<license><name>1234</name></license>");
            Assert.False(new AppValidator().AssertValid(true));
            Assert.Equal("ERROR_PUBLIC_KEY_IN_DB_EMPTY", new AppValidator().ExtractLicKeyFromLicFile());
        }
    }

    public class StringCipherTests
    {
        [Fact]
        public void DecryptsWithTheSamePassPhraseOnly()
        {
            string secret = StringCipher.Encrypt("ok שלום", "cpu-1");
            Assert.Equal("ok שלום", StringCipher.Decrypt(secret, "cpu-1"));

            string other;
            // A wrong pass phrase may throw or give other text; either passes.
            try { other = StringCipher.Decrypt(secret, "cpu-2"); }
            catch (CryptographicException) { other = null; }
            Assert.NotEqual("ok שלום", other);
        }
    }

    public class PageSpanTests
    {
        /// <summary>
        /// "5-3" parses but yields no pages and prints as written. "3-5-7" parses yet keeps
        /// nothing. One non-number fails the whole span. Spaces, empty parts and the open range
        /// "4-" are dropped.
        /// </summary>
        [Theory]
        [InlineData("1-3, 5", true, new[] { 1, 2, 3, 5 }, "1-3,5")]
        [InlineData("5-3", true, new int[0], "5-3")]
        [InlineData("3-5-7", true, new int[0], "")]
        [InlineData("1,a", false, new int[0], "")]
        [InlineData("2,,4-", true, new[] { 2 }, "2")]
        public void SpansParseExpandAndPrint(string span, bool parsed, int[] pages, string printed)
        {
            var item = new DocItem();
            Assert.Equal(parsed, item.TryParsePageSpan(span));
            // Any span text, even one that fails, leaves AllPages off.
            Assert.False(item.AllPages);
            Assert.Equal(pages, item.PageSpanToIntArray());
            Assert.Equal(printed, item.PageSpanToString());
        }

        [Fact]
        public void NoSpanMeansAllPagesAndClearsEarlierSpans()
        {
            var item = new DocItem();
            item.TryParsePageSpan("2");
            // An empty span parses, turns AllPages on and drops the pages left from "2".
            Assert.True(item.TryParsePageSpan(""));
            Assert.True(item.AllPages);
            Assert.Empty(item.Pages);
        }
    }
}
