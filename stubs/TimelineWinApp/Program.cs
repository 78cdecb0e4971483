// Stand-in for the timeline viewer that TimelineAnalyzer starts: shows the first and last dates and
// the title it is given (TimelineWinApp.exe yyyyMMdd yyyyMMdd "title") and the events of
// events.xml in ApplicationData\NetSign\TimeLine.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace TimelineWinApp
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            DateTime first = DateTime.ParseExact(args[0], "yyyyMMdd", CultureInfo.InvariantCulture);
            DateTime last = DateTime.ParseExact(args[1], "yyyyMMdd", CultureInfo.InvariantCulture);
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NetSign", "TimeLine", "events.xml");

            var form = new Form { Text = args.Length > 2 ? args[2] : "", Size = new Size(800, 500), RightToLeft = RightToLeft.Yes, RightToLeftLayout = true };
            var events = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            events.Columns.Add("תאריך", 160);
            events.Columns.Add("אירוע", 160);
            events.Columns.Add("תוכן", 440);
            foreach (XElement e in XDocument.Load(file).Root.Elements("event"))
                events.Items.Add(new ListViewItem(new[] { (string)e.Attribute("start"), (string)e.Attribute("title"), e.Value }) { ForeColor = Color.FromName((string)e.Attribute("color")) });
            form.Controls.Add(events);
            form.Controls.Add(new Label { Dock = DockStyle.Top, Height = 30, Font = new Font(form.Font.FontFamily, 12, FontStyle.Bold), Text = string.Format("{0}: {1:dd/MM/yyyy} - {2:dd/MM/yyyy}", form.Text, first, last) });
            Application.Run(form);
        }
    }
}
