/*
 * Finds dates in the active Word document, builds a sorted list of timeline events, writes them as
 * XML to events.xml under the common path, and starts a separate timeline viewer for the date
 * range. Run and Test call FindDates and then LaunchTimeLineApp, which needs the dateStart,
 * dateEnd and DocTitle that FindDates sets. FindDates picks a date pattern, scans each sentence,
 * turns each match into a TimeLineItem, and hands the list to FinalyzeItems, which sorts it,
 * serializes it into Events and writes the file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Office.Tools.Word;
using Microsoft.Office.Tools;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using Microsoft.Office.Interop.Word;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Diagnostics;
using System.Globalization;
using NetSignRepository;
using NetSignRepository.Forms;
using NetSignRepository.Shared;
using NetSignRepository.Sign;
using NetSignRepository.PDF;
using Common.Logger;


namespace NetSignWordAddin.WordWorkers
{
    class TimelineAnalyzer : IDisposable
    {
        /// <summary>
        /// FindDates fills these fields and LaunchTimeLineApp reads them; Dispose clears the list,
        /// the pattern and the text fields.
        /// </summary>
        string cultureID = String.Empty;
        string DocTitle = String.Empty;
        Regex datesRegex;
        List<TimeLineItem> Items;
        DateTime dateStart;
        DateTime dateEnd;
        string Events;

        /// <summary>
        /// Opens a fixed sample document, then runs the analysis and launches the viewer; the
        /// finally block disposes the analyzer whether or not a step throws.
        /// </summary>
        public static void Test()
        {
            TimelineAnalyzer ta = null; 
            try
            {
                Documents allDocs = Public.WordExtender.WordApp.Documents;
                object fileNamePath = @"C:\Users\ExampleUser\Documents\Visual Studio 2012\Projects\Legal\TimelineSol\Assets\SAMPLE_DEMO.docx";
                object missing = System.Reflection.Missing.Value;
                allDocs.Open(ref fileNamePath, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing); 


                Stopwatch stopwatch = Stopwatch.StartNew();
                ta = new TimelineAnalyzer();
                ta.FindDates();
                stopwatch.Stop();
                long lastRunTimeMS = stopwatch.ElapsedMilliseconds;
                ta.LaunchTimeLineApp();

                UI.WaitScreenMaker.Hide();
            }
            finally
            {
                if (ta != null)
                    ta.Dispose();
            }

            
        }

        public static void Run()
        {
            try
            {
                // Every failure, including one in the viewer launch, is logged by the catch below,
                // which closes the wait screen, and not shown to the user.
                using (TimelineAnalyzer ta = new TimelineAnalyzer())
                {
                    UI.WaitScreenMaker.Show("מנתח אירועים ותאריכים, אנא המתן...");
                    ta.FindDates();

                    // Events stays null or empty when no date was parsed, because FinalyzeItems
                    // returns before setting it; the emptied events.xml is left on disk.
                    if (String.IsNullOrEmpty(ta.Events))
                    {
                        UI.WaitScreenMaker.Hide();
                        using (frmAlert frm = new frmAlert("לא נמצאו אירועים במסמך", "לא נמצאו תאריכים או אירועים במסמך הנוכחי. נסה מסמך אחר."))
                        {
                            frm.ShowDialog();
                        }
                        return;
                    }

                    ta.LaunchTimeLineApp();
                    UI.WaitScreenMaker.Hide();
                }
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
                UI.WaitScreenMaker.Hide();
            }


        }

        void FindDates()
        {
            // Called with no argument, so the he-IL day-first pattern is always used here.
            SetRegExDateFinderByCultureID();

            Microsoft.Office.Interop.Word.Document doc = Public.WordExtender.WordApp.ActiveDocument;
            DocTitle = Path.GetFileNameWithoutExtension( doc.Name);
            Items = new List<TimeLineItem>();
            
            foreach (Paragraph paragraph in doc.Paragraphs)
            {
                ExtractDates(paragraph.Range);
            }

            FinalyzeItems();
        }

        void ExtractDates(Microsoft.Office.Interop.Word.Range paragraphRange)
        {
            foreach (Microsoft.Office.Interop.Word.Range sentenceRange in paragraphRange.Sentences)
            {                
                // Matching runs per sentence, so a paragraph with two dates in different sentences
                // yields two items.
                string[] dates = SearchDatesByRegex(sentenceRange.Text);
                if (dates == null)
                    continue;
                foreach (string date in dates)
                {                    
                    // Content is the whole paragraph text, not the sentence, so every date from
                    // one paragraph shares it. A match that is not a real date, such as
                    // "31/02/2020", fails parsing, returns null and is skipped.
                    TimeLineItem item = TimeLineItem.CreateTimeLineItem(date, cultureID, "", paragraphRange.Text);
                    if (item == null)
                        continue;
                    item.Title = item.DateTimeline.ToShortDateString();
                    Items.Add(item);
                }
            }
        }

        string[] SearchDatesByRegex(string input)
        {
            MatchCollection dateMatch = datesRegex.Matches(input);
            if (dateMatch.Count == 0)
                return null;
            
            string[] dates = new string[dateMatch.Count];
            int idx = 0;
            foreach (Match dm in dateMatch)
            {
                dates[idx++] = dm.Value;
            }

            return dates;
        }

        /// <summary>
        /// Builds the regex for the given culture: he-IL keeps the day-first pattern and returns,
        /// while any other culture replaces it with the month-first pattern. Both patterns accept
        /// /, . or - as the separator, a one- or two-digit day and month, and a four- or two-digit
        /// year, so under he-IL "3.4.21" gives Day 3, Month 4, Year 21.
        /// </summary>
        void SetRegExDateFinderByCultureID(string _cultureID = "he-IL")
        {
            cultureID = _cultureID;
            datesRegex = new System.Text.RegularExpressions.Regex(@"(?<Day>\d{1,2})/(?<Month>\d{1,2})/(?<Year>(?:\d{4}|\d{2}))|(?<Day>\d{1,2})\.(?<Month>\d{1,2})\.(?<Year>(?:\d{4}|\d{2}))|(?<Day>\d{1,2})\-(?<Month>\d{1,2})\-(?<Year>(?:\d{4}|\d{2}))", (RegexOptions.CultureInvariant | (RegexOptions.Compiled | (RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace))));
            if (cultureID == "he-IL")
                return;
            datesRegex = new System.Text.RegularExpressions.Regex(@"(?<Month>\d{1,2})/(?<Day>\d{1,2})/(?<Year>(?:\d{4}|\d{2}))|(?<Month>\d{1,2})\.(?<Day>\d{1,2})\.(?<Year>(?:\d{4}|\d{2}))|(?<Month>\d{1,2})\-(?<Day>\d{1,2})\-(?<Year>(?:\d{4}|\d{2}))", (RegexOptions.CultureInvariant | (RegexOptions.Compiled | (RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace))));
            if( cultureID == "en-US")
            {
            }
        }

        void FinalyzeItems()
        {
            // The file is emptied before the checks, so a document with no dates leaves an empty
            // events.xml rather than a previous run's data.
            string tmpFileName = System.IO.Path.Combine(NetSignRepository.Helper.CommonPath, "TimeLine", "events.xml");
            FileIO.CreateDirecotrySafe(System.IO.Path.GetDirectoryName(tmpFileName));
            System.IO.File.WriteAllText(tmpFileName, "", Encoding.UTF8);
            if (Items == null)
                return;
            if (Items.Count == 0)
                return;
            // Sorts ascending by date; List.Sort is not stable, so items with the same date may
            // change order.
            Items.Sort(delegate(TimeLineItem x, TimeLineItem y)
            {
                return x.DateTimeline.CompareTo(y.DateTimeline);
            }
            );

            dateStart = Items[0].DateTimeline;
            dateEnd = Items[Items.Count-1].DateTimeline;
            XElement eventsXml = new XElement("data");
            foreach (TimeLineItem item in Items)
            {
                // Every item gets the earliest date, so its label can show the number of days
                // since the first event.
                item.DateOfFirstItem = Items[0].DateTimeline;
                // This is a reference comparison, so only the final list element is marked last,
                // even when other items share its date.
                if (item == Items[Items.Count-1])
                    item.IsLastItem = true;
                eventsXml.Add(item.getEventElement());
            }


            // Carriage-return entities are removed from the serialized XML, and so is any "&quot"
            // text.
            Events = eventsXml.ToString().Replace("&#xD;", "").Replace("&quot", "");

            System.IO.File.WriteAllText(tmpFileName, Events, Encoding.UTF8);            
        }

        private void LaunchTimeLineApp()
        {
            // The arguments are the start and end dates as yyyyMMdd, then the quoted title with
            // double quotes removed so it stays one argument. For example, dates 2020-01-01 to
            // 2021-03-05 and "Case A.docx" give 20200101 20210305 "Case A".
            ProcessStartInfo psi = new ProcessStartInfo(Path.Combine(NetSignRepository.Helper.AppPath(), "TimeLineApp", "TimelineWinApp.exe"));
            psi.Arguments = dateStart.ToString("yyyyMMdd") + " " + dateEnd.ToString("yyyyMMdd") + " " + @"""" + DocTitle.Replace("\"", "") + @"""";            
            
            using (Process process = Process.Start(psi))
            {
                // Waits up to ten seconds for the viewer to become idle before the Process handle
                // is released; the viewer keeps running after the using block ends.
                process.WaitForInputIdle(10000);
            }
        }

        


        public void Dispose()
        {
            if (Items != null)
                Items.Clear();
            Items = null;
            Events = "";
            datesRegex = null;
            cultureID = String.Empty;
        }
    }

    class TimeLineItem
    {
        public String Title { get; set; }
        public String Content { get; set; }
        public DateTime DateTimeline { get; set; }
        public DateTime DateOfFirstItem { get; set; }
        public Boolean IsLastItem { get; set; }
        /// <summary>
        /// Parses with the invariant format info against six exact formats: he-IL uses day-first
        /// and every other culture uses month-first, matching the two regexes. Two-digit years
        /// follow the invariant calendar's rule. Returns null when parsing fails, so callers must
        /// check the result.
        /// </summary>
        public static TimeLineItem CreateTimeLineItem(string date, string cultureID, string title, string content)
        {
            TimeLineItem e = new TimeLineItem();
            e.Title = title;
            e.Content = content;
            DateTimeFormatInfo provider = DateTimeFormatInfo.InvariantInfo;
            DateTime result;
            bool dateOk;
            switch (cultureID)
            {
                case "he-IL":
                    dateOk = DateTime.TryParseExact(date, new string[] { "d/M/yyyy", "d/M/yy", "d.M.yyyy", "d.M.yy", "d-M-yyyy", "d-M-yy" }, provider, DateTimeStyles.None, out result);
                    break;
                default:
                    dateOk = DateTime.TryParseExact(date, new string[] { "M/d/yyyy", "M/d/yy", "M.d.yyyy", "M.d.yy", "M-d-yyyy", "M-d-yy" }, provider, DateTimeStyles.None, out result);
                    break;
            }
            
            
            if (dateOk)
            {
                e.DateTimeline = result;
                return e;
            }
            
            return null;
        }

        /// <summary>
        /// Builds an event element whose text is the content without newlines. The title gets a day
        /// count from the first item: with a first date of 1 Jan 2020, an item on 15 Jan 2020 gets
        /// " [14 ימים]", and items on the first date get no count. The last item is colored Green
        /// and all others Red.
        /// </summary>
        public XElement getEventElement()
        {
            string deltaLabel = "";
            TimeSpan diffByDates = DateTimeline.Subtract(DateOfFirstItem);
            if (diffByDates.TotalDays != 0)
                deltaLabel = @" [" + diffByDates.TotalDays.ToString() + @" "+ "ימים" +@"]";
            XElement evt = new XElement("event", Content.Replace("\n", ""));
            // The format applies the current culture's abbreviated month name, giving for example
            // "Jan 15 2020 00:00:00" under English.
            XAttribute ds = new XAttribute("start", DateTimeline.ToString("MMM dd yyyy HH:mm:ss"));
            XAttribute tl = new XAttribute("title", Title.Replace("\n", "") + deltaLabel);
            XAttribute color;

            if (IsLastItem)
                color = new XAttribute("color", "Green");
            else
                color = new XAttribute("color", "Red");
            evt.Add(ds);
            evt.Add(tl);
            evt.Add(color);
            return evt;
        }
    }
}
