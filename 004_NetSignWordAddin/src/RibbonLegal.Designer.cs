using Microsoft.Office.Tools.Ribbon;

namespace NetSignWordAddin
{
    partial class RibbonLegal : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public RibbonLegal()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TabNetSign = this.Factory.CreateRibbonTab();
            this.grpSign = this.Factory.CreateRibbonGroup();
            this.separator2 = this.Factory.CreateRibbonSeparator();
            this.grpSignPdf = this.Factory.CreateRibbonGroup();
            this.grpNetCourt = this.Factory.CreateRibbonGroup();
            this.grpLegal = this.Factory.CreateRibbonGroup();
            this.grpTools = this.Factory.CreateRibbonGroup();
            this.grpDesign = this.Factory.CreateRibbonGroup();
            this.grpAbout = this.Factory.CreateRibbonGroup();
            this.button1 = this.Factory.CreateRibbonButton();
            this.button2 = this.Factory.CreateRibbonButton();
            this.btnSign = this.Factory.CreateRibbonButton();
            this.btnSignPlea = this.Factory.CreateRibbonButton();
            this.btnSignExternalPDF = this.Factory.CreateRibbonButton();
            this.btnSignToPdf = this.Factory.CreateRibbonButton();
            this.btnPdfSignExternalPDF = this.Factory.CreateRibbonButton();
            this.btnPdfSignToPdf = this.Factory.CreateRibbonButton();
            this.btnSendDoc = this.Factory.CreateRibbonButton();
            this.btnOpenMotion = this.Factory.CreateRibbonButton();
            this.btnOpenCase = this.Factory.CreateRibbonButton();
            this.btnLegalSaveAs = this.Factory.CreateRibbonButton();
            this.btnLegalOpen = this.Factory.CreateRibbonButton();
            this.btnDiffOpen = this.Factory.CreateRibbonButton();
            this.btnTimeline = this.Factory.CreateRibbonButton();
            this.btnSearchDoc = this.Factory.CreateRibbonButton();
            this.btnEmailAttach = this.Factory.CreateRibbonButton();
            this.btnPaneBidin = this.Factory.CreateRibbonButton();
            this.galleryLayouts = this.Factory.CreateRibbonGallery();
            this.btnLay1 = this.Factory.CreateRibbonButton();
            this.btnLay2 = this.Factory.CreateRibbonButton();
            this.btnLay3 = this.Factory.CreateRibbonButton();
            this.btnLay4 = this.Factory.CreateRibbonButton();
            this.btnLay5 = this.Factory.CreateRibbonButton();
            this.btnLay6 = this.Factory.CreateRibbonButton();
            this.btnLay7 = this.Factory.CreateRibbonButton();
            this.btnLay8 = this.Factory.CreateRibbonButton();
            this.btnAnalyzeDoc = this.Factory.CreateRibbonButton();
            this.btnSettings = this.Factory.CreateRibbonButton();
            this.btnAddHandSign = this.Factory.CreateRibbonButton();
            this.btnHelp = this.Factory.CreateRibbonButton();
            this.TabNetSign.SuspendLayout();
            this.grpSign.SuspendLayout();
            this.grpSignPdf.SuspendLayout();
            this.grpNetCourt.SuspendLayout();
            this.grpLegal.SuspendLayout();
            this.grpTools.SuspendLayout();
            this.grpDesign.SuspendLayout();
            this.grpAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabNetSign
            // 
            this.TabNetSign.Groups.Add(this.grpSign);
            this.TabNetSign.Groups.Add(this.grpSignPdf);
            this.TabNetSign.Groups.Add(this.grpNetCourt);
            this.TabNetSign.Groups.Add(this.grpLegal);
            this.TabNetSign.Groups.Add(this.grpTools);
            this.TabNetSign.Groups.Add(this.grpDesign);
            this.TabNetSign.Groups.Add(this.grpAbout);
            this.TabNetSign.Label = "נט-סיין";
            this.TabNetSign.Name = "TabNetSign";
            // 
            // grpSign
            // 
            this.grpSign.Items.Add(this.btnSign);
            this.grpSign.Items.Add(this.separator2);
            this.grpSign.Items.Add(this.btnSignPlea);
            this.grpSign.Items.Add(this.btnSignExternalPDF);
            this.grpSign.Items.Add(this.btnSignToPdf);
            this.grpSign.Label = "חתימה אלקטרונית לנט המשפט";
            this.grpSign.Name = "grpSign";
            // 
            // separator2
            // 
            this.separator2.Name = "separator2";
            // 
            // grpSignPdf
            // 
            this.grpSignPdf.Items.Add(this.btnPdfSignExternalPDF);
            this.grpSignPdf.Items.Add(this.btnPdfSignToPdf);
            this.grpSignPdf.Label = "חתימה אלקטרונית PDF";
            this.grpSignPdf.Name = "grpSignPdf";
            // 
            // grpNetCourt
            // 
            this.grpNetCourt.Items.Add(this.btnSendDoc);
            this.grpNetCourt.Items.Add(this.btnOpenMotion);
            this.grpNetCourt.Items.Add(this.btnOpenCase);
            this.grpNetCourt.Label = "נט המשפט";
            this.grpNetCourt.Name = "grpNetCourt";
            this.grpNetCourt.Visible = false;
            // 
            // grpLegal
            // 
            this.grpLegal.Items.Add(this.btnLegalSaveAs);
            this.grpLegal.Items.Add(this.btnLegalOpen);
            this.grpLegal.Label = "ליגל";
            this.grpLegal.Name = "grpLegal";
            // 
            // grpTools
            // 
            this.grpTools.Items.Add(this.btnDiffOpen);
            this.grpTools.Items.Add(this.btnTimeline);
            this.grpTools.Items.Add(this.btnSearchDoc);
            this.grpTools.Items.Add(this.btnEmailAttach);
            this.grpTools.Items.Add(this.btnPaneBidin);
            this.grpTools.Label = "כלים";
            this.grpTools.Name = "grpTools";
            // 
            // grpDesign
            // 
            this.grpDesign.Items.Add(this.galleryLayouts);
            this.grpDesign.Items.Add(this.btnAnalyzeDoc);
            this.grpDesign.Label = "עיצוב";
            this.grpDesign.Name = "grpDesign";
            // 
            // grpAbout
            // 
            this.grpAbout.Items.Add(this.btnSettings);
            this.grpAbout.Items.Add(this.btnAddHandSign);
            this.grpAbout.Items.Add(this.btnHelp);
            this.grpAbout.Label = "מידע נוסף";
            this.grpAbout.Name = "grpAbout";
            // 
            // button1
            // 
            this.button1.Image = global::NetSignWordAddin.Properties.Resources.LegalDocSaveas;
            this.button1.Label = "תיוק בליגל";
            this.button1.Name = "button1";
            this.button1.ScreenTip = "שמירה כמסמך חדש בתוכנת ליגל";
            this.button1.ShowImage = true;
            this.button1.SuperTip = "לחצן זה ישמור את המסמך הנוכחי כמסמך חדש בתוכנת ליגל. תוכל לבחור את התיק בו הוא י" +
    "תוייק כמסמך חדש. התיוק מאפשר גם שמירת גרסאות של מסמכים בתוכנת ליגל.";
            this.button1.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnLegalSaveAs_Click);
            // 
            // button2
            // 
            this.button2.Image = global::NetSignWordAddin.Properties.Resources.FolderOpen;
            this.button2.Label = "פתח מליגל";
            this.button2.Name = "button2";
            this.button2.ScreenTip = "פתח מסמך מתוכנת ליגל";
            this.button2.ShowImage = true;
            this.button2.SuperTip = "לחצן זה יציג רשימת תיקים ומסמכים מתוכנת ליגל. ממסך זה תוכל לבחרו מסמך אשר ברצונ" +
    "ך לפתוח לעריכה.";
            this.button2.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnLegalOpen_Click);
            // 
            // btnSign
            // 
            this.btnSign.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnSign.Description = "חתום על המסמך הנוכחי";
            this.btnSign.Image = global::NetSignWordAddin.Properties.Resources.SingIcon2;
            this.btnSign.Label = "חתום על מסמך לנט המשפט";
            this.btnSign.Name = "btnSign";
            this.btnSign.ScreenTip = "חתימה על מסמך לפני הגשתו לאתר נט המשפט";
            this.btnSign.ShowImage = true;
            this.btnSign.SuperTip = "לחצן זה מבצע המרה של הקובץ ואז מבצע חתימה דיגטלית בפורמט מיוחד למערכת נט המשפט ב" +
    "לבד";
            this.btnSign.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSign_Click);
            // 
            // btnSignPlea
            // 
            this.btnSignPlea.Image = global::NetSignWordAddin.Properties.Resources._1374371662_accessories_text_editor;
            this.btnSignPlea.Label = "הכנת בקשה לנט המשפט";
            this.btnSignPlea.Name = "btnSignPlea";
            this.btnSignPlea.ScreenTip = "הכנת בקשה עם נספחים";
            this.btnSignPlea.ShowImage = true;
            this.btnSignPlea.SuperTip = "מכאן תוכל להפיק מסמך PDF אשר מכיל את הבקשה והנספחים המצורפים לפי הוראות בית המש" +
    "פט להכנת בקשה עם נספחים";
            this.btnSignPlea.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSignPlea_Click);
            // 
            // btnSignExternalPDF
            // 
            this.btnSignExternalPDF.Image = global::NetSignWordAddin.Properties.Resources._1374371469_pdf_BW1;
            this.btnSignExternalPDF.Label = "בחר מסמך לחתימה";
            this.btnSignExternalPDF.Name = "btnSignExternalPDF";
            this.btnSignExternalPDF.ShowImage = true;
            this.btnSignExternalPDF.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSignExternalPDF_Click);
            // 
            // btnSignToPdf
            // 
            this.btnSignToPdf.Image = global::NetSignWordAddin.Properties.Resources._1374371469_pdf;
            this.btnSignToPdf.Label = "PDF חתום בפורמט";
            this.btnSignToPdf.Name = "btnSignToPdf";
            this.btnSignToPdf.ScreenTip = "חתימה אלקטרונית";
            this.btnSignToPdf.ShowImage = true;
            this.btnSignToPdf.SuperTip = "חתימה זו לא תואמת לנט המשפט. חתום את המסמך הנוכחי בחתימה מאושרת בעזרת הכרטיס חכ" +
    "ם.";
            this.btnSignToPdf.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSignToPdf_Click);
            // 
            // btnPdfSignExternalPDF
            // 
            this.btnPdfSignExternalPDF.Image = global::NetSignWordAddin.Properties.Resources._1374371469_pdf_BW1;
            this.btnPdfSignExternalPDF.Label = "בחר קובץ לחתימה";
            this.btnPdfSignExternalPDF.Name = "btnPdfSignExternalPDF";
            this.btnPdfSignExternalPDF.ScreenTip = "חתימה אלקטרונית PDF";
            this.btnPdfSignExternalPDF.ShowImage = true;
            this.btnPdfSignExternalPDF.SuperTip = "בחר קובץ לחתימה בעזרת תעודת חתימה";
            this.btnPdfSignExternalPDF.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnPdfSignExternalPDF_Click);
            // 
            // btnPdfSignToPdf
            // 
            this.btnPdfSignToPdf.Image = global::NetSignWordAddin.Properties.Resources._1374371469_pdf;
            this.btnPdfSignToPdf.Label = "חתום על מסמך נוכחי";
            this.btnPdfSignToPdf.Name = "btnPdfSignToPdf";
            this.btnPdfSignToPdf.ScreenTip = "חתימה אלקטרונית PDF";
            this.btnPdfSignToPdf.ShowImage = true;
            this.btnPdfSignToPdf.SuperTip = "חתום את המסמך הנוכחי בחתימה מאושרת בעזרת הכרטיס חכם.";
            this.btnPdfSignToPdf.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnPdfSignToPdf_Click);
            // 
            // btnSendDoc
            // 
            this.btnSendDoc.Description = "הגשת מסמך ";
            this.btnSendDoc.Enabled = false;
            this.btnSendDoc.Image = global::NetSignWordAddin.Properties.Resources.SendDoc;
            this.btnSendDoc.Label = "הגשת מסמך בתיק";
            this.btnSendDoc.Name = "btnSendDoc";
            this.btnSendDoc.ScreenTip = "הגשת מסמך על פי החלטת בית משפט";
            this.btnSendDoc.ShowImage = true;
            this.btnSendDoc.SuperTip = "לחץ כאן כדי להגיש מסמך למערכת נט המשפט. ניתן להגיש מסמכי רשות או מסמכי חובה. דרו" +
    "ש מנוי.";
            this.btnSendDoc.Visible = false;
            // 
            // btnOpenMotion
            // 
            this.btnOpenMotion.Enabled = false;
            this.btnOpenMotion.Image = global::NetSignWordAddin.Properties.Resources.Document;
            this.btnOpenMotion.Label = "פתיחת בקשה בתיק";
            this.btnOpenMotion.Name = "btnOpenMotion";
            this.btnOpenMotion.ScreenTip = "פתיחת/הגשת בקשה בתיק";
            this.btnOpenMotion.ShowImage = true;
            this.btnOpenMotion.SuperTip = "לחץ כאן לשם פתיחה של בקשה בתיק קיים. תוכל לצרף את המסמך הנוכחי ונספחים נוספים ב" +
    "מידת הצורך. דרוש מנוי.";
            this.btnOpenMotion.Visible = false;
            // 
            // btnOpenCase
            // 
            this.btnOpenCase.Description = "פתיחת תיק";
            this.btnOpenCase.Enabled = false;
            this.btnOpenCase.Image = global::NetSignWordAddin.Properties.Resources.CaseNew;
            this.btnOpenCase.Label = "פתיחת תיק";
            this.btnOpenCase.Name = "btnOpenCase";
            this.btnOpenCase.ScreenTip = "פתיחת תיק בבית המשפט";
            this.btnOpenCase.ShowImage = true;
            this.btnOpenCase.SuperTip = "לחץ כאן לשם פתיחת תיק חדש בבית המשפט בעזרת מערכת נט המשפט. דרוש מנוי.";
            this.btnOpenCase.Visible = false;
            // 
            // btnLegalSaveAs
            // 
            this.btnLegalSaveAs.Image = global::NetSignWordAddin.Properties.Resources.LegalDocSaveas;
            this.btnLegalSaveAs.Label = "תיוק בליגל";
            this.btnLegalSaveAs.Name = "btnLegalSaveAs";
            this.btnLegalSaveAs.ScreenTip = "שמירה כמסמך חדש בתוכנת ליגל";
            this.btnLegalSaveAs.ShowImage = true;
            this.btnLegalSaveAs.SuperTip = "לחצן זה ישמור את המסמך הנוכחי כמסמך חדש בתוכנת ליגל. תוכל לבחור את התיק בו הוא י" +
    "תוייק כמסמך חדש. התיוק מאפשר גם שמירת גרסאות של מסמכים בתוכנת ליגל.";
            this.btnLegalSaveAs.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnLegalSaveAs_Click);
            // 
            // btnLegalOpen
            // 
            this.btnLegalOpen.Image = global::NetSignWordAddin.Properties.Resources.FolderOpen;
            this.btnLegalOpen.Label = "פתח מליגל";
            this.btnLegalOpen.Name = "btnLegalOpen";
            this.btnLegalOpen.ScreenTip = "פתח מסמך מתוכנת ליגל";
            this.btnLegalOpen.ShowImage = true;
            this.btnLegalOpen.SuperTip = "לחצן זה יציג רשימת תיקים ומסמכים מתוכנת ליגל. ממסך זה תוכל לבחרו מסמך אשר ברצונ" +
    "ך לפתוח לעריכה.";
            this.btnLegalOpen.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnLegalOpen_Click);
            // 
            // btnDiffOpen
            // 
            this.btnDiffOpen.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnDiffOpen.Image = global::NetSignWordAddin.Properties.Resources.versions32;
            this.btnDiffOpen.Label = "בחר מסמך להשוואה";
            this.btnDiffOpen.Name = "btnDiffOpen";
            this.btnDiffOpen.ScreenTip = "בחר את המסמך שתרצה להשוות מולו שינויים שבוצעו";
            this.btnDiffOpen.ShowImage = true;
            this.btnDiffOpen.SuperTip = "לאחר בחירת המסמך להשוואה, ייפתח מסמך חדש אשר יציג את השינויים, מחיקות ותוספות ש" +
    "בוצעו למסמך הנוכחי";
            this.btnDiffOpen.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnDiffOpen_Click);
            // 
            // btnTimeline
            // 
            this.btnTimeline.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnTimeline.Image = global::NetSignWordAddin.Properties.Resources.chartline32;
            this.btnTimeline.Label = "הצג טיימליין";
            this.btnTimeline.Name = "btnTimeline";
            this.btnTimeline.ScreenTip = "הצגה ויזואלית של כל האירועים במסמך";
            this.btnTimeline.ShowImage = true;
            this.btnTimeline.SuperTip = "טיימליין יחפש אחר תאריכים במסמך ויציג אותם בתצוגת ציר הזמן";
            this.btnTimeline.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnTimeline_Click);
            // 
            // btnSearchDoc
            // 
            this.btnSearchDoc.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnSearchDoc.Image = global::NetSignWordAddin.Properties.Resources.finddoc32;
            this.btnSearchDoc.Label = "חיפוש מסמכים";
            this.btnSearchDoc.Name = "btnSearchDoc";
            this.btnSearchDoc.ShowImage = true;
            this.btnSearchDoc.Visible = false;
            // 
            // btnEmailAttach
            // 
            this.btnEmailAttach.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnEmailAttach.Image = global::NetSignWordAddin.Properties.Resources.email32_1;
            this.btnEmailAttach.Label = "שלח מסמך במייל";
            this.btnEmailAttach.Name = "btnEmailAttach";
            this.btnEmailAttach.ShowImage = true;
            this.btnEmailAttach.Visible = false;
            // 
            // btnPaneBidin
            // 
            this.btnPaneBidin.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnPaneBidin.Label = "עריכת מסמך בי-דין";
            this.btnPaneBidin.Name = "btnPaneBidin";
            this.btnPaneBidin.ShowImage = true;
            this.btnPaneBidin.Visible = false;
            // 
            // galleryLayouts
            // 
            this.galleryLayouts.Buttons.Add(this.btnLay1);
            this.galleryLayouts.Buttons.Add(this.btnLay2);
            this.galleryLayouts.Buttons.Add(this.btnLay3);
            this.galleryLayouts.Buttons.Add(this.btnLay4);
            this.galleryLayouts.Buttons.Add(this.btnLay5);
            this.galleryLayouts.Buttons.Add(this.btnLay6);
            this.galleryLayouts.Buttons.Add(this.btnLay7);
            this.galleryLayouts.Buttons.Add(this.btnLay8);
            this.galleryLayouts.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.galleryLayouts.Image = global::NetSignWordAddin.Properties.Resources.layout32;
            this.galleryLayouts.Label = "פסקאות";
            this.galleryLayouts.Name = "galleryLayouts";
            this.galleryLayouts.ShowImage = true;
            this.galleryLayouts.ButtonClick += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.galleryLayouts_ButtonClick);
            // 
            // btnLay1
            // 
            this.btnLay1.Image = global::NetSignWordAddin.Properties.Resources._001;
            this.btnLay1.Label = "רגיל";
            this.btnLay1.Name = "btnLay1";
            this.btnLay1.ScreenTip = "עיצוב פסקה רגילה";
            this.btnLay1.ShowImage = true;
            // 
            // btnLay2
            // 
            this.btnLay2.Image = global::NetSignWordAddin.Properties.Resources._002;
            this.btnLay2.Label = "מספור 1";
            this.btnLay2.Name = "btnLay2";
            this.btnLay2.ScreenTip = "עיצוב פסקה ממסופרת";
            this.btnLay2.ShowImage = true;
            this.btnLay2.SuperTip = "רמה ראשונה של מספור";
            // 
            // btnLay3
            // 
            this.btnLay3.Image = global::NetSignWordAddin.Properties.Resources._003;
            this.btnLay3.Label = "מספור 2";
            this.btnLay3.Name = "btnLay3";
            this.btnLay3.ScreenTip = "עיצוב פסקה ממסופרת";
            this.btnLay3.ShowImage = true;
            this.btnLay3.SuperTip = "רשמה שנייה של מספור";
            // 
            // btnLay4
            // 
            this.btnLay4.Image = global::NetSignWordAddin.Properties.Resources._004;
            this.btnLay4.Label = "מספור 3";
            this.btnLay4.Name = "btnLay4";
            this.btnLay4.ScreenTip = "עיצוב פסקה ממסופרת";
            this.btnLay4.ShowImage = true;
            this.btnLay4.SuperTip = "רשמה שלישית של מספור";
            // 
            // btnLay5
            // 
            this.btnLay5.Image = global::NetSignWordAddin.Properties.Resources._005;
            this.btnLay5.Label = "מספור 4";
            this.btnLay5.Name = "btnLay5";
            this.btnLay5.ScreenTip = "עיצוב פסקה ממסופרת";
            this.btnLay5.ShowImage = true;
            this.btnLay5.SuperTip = "רמה רביעית של מספור";
            // 
            // btnLay6
            // 
            this.btnLay6.Image = global::NetSignWordAddin.Properties.Resources._006;
            this.btnLay6.Label = "מספור כותרת";
            this.btnLay6.Name = "btnLay6";
            this.btnLay6.ScreenTip = "עיצוב פסקה ממסופרת";
            this.btnLay6.ShowImage = true;
            this.btnLay6.SuperTip = "כותרת מודגשת ברמה ראשונה";
            // 
            // btnLay7
            // 
            this.btnLay7.Label = "ציטוט";
            this.btnLay7.Name = "btnLay7";
            this.btnLay7.ScreenTip = "עיצוב פסקת ציטוט";
            this.btnLay7.SuperTip = "כל הפסקה תקבל את עיצוב הציטוט";
            // 
            // btnLay8
            // 
            this.btnLay8.Label = "ציטוט בשורה";
            this.btnLay8.Name = "btnLay8";
            this.btnLay8.ScreenTip = "עיצוב ציטוט בשורה";
            this.btnLay8.SuperTip = "רק השורה תקבל את עיצוב הציטוט";
            // 
            // btnAnalyzeDoc
            // 
            this.btnAnalyzeDoc.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAnalyzeDoc.Image = global::NetSignWordAddin.Properties.Resources.testPaper32;
            this.btnAnalyzeDoc.Label = "עימוד";
            this.btnAnalyzeDoc.Name = "btnAnalyzeDoc";
            this.btnAnalyzeDoc.ScreenTip = "בודק עיצוב מסמך";
            this.btnAnalyzeDoc.ShowImage = true;
            this.btnAnalyzeDoc.SuperTip = "מחפש פסקאות ארוכות, משפטים ארוכים וקטעים למילוי שעדיין לא מולאו";
            this.btnAnalyzeDoc.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAnalyzeDoc_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Image = global::NetSignWordAddin.Properties.Resources.settings2;
            this.btnSettings.Label = "הגדרות";
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.ScreenTip = "מסך הגדרות";
            this.btnSettings.ShowImage = true;
            this.btnSettings.SuperTip = "לחץ כאן כדי להציג את מסך ההגדרות של הסרגל. במסך תוכל לצפות ולבצע שינויים בהגדרו" +
    "ת הסרגל.";
            this.btnSettings.Visible = false;
            this.btnSettings.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSettings_Click);
            // 
            // btnAddHandSign
            // 
            this.btnAddHandSign.Image = global::NetSignWordAddin.Properties.Resources.signature16_2;
            this.btnAddHandSign.Label = "תמונת חתימה";
            this.btnAddHandSign.Name = "btnAddHandSign";
            this.btnAddHandSign.ScreenTip = "חתימה ידנית";
            this.btnAddHandSign.ShowImage = true;
            this.btnAddHandSign.SuperTip = "הוסף תמונה של חתימה ידנית למסמך הנוכחי";
            this.btnAddHandSign.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAddHandSign_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Image = global::NetSignWordAddin.Properties.Resources.HelpIcon3;
            this.btnHelp.Label = "עזרה";
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ScreenTip = "הצג את מסמך העזרה";
            this.btnHelp.ShowImage = true;
            this.btnHelp.SuperTip = "לחץ כאן כדי להציג את מסמך העזרה אשר מפרט את כל היכולות של סרגל \"נט-סיין לנט המשפ" +
    "ט\"";
            this.btnHelp.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnHelp_Click);
            // 
            // RibbonLegal
            // 
            this.Name = "RibbonLegal";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.TabNetSign);
            this.OfficeMenu.Items.Add(this.button1);
            this.OfficeMenu.Items.Add(this.button2);
            this.TabNetSign.ResumeLayout(false);
            this.TabNetSign.PerformLayout();
            this.grpSign.ResumeLayout(false);
            this.grpSign.PerformLayout();
            this.grpSignPdf.ResumeLayout(false);
            this.grpSignPdf.PerformLayout();
            this.grpNetCourt.ResumeLayout(false);
            this.grpNetCourt.PerformLayout();
            this.grpLegal.ResumeLayout(false);
            this.grpLegal.PerformLayout();
            this.grpTools.ResumeLayout(false);
            this.grpTools.PerformLayout();
            this.grpDesign.ResumeLayout(false);
            this.grpDesign.PerformLayout();
            this.grpAbout.ResumeLayout(false);
            this.grpAbout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab TabNetSign;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpSign;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpNetCourt;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSign;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSendDoc;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnOpenMotion;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnHelp;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnOpenCase;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSettings;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpAbout;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSignPlea;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpLegal;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnLegalSaveAs;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnLegalOpen;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button2;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpTools;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSignToPdf;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnAddHandSign;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnDiffOpen;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnTimeline;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSignExternalPDF;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSearchDoc;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnEmailAttach;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnPaneBidin;
        private RibbonGroup grpSignPdf;
        private RibbonButton btnPdfSignExternalPDF;
        private RibbonButton btnPdfSignToPdf;
        private RibbonGallery galleryLayouts;
        private RibbonButton btnLay1;
        private RibbonButton btnLay2;
        private RibbonButton btnLay3;
        private RibbonButton btnLay4;
        private RibbonButton btnLay5;
        private RibbonButton btnLay6;
        private RibbonButton btnLay7;
        private RibbonButton btnLay8;
        private RibbonGroup grpDesign;
        private RibbonButton btnAnalyzeDoc;
    }

    partial class ThisRibbonCollection
    {
        internal RibbonLegal RibbonLegal
        {
            get { return this.GetRibbon<RibbonLegal>(); }
        }
    }
}
