/*
 * Fills a Word report from a .docx template according to an XML config. Create works under a
 * static lock because it clears and reloads shared static lists: parameters, tables, names, global
 * values, data sources and plugins. It then copies the template to an output path and walks the
 * document's BookmarkStart elements. Each bookmark found in the config goes through
 * FillBookmarkType to the text, table or chart filler. When registration has not succeeded, fills
 * are capped and a notice paragraph is added. Url, LocalPath and FileName are set afterwards from
 * where the copy was saved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using QuataRen.Data;
using QuataRen.TemplateXml;
using QuataRen.UserConfig;
using System.Web;
using Color = DocumentFormat.OpenXml.Wordprocessing.Color;
using SpaceProcessingModeValues = DocumentFormat.OpenXml.SpaceProcessingModeValues;
using Text = DocumentFormat.OpenXml.Wordprocessing.Text;
using DataSource = QuataRen.Data.DataSource;
using GlobalValues = QuataRen.Data.GlobalValues;

namespace QuataRen.Engine
{
    /// <summary>
    /// Create Analysis Report
    /// </summary>
    public partial class CreateAnalysisReport
    {
        /// <summary>
        /// Generated report Url
        /// </summary>
        public string Url = string.Empty;

        /// <summary>
        /// Generated report local path
        /// </summary>
        public string LocalPath = string.Empty;

        /// <summary>
        /// Report File Name
        /// </summary>
        public string FileName = string.Empty;

        /// <summary>
        /// Error message
        /// </summary>
        public string ErrMessage = string.Empty;

        /// <summary>
        /// Rule for empty values: when Enable is set, an empty filled text is replaced by Value. It
        /// is loaded from the config in Create.
        /// </summary>
        private Definded _nullValueShowRule = new Definded();
        /// <summary>
        /// Padding rule: when Enable is set, a text value shorter than the bookmark's original
        /// range is padded with spaces in CreatBookMarkText.
        /// </summary>
        private Definded _is2LenghDefindded = new Definded();
        /// <summary>
        /// Set by NewElementValue from the fill result and read right after in CreatBookMarkText to
        /// color the run red. The text and chart fillers reset it to true first, so an earlier
        /// failure does not carry over.
        /// </summary>
        private bool _fillSucc = true;

        /// <summary>
        /// Held while a report is made, because the static lists it fills are shared by all calls.
        /// </summary>
        private static readonly object CreateLock = new object();

        /// <summary>
        /// Create an analysis report
        /// </summary>
        /// <param name="docName">Report file name</param>
        /// <param name="configPath">Template file path</param>
        /// <param name="Refs">Specific parameter values</param>
        /// <returns></returns>
        public bool Create(string docName, string configPath, Dictionary<string, string> Refs)
        {
            GetComputerCode get = new GetComputerCode();
            get.IsReg();
            lock (CreateLock)
            {
                // A null mapping returns false with ErrMessage set before any shared list is
                // touched.
                Config config = Config.MappingFromFileName(configPath);
                if (config == null)
                {
                    ErrMessage = "配置错误";
                    return false;
                }
                // The config is handed to static members of the text and table fillers, and later
                // fills in this call read it from there. The lock keeps a parallel Create from
                // swapping it mid-report.
                Engine.FillTexts.TemplateConfig = config;
                FillWordTables.xmlConfig = config;
                _nullValueShowRule = config.Defindeds.DefindedS.NullValueShow;
                _is2LenghDefindded = config.Defindeds.DefindedS.UserPlaceholder;
                // Keys are upper-cased before the parameters are saved. Two keys differing only in
                // case, such as "id" and "ID", make Add throw ArgumentException.
                Dictionary<string, string> toUpperRefs = new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> p in Refs)
                {
                    toUpperRefs.Add(p.Key.ToUpper(), p.Value);
                }
                // Each shared list is cleared before it is refilled, so values from an earlier
                // report never leak into this one.
                Paras.List().Clear();
                Paras.SaveRefValue(config, toUpperRefs);
                WordTables.List.Clear();
                Registry.NameRegistry.GetEntries().Clear();
                //GlobalValue
                GlobalValues.List().Clear();
                // Global values are saved in four passes interleaved with loading. Text and
                // Parameter come before the first data-source insert, and Datasource and Computing
                // come after plugins load. Data sources are then inserted again with the flag set
                // to true.
                GlobalValues.SaveInital(config, GlobalValueType.Text);
                GlobalValues.SaveInital(config, GlobalValueType.Parameter);
                //DataSource
                DataSource.List().Clear();
                DataSource.InsertDictionary(config, false);
                Plugins.List().Clear();
                Plugins.DataList().Clear();
                Plugins.LoadAllPlugs();
                GlobalValues.SaveInital(config, GlobalValueType.Datasource);
                GlobalValues.SaveInital(config, GlobalValueType.Computing);
                DataSource.InsertDictionary(config, true);
                //文档实例化
                string file;
                string filetemp = string.Empty;
                // HttpContext.Current is null outside an ASP.NET request, which selects the
                // file-system paths instead of the site paths.
                if (HttpContext.Current == null)
                {
                    // Outside a web request, the template is the .docx of the config's name, with the
                    // "MO.XML\" folder swapped for "MO.Word\". Output goes to "mo" under the
                    // application base.
                    file = Path.ChangeExtension(configPath.Replace(@"MO.XML\", "MO.Word\\"), ".docx");
                    string path1 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "/mo/";
                    if (!Directory.Exists(path1))
                    {
                        Directory.CreateDirectory(path1);
                    }
                    // From here on docName holds the full output path, not just the file name.
                    docName = path1 + docName;
                }
                else
                {
                    // In a web request the output goes to the site's "mo" folder and templates are
                    // read from "mo_model/word/".
                    string docPath1 = HttpContext.Current.Server.MapPath("/mo/");
                    string tempFilePath1 = HttpContext.Current.Server.MapPath("/mo_model/");
                    if (!Directory.Exists(docPath1))
                    {
                        Directory.CreateDirectory(docPath1);
                    }
                    // If docName already names an existing file, that file is the template.
                    // Otherwise docName is treated as a file name under mo_model/word.
                    if (!File.Exists(docName))
                    {
                        file = tempFilePath1 + "word/" + docName;
                    }
                    else
                    {
                        file = docName;
                    }
                    Random ran = new Random();
                    filetemp = docName;
                    // Both separator kinds are stripped so filetemp keeps only the bare file name.
                    // For example, "a/b\\report.docx" becomes "report.docx".
                    if (filetemp.IndexOf("/") != -1)
                    {
                        string[] stArray;
                        stArray = filetemp.Split('/');
                        filetemp = stArray[stArray.Length - 1];
                    }
                    if (filetemp.IndexOf("\\") != -1)
                    {
                        string[] stArray;
                        stArray = filetemp.Split('\\');
                        filetemp = stArray[stArray.Length - 1];
                    }
                    // "report.docx" becomes "report", a 14-digit yyyyMMddHHmmss stamp, "___", a
                    // random number from 0 to 999, and ".docx". The random part lowers the chance
                    // of two calls in the same second choosing the same name. Replace also removes
                    // ".docx" wherever it appears in the name.
                    filetemp = filetemp.Replace(".docx", "") + DateTime.Now.ToString("yyyyMMddHHmmss") + "___" + ran.Next(0, 1000).ToString() + ".docx";
                    docName = docPath1 + "/" + filetemp;
                }
                // The template is copied over any existing output, and only the copy is opened for
                // writing.
                File.Copy(file, docName, true);
                using (WordprocessingDocument doc = WordprocessingDocument.Open(docName, true))
                {
                    MainDocumentPart mainPart = doc.MainDocumentPart;
                    IEnumerable<BookmarkStart> items = mainPart.Document.Body.Descendants<BookmarkStart>();
                    int textFillCount = 0;     //已填充文本条数
                    int chartFillCount = 0;    //已填充图表条数
                    foreach (BookmarkStart start in items) //循环所有要填充的段落
                    {
                        // Bookmarks in the document that have no entry in the config are skipped
                        // and not counted.
                        if (config.Bookmarks.BookmarkS[(String)start.Name] != null)
                        {
                            Bookmark bookmark = config.Bookmarks.BookmarkS[(String)start.Name];
                            // Without registration the loop stops once ten text or table fills and
                            // one chart fill are counted. Any remaining bookmarks stay as they are
                            // in the template.
                            if (Reg.IsRegSucess == false && textFillCount > 9 && chartFillCount > 0)
                            {
                                break;
                            }
                            // The return value is 1 for text or table and 2 for chart, even when a
                            // cap skipped the fill. Skipped bookmarks therefore still advance the
                            // counters.
                            int fillType = FillBookmarkType(doc, start, bookmark, textFillCount, chartFillCount);
                            if (fillType == 1)
                            {
                                textFillCount++;
                            }
                            if (fillType == 2)
                            {
                                chartFillCount++;
                            }
                        }
                    }
                    // In trial mode a red notice paragraph is appended at the end of the body, before its
                    // section properties.
                    if (Reg.IsRegSucess == false)
                    {
                        AppendInfoTxt(doc);
                    }
                    // The edits to the copied file are written out as the document is closed and
                    // disposed.
                    doc.Close();
                }
                string url = string.Empty;
                if (HttpContext.Current != null)
                {
                    // A non-default port is kept, for example "example.com:8080", so the Url
                    // reaches the same site.
                    string hostpath = HttpContext.Current.Request.Url.Host;
                    if (!HttpContext.Current.Request.Url.IsDefaultPort)
                    {
                        hostpath += ":" + HttpContext.Current.Request.Url.Port;
                    }
                    // The report was saved in the "mo" folder of the site root (MapPath("/mo/")
                    // above), so the Url names that folder under the host.
                    string path = hostpath + url + "/mo/" + filetemp;
                    // Backslashes from a Windows-style file name are turned into URL slashes.
                    path = path.Replace(@"\", "/");
                    // Doubled slashes from the joins are collapsed, and then "://" is restored after
                    // the host port.
                    path = path.Replace("//", "/");
                    path = path.Replace(":/", "://");
                    Url = HttpContext.Current.Request.Url.Scheme + "://" + path;
                    // LocalPath is the physical path of the same saved file.
                    LocalPath = HttpContext.Current.Server.MapPath("/mo/" + filetemp);
                }
                else
                {
                    // Outside a web request both Url and LocalPath are the output file path.
                    // FileName stays empty because filetemp is set only in the web branch.
                    Url = docName;
                    LocalPath = docName;
                }
                FileName = filetemp;
                return true;
            }
        }
        /// <summary>
        /// Fill Text Or Table Or Chart
        /// </summary>
        /// <param name="doc">Document Object</param>
        /// <param name="start">BookMark Start Element</param>
        /// <param name="bookmark">BookMark Object</param>
        /// <param name="textFillCount">Filled text count</param>
        /// <param name="chartFillCount">Filled chart count</param>
        /// <returns>int = 1: Filled text, = 2: Filled chart</returns>
        private int FillBookmarkType(WordprocessingDocument doc, BookmarkStart start, Bookmark bookmark, int textFillCount, int chartFillCount)
        {
            // An unlisted ShowType falls through the switch and still counts as a text fill,
            // although nothing is filled.
            int fillType = 1;
            switch (bookmark.ShowType)//显示类型
            {
                case BookmarkShowType.Text://文本
                    // Text and table fills share textFillCount. Once ten are counted without
                    // registration, further ones are skipped but still reported as type 1.
                    if (Reg.IsRegSucess == false && textFillCount > 9)
                    {
                        return 1;
                    }
                    CreatBookMarkText(doc, start, bookmark);
                    break;
                case BookmarkShowType.WordTable://Word表格
                    if (Reg.IsRegSucess == false && textFillCount > 9)
                    {
                        return 1;
                    }
                    CreatBookMarkTable(start, bookmark);
                    break;
                case BookmarkShowType.Chart://图表
                    // Without registration only the first chart is filled; later ones are skipped
                    // and reported as type 2.
                    if (Reg.IsRegSucess == false && chartFillCount > 0)
                    {
                        return 2;
                    }
                    CreatBookMarkChart(doc, start, bookmark);
                    fillType = 2;
                    break;
            }
            return fillType;
        }

        /// <summary>
        /// Builds a paragraph with one red run of the trial notice text. It is inserted before the
        /// last SectionProperties of the body, so it lands after the content.
        /// </summary>
        private void AppendInfoTxt(WordprocessingDocument doc)
        {
            Paragraph p = new Paragraph();
            Run run = new Run();
            RunProperties rPro = new RunProperties();
            Color color = new Color();
            color.Val = "FF0000";
            rPro.Color = color;
            Text t = new Text("此为试用版本，如需要使用正式版本，请联系作者:qq 10000001 QQ群:10000002 ");
            run.AppendChild(rPro);
            run.AppendChild(t);
            p.AppendChild(run);
            doc.MainDocumentPart.Document.Body.InsertBefore(p, doc.MainDocumentPart.Document.Body.Elements<SectionProperties>().LastOrDefault());
        }

        /// <summary>
        /// 填充即时text
        /// </summary>
        /// <param name="doc">word文档对象</param>
        /// <param name="start">书签段落对象</param>
        /// <param name="bookmark">书签对象</param>
        /// <returns></returns>
        private Run CreatBookMarkText(WordprocessingDocument doc, BookmarkStart start, Bookmark bookmark)
        {
            // Reset here so only this bookmark's fill result decides the run color.
            _fillSucc = true;
            Run run = new Run();
            // FindBeyondContentLength locates the run inside the bookmark and the character count it
            // originally spanned ("fill range"), which is later used for padding.
            Hashtable runAttr = WordBookMark.FindBeyondContentLength(start, start, start.Id);
            int origialCellTextCount = Convert.ToInt32(runAttr["fill range"]);
            // A bookmark with no run inside it throws. The exception leaves Create and stops the
            // whole report.
            if (runAttr["run"] == null)
            {
                throw new Exception("替换以下书签的范围时发生错误，可能问题：已经被替换为值，请将word 格式改为docx重新设置书签：" + start.Name);
            }
            run = (Run)runAttr["run"];
            // The value is either a Text or a barcode element built from the filled string.
            OpenXmlElement newElement = NewElementValue(bookmark, doc);
            // Only plain Text values get the empty-value and padding rules; barcode elements pass
            // through unchanged.
            if (newElement.GetType().FullName == "DocumentFormat.OpenXml.Wordprocessing.Text")
            {
                bool notNull = false;
                Text text = (Text)newElement;
                // The empty-value rule applies only to an empty string, not to whitespace.
                if (_nullValueShowRule.Enable && text.Text.Length == 0)
                {
                    text.Text = _nullValueShowRule.Value;     //指定空值显示
                    notNull = true;
                }
                if (_is2LenghDefindded.Enable)
                {
                    // Example: the original range measures 10 and the value "abc" measures 3, so
                    // diffNum is 7. A normal value gets 7 trailing spaces. A substituted empty
                    // value gets 3 spaces on each side, because 7/2 is 3, leaving it one short.
                    if (WordBookMark.CalculateLengthGBK(text.Text) < origialCellTextCount)
                    {
                        int diffNum = origialCellTextCount - WordBookMark.CalculateLengthGBK(text.Text);
                        if (!notNull)
                        {
                            text.Text = text.Text + "".PadRight(diffNum, ' ');
                        }
                        else
                        {
                            text.Text = "".PadLeft(diffNum / 2, ' ') + text.Text + "".PadLeft(diffNum / 2, ' ');
                        }
                        // Preserve makes Word keep the leading and trailing spaces instead of
                        // dropping them.
                        text.Space = SpaceProcessingModeValues.Preserve;
                        newElement = text;
                    }
                }
                else
                {
                    newElement = text;
                }
            }
            // The enclosing Body is looked up so ReplaceText can work outside the run itself.
            Body body = (Body)FindParent(run);
            RunProperties runProperties = run.GetFirstChild<RunProperties>();
            // Each "t" child of the run is swapped for the new element; other children such as rPr
            // stay in place.
            for (int i = 0; i < run.ChildElements.Count; i++)
            {
                if (run.ChildElements[i].LocalName == "t")
                {
                    if (newElement.LocalName == "t")
                    {
                        Text text = (Text)newElement;
                        // Only a value containing the "$user_placeholder$" marker on a user-plugin
                        // bookmark goes through ReplaceText. Every other value is a straight child
                        // swap.
                        if (text.Text.IndexOf("$user_placeholder$") != -1 && bookmark.IsUserPlugin)
                        {
                            ReplaceText(newElement, text, run, i, runProperties, body);
                        }
                        else
                        {
                            run.ReplaceChild(newElement, run.ChildElements[i]);
                        }
                    }
                    else
                    {
                        run.ReplaceChild(newElement, run.ChildElements[i]);
                    }
                }
                // On a failed fill the run's existing properties get a red color so the error text
                // stands out. A run without rPr keeps its color.
                if (run.ChildElements[i].LocalName == "rPr")
                {
                    if (!_fillSucc)
                    {
                        RunProperties rPro = (RunProperties)run.ChildElements[i];
                        Color color = new Color();
                        color.Val = "FF0000";
                        rPro.Color = color;
                    }
                }
            }
            return run;
        }

        /// <summary>
        /// 寻找父级
        /// </summary>
        /// <param name="element">具体元素</param>
        /// <returns></returns>
        private OpenXmlElement FindParent(OpenXmlElement element)
        {
            // Climbs Parent links recursively by local name until it reaches the body element.
            if (element.LocalName == "body")
            {
                return element;
            }
            return FindParent(element.Parent);
        }

        /// <summary>
        /// 寻找父级
        /// </summary>
        /// <param name="element">具体元素</param>
        /// <returns></returns>
        private OpenXmlElement FindParentTable(OpenXmlElement element)
        {
            // Same climb as FindParent, stopping at the nearest enclosing table element.
            if (element.LocalName == "tbl")
            {
                return element;
            }
            return FindParentTable(element.Parent);
        }

        /// <summary>
        /// 生成书签的填充值
        /// </summary>
        /// <param name="bookmark">书签对象</param>
        /// <param name="doc">word文档对象</param>
        /// <returns></returns>
        private OpenXmlElement NewElementValue(Bookmark bookmark, WordprocessingDocument doc)
        {
            // Starts as an empty Text, which is what is returned if no other branch replaces it.
            OpenXmlElement newElement = new Text("");
            string txt = string.Empty;
            // The static flag is reset before the call so a failure from an earlier bookmark is
            // not read back here.
            Engine.FillTexts.IsFillSuccess = true;
            try
            {
                txt = Engine.FillTexts.newValue(bookmark, true);
                _fillSucc = Engine.FillTexts.IsFillSuccess;
            }
            catch (Exception ec)
            {
                // An exception from the filler becomes visible text in the report, and _fillSucc
                // is cleared so the run is colored red.
                _fillSucc = false;
                txt = "配置文件中的数据源SQL写错，请核对；错误是:" + ec.Message;
            }
            // A barcode is drawn only when the fill succeeded and the bookmark is not a user
            // plugin. Otherwise the plain text is used.
            if (bookmark.BookmarkDataformat.IsBarCode && _fillSucc && !bookmark.IsUserPlugin)
            {
                // Without registration only one barcode is allowed while the counter is above
                // zero; later barcode bookmarks get a notice text instead.
                if (Reg.IsRegSucess == false && Reg.iBarCodeCount > 0)
                {
                    Text newTxt = new Text("要生成条码，请联系作者购买软件:qq 10000001 QQ群:10000002");
                    newElement = newTxt;
                    return newElement;
                }
                else
                {
                    Reg.iBarCodeCount++;
                }
                // SetBarCode receives the filled string with the configured type, text flag, width
                // and height, and returns the element placed in the run.
                newElement = DataFormartBarCode.SetBarCode(bookmark.BookmarkDataformat.BarCodeType, bookmark.BookmarkDataformat.IsShowBarCodeText,
                    txt, doc, bookmark.BookmarkDataformat.BarCodeWidth, bookmark.BookmarkDataformat.BarCodeHeight);
            }
            else
            {
                newElement = new Text(txt);
            }
            return newElement;
        }
        /// <summary>
        /// 填充模板表格
        /// </summary>
        /// <param name="start">书签段落对象</param>
        /// <param name="bookmark">书签对象</param>
        /// <returns></returns>
        private Run CreatBookMarkTable(BookmarkStart start, Bookmark bookmark)
        {
            Run run = new Run();
            Hashtable runAttr = WordBookMark.FindBeyondContentLength(start, start, start.Id);
            int origialCellTextCount = Convert.ToInt32(runAttr["fill range"]);
            if (runAttr["run"] == null)
            {
                throw new Exception("替换以下书签的范围时发生错误，可能问题：已经被替换为值，请将word 格式改为docx重新设置书签：" + start.Name);
            }
            run = (Run)runAttr["run"];
            Text text = new Text("");
            // A null cell means the bookmark is not inside a table. The run's first Text is then
            // replaced by a hint message, and First throws if the run has no Text.
            TableCell parentCell = FindParentCell(run);
            if (parentCell == null)
            {
                text = new Text("没有书签，请在表格内添加书签，书签名须为word表格的六位数字");
                run.ReplaceChild(text, run.Descendants<Text>().First());
            }
            else
            {
                // The cell's position in its row and the row's position in its table tell
                // FillWordTable where the template row sits.
                int cellIndex = GetCellIndex(parentCell);
                int rowIndex = GetRowIndex((TableRow)parentCell.Parent);
                FillWordTables.FillWordTable(start, cellIndex, rowIndex, (TableRow)parentCell.Parent, bookmark);
            }
            return run;
        }

        /// <summary>
        /// Climbs parents until a table cell, returning it, or the body, returning null.
        /// </summary>
        private TableCell FindParentCell(OpenXmlElement element)
        {
            TableCell parent = null;
            if (element.LocalName == "tc")
            {
                parent = (TableCell)element;
            }
            else if (element.LocalName != "body")
            {
                parent = FindParentCell(element.Parent);
            }
            return parent;
        }

        /// <summary>
        /// The index is counted over all descendant cells of the row, so cells of a nested table in
        /// an earlier cell shift it. Example: in a row of cells A, B and C, cell B gives 1. A cell
        /// that is not found gives 0.
        /// </summary>
        private int GetCellIndex(TableCell currentCell)
        {
            int index = 0;
            List<TableCell> tableCells = ((TableRow)currentCell.Parent).Descendants<TableCell>().ToList();
            for (int i1 = 0; i1 < tableCells.Count; i1++)
            {
                if (tableCells[i1].Equals(currentCell))
                {
                    index = i1;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Works like GetCellIndex over the rows of the parent table, counting rows of nested
        /// tables too. The parent must be a Table or the cast throws.
        /// </summary>
        private int GetRowIndex(TableRow currentRow)
        {
            int index = 0;
            List<TableRow> tableRows = ((Table)currentRow.Parent).Descendants<TableRow>().ToList();
            for (int i1 = 0; i1 < tableRows.Count; i1++)
            {
                if (tableRows[i1].Equals(currentRow))
                {
                    index = i1;
                    break;
                }
            }
            return index;
        }


        /// <summary>
        /// Steps forward over runs that hold AlternateContent and stops at the first plain run or
        /// at bookmarkEnd. Any other element is returned as it is. Example: from a run with
        /// AlternateContent followed by a run with a drawing, it returns the second run.
        /// </summary>
        private OpenXmlElement FindPrevExistR(OpenXmlElement element)
        {
            if (element.LocalName == "bookmarkEnd")
            {
                return element;
            }
            if (element.LocalName == "r")
            {
                Run run = (Run)element;
                if (run.GetFirstChild<AlternateContent>() != null)
                {
                    element = element.NextSibling();
                    element = FindPrevExistR(element);
                }
                else
                {
                    return element;
                }
            }
            return element;
        }

        /// <summary>
        /// 替换模板图表
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="start">书签段落对象</param>
        /// <param name="bookmark">书签</param>
        /// <returns></returns>
        private Run CreatBookMarkChart(WordprocessingDocument doc, BookmarkStart start, Bookmark bookmark)
        {
            _fillSucc = true;
            Run run = new Run();
            // The chart is expected in the element right after the bookmark start.
            OpenXmlElement nextElement = start.NextSibling();
            // An empty bookmark, whose start is directly followed by its end, leaves the document
            // unchanged.
            if (nextElement.LocalName == "bookmarkEnd")
            {
                return run;
            }
            // One content control right after the start is skipped over.
            if (nextElement.LocalName == "sdt")
            {
                nextElement = nextElement.NextSibling();
            }
            nextElement = FindPrevExistR(nextElement);
            // Only a run is handled. For any other element the new detached Run is returned and
            // nothing changes.
            switch (nextElement.LocalName)
            {
                case "r":
                    run = (Run)nextElement;
                    Drawing chart = run.GetFirstChild<Drawing>();
                    if (chart != null)
                    {
                        try
                        {
                            // The run's first Drawing is handed to FillCharts along with the
                            // document and bookmark.
                            FillCharts.FillChart(doc, chart, bookmark);
                        }
                        catch (Exception ex)
                        {
                            // A chart failure is appended to the run as visible text, and any run
                            // properties are colored red.
                            Text errTxt = new Text(ex.Message);
                            run.Append(errTxt);
                            for (int i = 0; i < run.ChildElements.Count; i++)
                            {
                                if (run.ChildElements[i].LocalName == "rPr")
                                {
                                    RunProperties rPro = (RunProperties)run.ChildElements[i];
                                    Color color = new Color();
                                    color.Val = "FF0000";
                                    rPro.Color = color;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A run with no Drawing gets a notice text appended instead.
                        Text newTxt = new Text("没有图标域");
                        run.Append(newTxt);
                    }
                    break;
            }
            return run;
        }
    }
}
