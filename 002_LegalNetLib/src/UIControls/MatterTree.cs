using LegalNetLib.Core;
using LegalNetLib.Data;
using LegalNetLib.Shared;
using LegalNetLib.UIModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace LegalNetLib.UIControls
{
    /// <summary>
    /// tree view control for case manager
    /// </summary>
    public partial class MatterTree : UserControl
    {

        #region private members

        /// <summary>
        /// last selected tree view node
        /// </summary>
        private TreeNode LastSelectedNode;
        /// <summary>
        /// store query search for case located by zohe string
        /// </summary>
        private string SearchQuery = string.Empty;
        /// <summary>
        /// sort case as saved in regdata
        /// </summary>
        private int caseSortType;
        /// <summary>
        /// show closed case in tree as saved in regdata
        /// </summary>
        private bool showCloseCaseInTree;
        /// <summary>
        /// hide hozlap cases in tree as saved in regdata
        /// </summary>
        private bool hideHozlapCases;
        /// <summary>
        /// smart search for case in zohe string
        /// </summary>
        private bool smartSearchCaseZohe;
        /// <summary>
        /// smart search resultes show only parent cases
        /// </summary>
        private bool smartSearchCaseParentOnly;
        /// <summary>
        /// tree case hide customer name in regdata
        /// </summary>
        private bool treeHideCustOnSubject;
        /// <summary>
        /// used to determine if F6 was pressed while focus is inside the search textbox
        /// </summary>
        private bool F6Pressed;
        /// <summary>
        /// prevent node refill when true
        /// </summary>
        private bool freezeNodeRefill;
        /// <summary>
        /// prevent node expand on select when true
        /// </summary>
        private bool freezeNodeExpendOnSelect;

        /// <summary>
        /// store DataAccess object so it can be re-used through the lifetime of MatterTree object
        /// </summary>
        private DataAccess db;

        #endregion

        #region public events

        /// <summary>
        /// raised when a matter/case is selected in tree view
        /// </summary>
        public event EventHandler<MatterSelectedEventArgs> MatterSelected;
        /// <summary>
        /// Raised at the end of LoadData, before the queued tree rebuild has run.
        /// </summary>
        public event EventHandler<EventArgs> MatterTreeLoaded;

        #endregion

        /// <summary>
        /// .ctor
        /// </summary>
        public MatterTree()
        {
            InitializeComponent();

            // The search box stays hidden until InitTree has built the tree and set the image
            // list.
            metroTextBox1.Visible = false;
            this.Disposed += MatterTree_Disposed;
            tv.AfterSelect += tv_AfterSelect;
            metroTextBox1.KeyDown += metroTextBox1_KeyDown;

            tv.RightToLeft = RightToLeft.Yes;
            tv.RightToLeftLayout = true;

            // Placeholder shown until the InitTree queued by LoadData clears the nodes.
            tv.Nodes.Add("מעדכן רשימת תיקים. אנא המתן...");
        }

        /// <summary>
        /// class objects clean up
        /// </summary>
        private void MatterTree_Disposed(object sender, EventArgs e)
        {
            if (db != null)
            {
                // After disposal db is null, so any later fill through GetItems would throw.
                db.CloseConnection();
            }
            db = null;
        }

        /// <summary>
        /// trigger zohe search on ENTER or F6 keys
        /// </summary>
        private void metroTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // F6Pressed is reset on every other key, so only the key that starts the search
            // decides the F6 flag passed to GetCaseSearchCaseIdList.
            if (e.KeyData == Keys.F6)
            {
                F6Pressed = true;
            }
            else
            {
                F6Pressed = false;
            }

            if (e.KeyData == Keys.Enter || e.KeyData == Keys.F6)
            {
                // Enter or F6 on an empty box restores the normal tree instead of searching.
                if (string.IsNullOrEmpty(metroTextBox1.Text))
                {
                    InitTree();
                }
                else
                {
                    InitSearch(metroTextBox1.Text);
                }
            }
        }

        /// <summary>
        /// finalizer, detach event handlers
        /// </summary>
        ~MatterTree()
        {
            tv.AfterSelect -= tv_AfterSelect;
            metroTextBox1.KeyDown -= metroTextBox1_KeyDown;
        }

        /// <summary>
        /// load initial data from config or db
        /// </summary>
        public void LoadData()
        {
            try
            {
                // The settings are read first because BuildSQL and GetItems use them when the
                // queued fill runs.
                caseSortType = Helper.nzInt(RegData.GetValue("CaseSortType", "0"));
                showCloseCaseInTree = Helper.nzBool(RegData.GetValue("ShowCloseCaseInTree", "0"));
                smartSearchCaseZohe = Helper.nzBool(RegData.GetValue("SmartSearchCaseZohe", "0"));
                smartSearchCaseParentOnly = Helper.nzBool(RegData.GetValue("SmartSearchCaseParentOnly", "0"));
                treeHideCustOnSubject = Helper.nzBool(RegData.GetValue("TreeHideCustOnSubject", "0"));
                // This flag comes from the user's authorization rather than RegData. When it is
                // true, every query, search included, leaves out the SueKind list in BuildSQL.
                hideHozlapCases = Helper.nzBool(Authorize.GetAuthValue(Authorize.enumAuthKey.AuthHozlapCaseListDeny));
                
                ThemeTreeView();
                // The DataAccess object must exist before InitTree queues a fill, since GetItems
                // reads through db.
                InitDB();
                InitTree();
                // ThemeTreeView and InitTree only queue their work with BeginInvoke, so this event
                // is raised before the tree is rebuilt. BeginInvoke needs the tree's window handle
                // to exist, so LoadData cannot run before the control is created.
                OnMatterTreeLoaded(EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// initialize DataAccess object if not already created, subsequent calls to this method will do nothing
        /// </summary>
        private void InitDB()
        {
            if (db == null)
            {
                // One DataAccess is kept for the life of the control, so repeated LoadData calls
                // reuse it.
                db = new DataAccess();
            }
        }

        /// <summary>
        /// build and execute a search result set based on the zohe string and searge according to config settings
        /// </summary>
        private void InitSearch(string query)
        {
            SearchQuery = query;

            if (tv.Nodes != null)
            {
                tv.Nodes.Clear();
            }

            // GetImageByKey needs tv.ImageList, which is only set inside InitTree. This method is
            // reached from the search box, which only becomes visible in InitTree. Selecting this
            // root later runs InitTree, which restores the normal tree and clears SearchQuery.
            var root = new TreeNode("כל התיקים", GetImageByKey("root"), GetImageByKey("root"))
            {
                Tag = new LegalNetLib.UIModels.ViewMatterTreeItem()
                {
                    Key = LegalNetLib.UIModels.ViewMatterTreeItem.EnumKey.ROOT
                },
            };

            // rootSearch is never added to the tree. It only carries the ROOTSEARCH key, so that
            // GetNodeTreeChildItems runs the search query. Its results go straight under the root,
            // so the search tree has no new, recent or favourite groups.
            var rootSearch = new TreeNode("תוצאות חיפוש")
            {
                Tag = new LegalNetLib.UIModels.ViewMatterTreeItem()
                {
                    Key = LegalNetLib.UIModels.ViewMatterTreeItem.EnumKey.ROOTSEARCH
                }
            };
            var nodes = GetNodeTreeChildItems(rootSearch);
            root.Nodes.AddRange(nodes);

            tv.Nodes.Add(root);
            root.Expand();
            if (root.Nodes.Count > 0)
            {
                freezeNodeExpendOnSelect = true;
                // Selecting the first result loads its sub-cases through tv_AfterSelect.
                // freezeNodeExpendOnSelect keeps that node collapsed, so the result list stays in
                // view.
                tv.SelectedNode = root.Nodes[0];
                freezeNodeExpendOnSelect = false;
            }
        }

        /// <summary>
        /// initialize tree view
        /// </summary>
        private void InitTree()
        {
            //configure
            MethodInvoker mi = new MethodInvoker(() =>
            {
                // The image list is assigned before any GetImageByKey call in this block, which
                // would otherwise throw on a null ImageList.
                tv.ImageList = imageList1;
                SearchQuery = string.Empty;

                //root
                var children = new List<TreeNode>() {
                    new TreeNode("חדשים", GetImageByKey("yellowClosed"), GetImageByKey("yellowOpened"))
                    {
                        Tag = new LegalNetLib.UIModels.ViewMatterTreeItem()
                        {
                            Key = LegalNetLib.UIModels.ViewMatterTreeItem.EnumKey.NEWLY
                        },
                    },
                    new TreeNode("אחרונים", GetImageByKey("yellowClosed"), GetImageByKey("yellowOpened"))
                    {
                        Tag = new LegalNetLib.UIModels.ViewMatterTreeItem()
                        {
                            Key = LegalNetLib.UIModels.ViewMatterTreeItem.EnumKey.RECENT
                        },
                    },
                    new TreeNode("מועדפים", GetImageByKey("yellowClosed"), GetImageByKey("yellowOpened"))
                    {
                        Tag = new LegalNetLib.UIModels.ViewMatterTreeItem()
                        {
                            Key = LegalNetLib.UIModels.ViewMatterTreeItem.EnumKey.FAVORITES
                        },
                    },
                };

                // The three group nodes are passed in first, so the top-level cases added below
                // always follow them.
                var root = new TreeNode("כל התיקים", GetImageByKey("root"), GetImageByKey("root"), children.ToArray())
                {
                    Tag = new LegalNetLib.UIModels.ViewMatterTreeItem()
                    {
                        Key = LegalNetLib.UIModels.ViewMatterTreeItem.EnumKey.ROOT
                    },
                };

                //root childs
                var nodes = GetNodeTreeChildItems(root);
                // Top-level cases get no children here. Each one loads its sub-cases when it is
                // selected.
                root.Nodes.AddRange(nodes);

                //init
                root.Expand();

                if (tv.Nodes != null)
                {
                    tv.Nodes.Clear();
                }

                tv.Nodes.Add(root);

                //show matter search textbox
                metroTextBox1.Visible = true;

                //mark for set on select event
                freezeNodeRefill = true;
                // freezeNodeRefill stays true while the root is selected, so tv_AfterSelect raises
                // MatterSelected but skips RefillNodeChildren. Without it, the ROOT check there
                // would call InitTree again, and every rebuild would queue another rebuild.
                tv.SelectedNode = root;
                freezeNodeRefill = false;
            });

            //invoke
            tv.BeginInvoke(mi);
        }

        /// <summary>
        /// apply theme to tree control according to config values
        /// </summary>
        private void ThemeTreeView()
        {
            //configure
            MethodInvoker mi = new MethodInvoker(() =>
            {
                tv.RightToLeft = RightToLeft.Yes;
                tv.RightToLeftLayout = true;
                tv.ShowRootLines = false;
                tv.ShowPlusMinus = false;
                tv.HideSelection = false;

                // Sizes below 9 are raised to 9; for example, a stored 7 gives a 9-point Arial
                // font.
                double v = Helper.nzDbl(RegData.GetValueProfile("CaseManagerTreeFontSize", "9"));
                if (v < 9)
                {
                    v = 9;
                }

                tv.Font = new System.Drawing.Font("Arial", (float)v);
            });

            //invoke
            tv.BeginInvoke(mi);
        }

        /// <summary>
        /// setup selected tree node children in lazy list manner
        /// </summary>
        /// <param name="parent">parent tree node</param>
        private void RefillNodeChildren(TreeNode parent)
        {
            //if root then refresh tree
            if ((tv.SelectedNode.Tag as LegalNetLib.UIModels.ViewMatterTreeItem).Key == LegalNetLib.UIModels.ViewMatterTreeItem.EnumKey.ROOT)
            {
                // Selecting the root rebuilds the whole tree instead of refilling it. This check
                // reads tv.SelectedNode, which is the same node as parent when called from
                // tv_AfterSelect.
                InitTree();
                return;
            }

            //dont refresh when selectd is already active
            if (LastSelectedNode == parent)
            {
                // Reselecting the current node does not requery. Selecting another node and coming
                // back does, and the Clear below drops the old children first.
                return;
            }

            //not display folder in newly node
            if ((parent.Parent.Tag as LegalNetLib.UIModels.ViewMatterTreeItem).Key == LegalNetLib.UIModels.ViewMatterTreeItem.EnumKey.NEWLY)
            {
                // Cases listed under the new, recent and favourite groups never load sub-cases.
                // The root was handled above, so parent.Parent is not null here.
                return;
            }

            //not display folder in recent node
            if ((parent.Parent.Tag as LegalNetLib.UIModels.ViewMatterTreeItem).Key == LegalNetLib.UIModels.ViewMatterTreeItem.EnumKey.RECENT)
            {
                return;
            }

            //not display folder in favorites node
            if ((parent.Parent.Tag as LegalNetLib.UIModels.ViewMatterTreeItem).Key == LegalNetLib.UIModels.ViewMatterTreeItem.EnumKey.FAVORITES)
            {
                return;
            }

            //populate children
            parent.Nodes.Clear();
            // BuildSQL takes the ID for MATTER, FOLDER and RESULT keys from tv.SelectedNode, so
            // parent must be the selected node when this runs.
            var nodes = GetNodeTreeChildItems(parent);
            parent.Nodes.AddRange(nodes);

            // InitSearch sets freezeNodeExpendOnSelect so that the first result is filled but left
            // collapsed.
            if (!freezeNodeExpendOnSelect)
            {
                //expend
                parent.Expand();
            }
        }

        /// <summary>
        /// for a given parent tree node build its children
        /// </summary>
        /// <param name="parent">parent tree node</param>
        /// <returns>derived children</returns>
        private TreeNode[] GetNodeTreeChildItems(TreeNode parent)
        {
            //get instance object
            var instance = (ViewMatterTreeItem)parent.Tag;

            //get items
            var items = GetItems(instance.Key, instance.ID);

            //build
            var nodes = new List<TreeNode>();
            foreach (var item in items)
            {
                // Cases default to blue images and switch to the opened image when selected.
                var node = new TreeNode(item.Text, GetImageByKey("blueClosed"), GetImageByKey("blueOpened"))
                {
                    Tag = item,
                };

                //folder is always yellow
                if (item.Key == LegalNetLib.UIModels.ViewMatterTreeItem.EnumKey.FOLDER)
                {
                    // Folders and search results use the closed image for both states, so their
                    // icon does not change on selection.
                    node.ImageIndex = GetImageByKey("yellowClosed");
                    node.SelectedImageIndex = GetImageByKey("yellowClosed");
                }

                //result is always white
                if (item.Key == LegalNetLib.UIModels.ViewMatterTreeItem.EnumKey.RESULT)
                {
                    node.ImageIndex = GetImageByKey("whiteClosed");
                    node.SelectedImageIndex = GetImageByKey("whiteClosed");
                }

                nodes.Add(node);
            }

            return nodes.ToArray();
        }

        /// <summary>
        /// fetch sub child items for a given node in key
        /// </summary>
        /// <param name="nodeKey">the node key</param>
        /// <param name="caseID">optional: caseid when this is a child node</param>
        /// <returns>derived sub items list</returns>
        private List<ViewMatterTreeItem> GetItems(ViewMatterTreeItem.EnumKey nodeKey, int caseID = 0)
        {
            //build sql
            var sql = BuildSQL(nodeKey, caseID);

            var items = new List<ViewMatterTreeItem>();
            // The SQL from BuildSQL must return CaseID, CaseNum, CaseSubject, Cname, IDnum and
            // SueKind, and both SELECT variants do.
            var reader = db.ExecuteReader(sql, 0);
            while (reader.Read())
            {
                var item = new ViewMatterTreeItem();
                item.ID = Helper.nzInt(reader["CaseID"]);
                item.CaseNum = Helper.nzStr(reader["CaseNum"]);
                item.Subject = Helper.nzStr(reader["CaseSubject"]);
                item.ClientName = Helper.nzStr(reader["Cname"]);
                item.TzNum = Helper.nzStr(reader["IDnum"]);
                item.CaseTypeID = Helper.nzInt(reader["SueKind"]);

                //determine is result
                if (nodeKey == ViewMatterTreeItem.EnumKey.ROOTSEARCH)
                {
                    // Every row under a search becomes RESULT, whatever its SueKind, so its icon
                    // and child query follow the RESULT rules.
                    item.Key = ViewMatterTreeItem.EnumKey.RESULT;
                }
                else
                {
                    //determine is folder
                    if (item.CaseTypeID == 77)
                    {
                        // Outside a search, rows with SueKind 77 become folders and all others
                        // become matters.
                        item.Key = ViewMatterTreeItem.EnumKey.FOLDER;
                    }
                    else
                    {
                        item.Key = ViewMatterTreeItem.EnumKey.MATTER;
                    }
                }

                //determine display
                if (treeHideCustOnSubject == true && !string.IsNullOrEmpty(item.Subject))
                {
                    // With TreeHideCustOnSubject set, the client name is dropped only when a
                    // subject exists. Case 1203 with subject "Appeal" shows "1203 Appeal"; with an
                    // empty subject it falls back to the three-part form.
                    item.Text = string.Format("{0} {1}", item.CaseNum, item.Subject);
                }
                else
                {
                    item.Text = string.Format("{0} {1} {2}", item.CaseNum, item.ClientName, item.Subject);
                }

                items.Add(item);
            }
            reader.Dispose();

            //set sort order in client side as results set may contain variable length zohe digits
            if (nodeKey == ViewMatterTreeItem.EnumKey.ROOTSEARCH)
            {
                // Search results drop SueKind 77 rows, then case numbers starting with the query
                // move to the top. The bool sort puts true first and LINQ ordering is stable, so
                // each group keeps the SQL ORDER BY order. For example, with query "12", case 1203
                // comes before 3120.
                items = items.Where(x => x.CaseTypeID != 77).OrderByDescending(x => x.CaseNum.ToLowerInvariant().StartsWith(SearchQuery.ToLowerInvariant())).ToList();
            }

            return items;
        }

        /// <summary>
        /// build sql select command based on provided case sort type config and node key
        /// </summary>
        /// <param name="nodeKey">key of tree node</param>
        /// <param name="caseID">caseid when this is a child node</param>
        /// <returns>derived sql</returns>
        private string BuildSQL(ViewMatterTreeItem.EnumKey nodeKey, int caseID = 0)
        {
            string sql = string.Empty;
            
            //Bank
            if (caseSortType == 5 || caseSortType == 7)
            {
                // The INNER JOIN to tblBankSueKind leaves out cases whose SueKind has no row
                // there; the other variant keeps them.
                sql = "SELECT tblCase.CaseID, tblCase.CaseNum, tblCase.CaseSubject, tblCustomer.Lname + N' ' + tblCustomer.Pname AS Cname, tblCase.CaseFilePath, tOther.Lname + N' ' + tOther.Pname AS CnameOther,NodeCaption,tblCustomer.IDnum,tblBankSueKind.SueKindTeur,SueKind,OtherLawCaseNum\r\n                      FROM ((tblCase LEFT JOIN tblCustomer ON tblCase.CustomerID = tblCustomer.CustomerID) LEFT JOIN tblCustomer AS tOther ON tblCase.LeasCustID = tOther.CustomerID) INNER JOIN tblBankSueKind ON tblCase.SueKind = tblBankSueKind.SueID\r\n                ";
            }
            //CivilLaw, TaxMuni
            else
            {
                sql = "SELECT tblCase.CaseID, tblCase.CaseNum, tblCase.CaseSubject, tblCustomer.Lname + N' ' + tblCustomer.Pname AS Cname, tblCase.CaseFilePath, tOther.Lname + N' ' + tOther.Pname AS CnameOther,NodeCaption,tblCustomer.IDnum,SueKind,OtherLawCaseNum\r\n                      FROM (tblCase LEFT JOIN tblCustomer ON tblCase.CustomerID = tblCustomer.CustomerID) LEFT JOIN tblCustomer AS tOther ON tblCase.LeasCustID = tOther.CustomerID\r\n                ";
            }

            // Each key below sets one WHERE clause, and later filters are appended to it with AND.
            // Search skips the closed-case filter, so its results include closed cases. The group
            // keys use ID lists from Matters. MATTER, FOLDER and RESULT read tv.SelectedNode
            // rather than the caseID argument.
            var where = string.Empty;

            //prepare where clause
            //root node, display all root cases (no parent)
            if (nodeKey == ViewMatterTreeItem.EnumKey.ROOT)
            {
                where = string.Format(" WHERE (CaseParentID IS NULL OR CaseParentID=0)");
            }

            //a node, display addtions
            if (nodeKey == ViewMatterTreeItem.EnumKey.NEWLY)
            {
                where = string.Format("WHERE CaseID IN({0})", Matters.GetCaseNewlyAddedCaseIdList());
            }

            //r node, display recents
            if (nodeKey == ViewMatterTreeItem.EnumKey.RECENT)
            {
                where = string.Format("WHERE CaseID IN({0})", Matters.GetCaseRecentCaseIdList());
            }

            //m node, display favorites
            if (nodeKey == ViewMatterTreeItem.EnumKey.FAVORITES)
            {
                where = string.Format("WHERE CaseID IN({0})", Matters.GetCaseFavoritesCaseIdList());
            }

            //search results
            if (nodeKey == ViewMatterTreeItem.EnumKey.ROOTSEARCH)
            {
                where = string.Format("WHERE CaseID>0");
            }

            //matter node, display by parents case id
            if (nodeKey == ViewMatterTreeItem.EnumKey.MATTER)
            {
                where = string.Format("WHERE CaseParentID={0}", (tv.SelectedNode.Tag as ViewMatterTreeItem).ID);
            }

            //folder, display by parents caseid
            if (nodeKey == ViewMatterTreeItem.EnumKey.FOLDER)
            {
                where = string.Format("WHERE CaseParentID={0}", (tv.SelectedNode.Tag as ViewMatterTreeItem).ID);
            }

            //result
            if (nodeKey == ViewMatterTreeItem.EnumKey.RESULT)
            {
                where = string.Format("WHERE CaseParentID={0}", (tv.SelectedNode.Tag as ViewMatterTreeItem).ID);
            }

            //show closed cases?
            if (nodeKey != ViewMatterTreeItem.EnumKey.ROOTSEARCH && showCloseCaseInTree == false)
            {
                where += " AND (CaseStatus IS NULL OR CaseStatus<>N'סגור')";
            }

            //hide hozlap cases?
            if (hideHozlapCases == true)
            {
                where += " AND (SueKind NOT IN(56,57,58,59,60,61,62,63,64,68,78,79,80,81,82,83,84,85,86,87,88,89,90,91,92,93,94,95,96,97))";
            }

            //smart search in zohe string
            if (!string.IsNullOrEmpty(SearchQuery) && nodeKey == ViewMatterTreeItem.EnumKey.ROOTSEARCH)
            {
                // The search restriction is added only for ROOTSEARCH with a non-empty query. The
                // F6 flag and the parent-only setting are passed on to GetCaseSearchCaseIdList.
                var cMatter = new Matters(db);
                where += string.Format(" AND tblCase.CaseID IN({0})", cMatter.GetCaseSearchCaseIdList(SearchQuery, F6Pressed, smartSearchCaseParentOnly));
                cMatter = null;
            }

            //prepare order by clause
            var orderBy = string.Empty;
            // Sort type 2 orders by the main customer's last and first name, then case number.
            // Every other value orders by CaseNumSort alone.
            if (caseSortType == 2)
            {
                orderBy = " ORDER BY tblCustomer.Lname,tblCustomer.Pname, CaseNumSort";
            }
            else
            {
                orderBy = " ORDER BY CaseNumSort";
            }

            //assemble
            sql += where;
            sql += orderBy;

            return sql;
        }
        
        /// <summary>
        /// tree view node selected, mark item as active, expand its children or execute search, raise MatterSelected event
        /// </summary>
        private void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The placeholder shown before the tree loads has no item behind it.
            if (e.Node.Tag == null) return;

            //notify selection
            OnMatterSelected(new MatterSelectedEventArgs()
            {
                Matter = (ViewMatterTreeItem)e.Node.Tag
            });

            // The refill runs before LastSelectedNode is updated, because RefillNodeChildren
            // compares the new node with the previous selection. MatterSelected has already been
            // raised, so handlers see the node before its children are loaded.
            if (!freezeNodeRefill)
            {
                //fill node children in lazy mode
                RefillNodeChildren(e.Node);
            }

            //remember node
            LastSelectedNode = e.Node;
        }

        #region protected events

        /// <summary>
        /// raise MatterSelected event
        /// </summary>
        protected virtual void OnMatterSelected(MatterSelectedEventArgs e)
        {
            if (MatterSelected != null)
                MatterSelected(this, e);
        }

        protected virtual void OnMatterTreeLoaded(EventArgs e)
        {
            if (MatterTreeLoaded != null)
            {
                MatterTreeLoaded(this, e);
            }
        }

        #endregion

        /// <summary>
        /// get image index from imagelist by unique key
        /// </summary>
        /// <param name="key">keys is mapped in imagelist designer</param>
        /// <returns>index of image in imagelist</returns>
        private int GetImageByKey(string key)
        {
            // IndexOfKey returns -1 for an unknown key. tv.ImageList must already be assigned.
            return tv.ImageList.Images.IndexOfKey(key);
        }

        private void metroTextBox1_Click(object sender, EventArgs e)
        {

        }
    }

    /// <summary>
    /// event object passed from MatterSelected raising method when tvMatters treeview node is selected
    /// </summary>
    public class MatterSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Get or Set the selected tvMatters node instance as bound by tv tag property
        /// </summary>
        public ViewMatterTreeItem Matter
        {
            get;
            set;
        }
    }
}
