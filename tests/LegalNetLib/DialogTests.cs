/*
 * Drives three LegalNetLib screens through their own inner controls, reached by field name,
 * against the database of the shared LegalDatabase fixture. The screens are the case tree with its
 * groups, child cases and search, the document list with its extension and word filters, and the
 * save dialog opened from DocWorkFlow. Through xUnit's collection, these tests share one fixture
 * instance with the other NetSign classes and do not run in parallel with them.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LegalNetLib.Data;
using LegalNetLib.Models;
using LegalNetLib.UIControls;
using LegalNetLib.UIForms;
using LegalNetLib.UIModels;
using LegalNetLib.WorkFlow;
using Xunit;

namespace NetSign.Tests.LegalNetLib
{
    /// <summary>
    /// The case tree, the document list and the save dialog, driven through their own controls.
    /// </summary>
    [Collection("NetSign")]
    public class DialogTests
    {
        private readonly LegalDatabase legal;

        public DialogTests(LegalDatabase legal)
        {
            this.legal = legal;
        }

        private static string[] Children(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void TreeListsGroupsOpenCasesAndFoldersAndSearchFindsClosedCases()
        {
            Ui.Run(() =>
            {
                using (var form = new Form())
                {
                    var tree = new MatterTree { Dock = DockStyle.Fill };
                    form.Controls.Add(tree);
                    form.Show();
                    var tv = Ui.Field<TreeView>(tree, "tv");
                    tv.SelectedNode = tv.Nodes[0];
                    tree.LoadData();
                    // Loading counts as done once a single root has more than three children, that
                    // is, the three fixed groups plus at least one case.
                    Ui.Pump(() => tv.Nodes.Count == 1 && tv.Nodes[0].Nodes.Count > 3);

                    TreeNode root = tv.Nodes[0];
                    // Nodes[3] is case 1001 and Nodes[4] is folder 2000, whose tag carries the
                    // FOLDER key.
                    Assert.Equal(new[] { "חדשים", "אחרונים", "מועדפים", "1001 כהן דוד תביעת נזיקין רכב", "2000  תיקיית גבייה" }, Children(root));
                    Assert.Equal(ViewMatterTreeItem.EnumKey.FOLDER, ((ViewMatterTreeItem)root.Nodes[4].Tag).Key);

                    // A case's children are expected only after the case is selected, so sub-case
                    // 1001-1 is checked after SelectedNode is set. The first group then lists that
                    // sub-case but not case 1002, which the search below finds.
                    tv.SelectedNode = root.Nodes[3];
                    Assert.Equal(new[] { "1001-1 כהן דוד ערעור" }, Children(root.Nodes[3]));
                    tv.SelectedNode = root.Nodes[0];
                    Assert.Contains("1001-1 כהן דוד ערעור", Children(root.Nodes[0]));
                    Assert.DoesNotContain("1002 כהן דוד חוזה שכירות", Children(root.Nodes[0]));

                    var search = Ui.Field<TextBox>(tree, "metroTextBox1");
                    search.Text = "שכירות";
                    // The search replaces the tree with one root holding only the match and
                    // selects a node whose key is RESULT.
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(search, new object[] { new KeyEventArgs(Keys.Enter) });
                    Assert.Equal(new[] { "1002 כהן דוד חוזה שכירות" }, Children(tv.Nodes[0]));
                    Assert.Equal(ViewMatterTreeItem.EnumKey.RESULT, ((ViewMatterTreeItem)tv.SelectedNode.Tag).Key);
                }
            });
        }

        [Fact]
        public void DocumentListKeepsTheAllowedExtensionsAndFiltersByTypedWords()
        {
            Ui.Run(() =>
            {
                foreach (var doc in new[] { "צוואה.docx", "תצהיר.doc", "סריקה.pdf" })
                    legal.Insert("INSERT INTO tblCaseAct (CaseID, ActKindID, ActTeur, DocPath, ActDate) VALUES (2, 1, @p0, @p1, '20260105')", doc.Split('.')[0], "/x/Docs/" + doc);

                using (var form = new Form())
                {
                    var docs = new MatterDocs { FilterExtentions = new[] { ".doc", ".docx" }, Dock = DockStyle.Fill };
                    form.Controls.Add(docs);
                    form.Show();
                    docs.ShowDocs(new ViewMatterTreeItem { Key = ViewMatterTreeItem.EnumKey.MATTER, ID = 2 });
                    var list = Ui.Field<ListView>(docs, "dv");
                    Assert.Equal(new[] { "צוואה", "תצהיר" }, list.Items.Cast<ListViewItem>().Select(i => ((ActModel)i.Tag).Subject).OrderBy(s => s));

                    var box = Ui.Field<TextBox>(docs, "metroTextBox1");
                    Ui.Pump(() => box.Visible);
                    // The row stays although 1001-1 is not in its subject, so a typed word can
                    // match something other than the subject. Clearing the box brings both rows
                    // back.
                    box.Text = "תצהיר 1001-1";
                    Assert.Equal(new[] { "תצהיר" }, list.Items.Cast<ListViewItem>().Select(i => ((ActModel)i.Tag).Subject));
                    box.Text = "";
                    Assert.Equal(2, list.Items.Count);
                }
            });
        }

        /// <summary>
        /// Once the save dialog's tree is filled, chooses case 1001 and saves.
        /// </summary>
        internal static bool SaveInTheFirstCase(frmSaveDoc form)
        {
            var tv = Ui.Field<TreeView>(Ui.Field<MatterTree>(form, "MatterTree"), "tv");
            // Returns false, changing nothing, until a single root holds at least four children.
            // Nodes[3] is the first node after the three groups, case 1001, whose ID the save test
            // expects to be 1.
            if (tv.Nodes.Count != 1 || tv.Nodes[0].Nodes.Count < 4)
                return false;
            tv.SelectedNode = tv.Nodes[0].Nodes[3];
            return Ui.Click(form, "שמור");
        }

        [Fact]
        public void SavingInACaseInsertsItsRowAndGivesTheDocumentsPath()
        {
            Ui.Run(() =>
            {
                // The handler is registered before the call that opens the save dialog.
                Ui.When<frmSaveDoc>(SaveInTheFirstCase);

                var flow = new DocWorkFlow();
                // The file name's leading number is replaced by the new act's ID. For example, if
                // MAX(ActID) is 57, the expected path is the shared folder plus \Docs\57_כתב
                // הגנה.docx; taking MAX as the new ID holds only if no other act is inserted in
                // between.
                string path = flow.SaveAsDocXInLegalDB(@"C:\docs\12_כתב הגנה.docx");

                Assert.Equal(DialogResult.OK, flow.Result);
                string id = new DataAccess().ExecuteScalar("SELECT MAX(ActID) FROM tblCaseAct");
                Assert.Equal(legal.SharedFolder + @"\Docs\" + id + "_כתב הגנה.docx", path);
                Assert.Equal(path, global::LegalNetLib.Core.Events.GetFileAttachedbyActID(int.Parse(id)));
                Assert.Equal("1", global::LegalNetLib.Core.Events.GetCaseIDbyActID(int.Parse(id)));
            });
        }
    }
}
