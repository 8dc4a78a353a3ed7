using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using QuataRen.Designer;
using QuataRen.Designer.Document;
using QuataRen.TemplateXml;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace QuataRen.Tests
{
    /// <summary>
    /// The bookmark dialogs under Xvfb, driven through their own handlers: controls are set, the
    /// OK (or add) handler is called, the model is read. A message box that a refused OK shows is
    /// closed by a timer; no other path that shows one is taken.
    /// </summary>
    [Collection("Designer")]
    public class DialogTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qr-dialogs-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A new bookmark for each test, since xUnit makes a new instance for each test.
        /// </summary>
        private readonly Bookmark bm = new Bookmark { Name = "bm1", ShowType = BookmarkShowType.Text, ValueType = TemplateXml.BookmarkValueType.Datasource };

        public DialogTests()
        {
            Directory.CreateDirectory(dir);
            // The dialogs read the static config, so each test starts from its own, holding ds1
            // and ds2, each with fields a and b.
            Global.curConfig = new Config();
            foreach (string name in new[] { "ds1", "ds2" })
            {
                var ds = new TemplateXml.DataSource { Name = name, SourceName = "db" };
                ds.Fields.FieldS.Add(new Field { Text = "a" });
                ds.Fields.FieldS.Add(new Field { Text = "b" });
                Global.curConfig.DataSources.DataSourceS.Add(ds);
            }
            bm.Bookmarks = Global.curConfig.Bookmarks;
            Global.curConfig.Bookmarks.BookmarkS.Add(bm);
            // Dialogs built without a bookmark work on the one whose name is shown here, bm1.
            Global.CurDocForm = new frmDocument();
            Global.CurDocForm.txtBookmarkname.Text = "bm1";
        }

        public void Dispose()
        {
            Global.CurDocForm.Dispose();
            // Deleted recursively, as SavedAndRead leaves report.xml in the folder.
            Directory.Delete(dir, true);
        }

        private static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        private static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(o, args.Length > 0 ? args : new object[] { null, EventArgs.Empty });
        }

        private Config SavedAndRead()
        {
            string path = Path.Combine(dir, "report.xml");
            // Written and read back, so the assertions see only what survives the file.
            Global.curConfig.Save(path);
            return Config.MappingFromFileName(path);
        }

        [Fact]
        public void AComputingCellSetInThePanelIsSaved()
        {
            using (var f = new frmPanel())
            {
                f.Show();
                var types = Get<ComboBox>(f, "cbValueType");
                // Index 0 is the text type; 2 is the data source type.
                Assert.Equal("字符", types.GetItemText(types.Items[0]));
                Get<CheckBox>(f, "cbComputing").Checked = true;
                types.SelectedIndex = 2; // 数据源
                Get<ComboBox>(f, "cbDs").SelectedItem = "ds2";
                Get<ComboBox>(f, "cbFields").SelectedItem = "b";
                Get<ComboBox>(f, "cbOperators").SelectedItem = "*";
            }
            // The panel writes to the bookmark as each control changes; no OK is pressed.
            BookmarkComputing com = SavedAndRead().Bookmarks.BookmarkS["bm1"].BookmarkComputing;
            Assert.True(Global.curConfig.Bookmarks.BookmarkS["bm1"].IsComputing);
            Assert.Equal(TemplateXml.ComputingValueType.Datasource, com.ComputingValueType);
            Assert.Equal("*", com.Operator);
            Assert.Equal("ds2", com.ComputingDataSource.SourceName);
            Assert.Equal("b", com.ComputingDataSource.FieldName);
        }

        [Fact]
        public void AConditionsComputingRowsShowTheirOperandAndWriteANewOne()
        {
            var con = new Condition();
            var cc = new ConditionComputing { ComputingValueType = TemplateXml.ComputingValueType.Datasource };
            cc.ComputingDataSource.SourceName = "ds2";
            cc.ComputingDataSource.FieldName = "b";
            cc.ComputingDataSource.ListType = TemplateXml.ListType.Sum;
            con.ConditionComputings.ConditionComputingS.Add(cc);
            using (var f = new frmComputings(null, null, con))
            {
                f.Show();
                var rows = Get<FlowLayoutPanel>(f, "panelRows").Controls;
                Assert.Equal("ds2", Get<ComboBox>(rows[0], "cbDs").Text);
                Assert.Equal("b", Get<ComboBox>(rows[0], "cbFields").Text);
                Assert.Equal("合计", Get<ComboBox>(rows[0], "cbListType").Text);
                // A new row starts as a text operand, and KeyUp writes what is typed into it.
                Call(f, "btnAdd_Click");
                Get<TextBox>(rows[1], "txtText").Text = "42";
                Call(rows[1], "txtText_KeyUp", null, null);
            }
            // The row loaded from the condition is left as it was.
            Assert.Equal("ds2", cc.ComputingDataSource.SourceName);
            Assert.Equal(TemplateXml.ComputingValueType.Text, con.ConditionComputings.ConditionComputingS[1].ComputingValueType);
            Assert.Equal("42", con.ConditionComputings.ConditionComputingS[1].ComputingText.Text);
        }

        [Fact]
        public void AFilterGroupGetsItsFiltersBracketsAndARenameFollowedByItsUsers()
        {
            var gv = new GlobalValue { Name = "gv1" };
            Global.curConfig.GlobalValues.GlobalValueS.Add(gv);
            using (var f = new frmFilterGroups())
            {
                f.Show();
                // The new group takes the default name 过滤组1, and the conditions take the first
                // data set, ds1.
                Call(f, "menuAdd_Click");
                var tree = Get<TreeView>(f, "tree");
                foreach (string value in new[] { "5", "7" })
                {
                    Get<ComboBox>(f, "cbFields").SelectedItem = "b";
                    Get<ComboBox>(f, "cbComparison").SelectedItem = ">=";
                    Get<TextBox>(f, "txtValue").Text = value;
                    Call(f, "btnAdd_Click");
                }
                // Checking every condition and then bracketing puts "(" before the first and ")"
                // after the last.
                foreach (TreeNode node in tree.Nodes) node.Checked = true;
                Call(f, "btnAddbracket_Click");
                // The bookmark and the global value use the group before the rename, so the rename
                // must reach both.
                bm.BookmarkDatasource.FilterGroupName = gv.BookmarkDatasource.FilterGroupName = "过滤组1";
                Get<ListBox>(f, "lbGroup").SelectedIndex = 0;
                Get<TextBox>(f, "txtEdit").Text = "x";
                // Escape drops the edit, and the Leave that follows must not write "x".
                Call(f, "txtEdit_KeyDown", null, new KeyEventArgs(Keys.Escape));
                Call(f, "txtEdit_Leave");
                Assert.Equal("过滤组1", bm.BookmarkDatasource.FilterGroupName);
                Get<TextBox>(f, "txtEdit").Text = "g";
                // Return commits "g" as the new name.
                Call(f, "txtEdit_KeyDown", null, new KeyEventArgs(Keys.Return));
            }
            FilterGroup group = SavedAndRead().FilterGroups.FilterGroupS["g"];
            Assert.Equal(2, group.FilterS.Count);
            Assert.Equal("ds1", group.FilterS[0].SourceName);
            Assert.Equal(">=", group.FilterS[1].Comparison);
            Assert.Equal(TemplateXml.ComparisonObjectValueType.Text, group.FilterS[1].ComparisonObjectType);
            Assert.Equal("7", group.FilterS[1].FilterText.Text);
            Assert.Equal("(", group.FilterS[0].BeforeSign);
            Assert.Equal(")", group.FilterS[1].AfterSign);
            Assert.Equal("g", bm.BookmarkDatasource.FilterGroupName);
            Assert.Equal("g", gv.BookmarkDatasource.FilterGroupName);
        }

        [Fact]
        public void ABookmarksFilterBracketsAndDeletionsWorkOnItsOwnConditions()
        {
            using (var f = new frmFilters(bm))
            {
                f.Show();
                var tree = Get<TreeView>(f, "tree");
                foreach (string value in new[] { "1", "2", "3" })
                {
                    Get<TextBox>(f, "txtValue").Text = value;
                    Call(f, "btnAdd_Click");
                }
                // Deletes "2", leaving "1" and "3".
                tree.SelectedNode = tree.Nodes[1];
                Call(f, "btnDelete_Click");
                tree.Nodes[0].Checked = tree.Nodes[1].Checked = true;
                Call(f, "btnAddbracket_Click");
                tree.SelectedNode = tree.Nodes[1];
                Get<TextBox>(f, "txtValue").Text = "9";
                // Node 1 is now "3"; editing it makes it "9".
                Call(f, "btnEdit_Click");
                Get<TextBox>(f, "txtValue").Text = "4";
                Call(f, "btnAdd_Click");
                // Clicking node 0 loads its values into the editor. The filter added from them
                // must get its own Filters collection, not node 0's.
                Call(f, "tree_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 0, 0));
                Get<ComboBox>(f, "cbObjectType").SelectedIndex = 2; // 数据源
                Get<ComboBox>(f, "cbDs").SelectedItem = "ds2";
                Call(f, "btnAdd_Click");
                Call(f, "btnOk_Click");
            }
            Assert.NotSame(bm.BookmarkDatasource.Filters.FilterS[0].FilterDatasource.Filters, bm.BookmarkDatasource.Filters.FilterS[3].FilterDatasource.Filters);
            FilterCollection filters = SavedAndRead().Bookmarks.BookmarkS["bm1"].BookmarkDatasource.Filters.FilterS;
            // The order ends as 1, 9, 4, then the data source filter.
            Assert.Equal(4, filters.Count);
            Assert.Equal("1", filters[0].FilterText.Text);
            Assert.Equal("9", filters[1].FilterText.Text);
            Assert.Equal("4", filters[2].FilterText.Text);
            Assert.Equal("(", filters[0].BeforeSign);
            Assert.Equal(")", filters[1].AfterSign);
        }

        [Fact]
        public void AConditionAndItsNewValueAreWrittenAndShownAgainWhenSelected()
        {
            using (var f = new frmCondition(bm, null))
            {
                f.Show();
                Call(f, "btnAdd_Click");
                Get<TextBox>(f, "txtEdit").Text = "x";
                // Neither a cancelled edit nor a blank name on Leave renames the rule set.
                Call(f, "txtEdit_KeyDown", null, new KeyEventArgs(Keys.Escape));
                Call(f, "txtEdit_Leave");
                Get<TextBox>(f, "txtEdit").Text = " ";
                Call(f, "txtEdit_Leave");
                Assert.Equal("过滤规则1", Get<ListBox>(f, "lbConditions").Text);
                Get<RadioButton>(f, "rbResult").Checked = true;
                Get<ComboBox>(f, "cbOpearte").SelectedItem = "大于";
                Get<TextBox>(f, "txtText").Text = "10";
                Get<TextBox>(f, "txtMin").Text = "1";
                Get<TextBox>(f, "txtMax").Text = "9";
                Call(f, "btnAddCondition_Click");
                Get<ComboBox>(f, "cbNewValueType").SelectedIndex = 0;
                Get<TextBox>(f, "txtNewValue").Text = "high";
                var list = Get<ListBox>(f, "lbCondition");
                Get<TextBox>(f, "txtText").Text = "other";
                Get<RadioButton>(f, "rbBool").Checked = true;
                // Clearing the selection first makes selecting 0 raise the change, which reloads
                // the controls from the stored condition over the typed values.
                list.SelectedIndex = -1;
                list.SelectedIndex = 0;
                Assert.Equal("10", Get<TextBox>(f, "txtText").Text);
                Assert.True(Get<RadioButton>(f, "rbResult").Checked);
                Get<TextBox>(f, "txtText").Text = "11";
                // Edit replaces the condition rather than adding one, so the rule set ends with a
                // single condition.
                Call(f, "btnEdit_Click");
                // Two more rule sets are added; after the removal below, 1 and 3 remain.
                Call(f, "btnAdd_Click");
                Call(f, "btnAdd_Click");
                // What btnDelete_Click does once its question is answered: rule set 2 goes.
                Get<ListBox>(f, "lbConditions").Items.RemoveAt(1);
                bm.ConditionAtts.ConditionAttS.RemoveAt(1);
                Call(f, "btnAdd_Click");
                // The new name is one past the highest number, 4. The count plus one would repeat
                // 3.
                Assert.Equal("过滤规则4", bm.ConditionAtts.ConditionAttS[2].Name);
            }
            ConditionAtt att = bm.ConditionAtts.ConditionAttS["过滤规则1"];
            Condition condition = att.ConditionS[0];
            Assert.Single(att.ConditionS);
            Assert.Equal(">", condition.Comparison);
            Assert.False(condition.HaveResult);
            Assert.Equal(9d, condition.ResultMax);
            Assert.Equal(TemplateXml.ComparisonObjectValueType.Text, condition.ComparisonObjectType);
            Assert.Equal("11", condition.ConditionText.Text);
            Assert.Equal(TemplateXml.BookmarkValueType.Text, att.NewValue.ValueType);
            Assert.Equal("high", att.NewValue.Text.Text);
        }

        [Fact]
        public void ADataFormatAndBarcodeAreSaved()
        {
            // The plug is set beforehand, so the check below shows that its name is saved empty
            // once OK succeeds with JavaScript chosen.
            bm.BookmarkDataformat.IsUserPlug = true;
            bm.BookmarkDataformat.PlugName.Text = "p";
            using (var f = new frmDataformat(bm, null))
            using (var boxCloser = new Timer { Interval = 50 })
            {
                boxCloser.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms)
                    {
                        if (box.GetType().Name == "MessageBoxForm") { box.Close(); break; }
                    }
                };
                boxCloser.Start();
                f.Show();
                Get<RadioButton>(f, "rbNumber").Checked = true;
                Get<TextBox>(f, "txtValue").Text = "0.00";
                Get<RadioButton>(f, "rbJavascript").Checked = true;
                Get<Control>(f, "txtScript").Text = "value";
                Get<CheckBox>(f, "IsUserBarCode").Checked = true;
                var codes = Get<CheckedListBox>(f, "lbBarCode");
                codes.SetItemChecked(codes.Items.IndexOf("Code39"), true);
                Get<TextBox>(f, "txtBarWidth").Text = "";
                Call(f, "btnOk_Click"); // refused: no width
                Get<TextBox>(f, "txtBarWidth").Text = "2";
                Get<TextBox>(f, "txtBarHeight").Text = "1";
                Call(f, "btnOk_Click");
            }
            BookmarkDataformat format = SavedAndRead().Bookmarks.BookmarkS["bm1"].BookmarkDataformat;
            Assert.Equal(DataFormatType.Number, format.DataFormatType);
            Assert.Equal("0.00", format.FormatString.Text);
            Assert.True(format.IsBarCode);
            Assert.Equal("Code39", format.BarCodeType);
            // Width 2 is kept as a float.
            Assert.Equal(2f, format.BarCodeWidth);
            Assert.Equal("", format.PlugName.Text);
            Assert.Equal("value", format.ScriptCode.Text);
        }

        [Fact]
        public void AWordTableBookmarkSetFromTheToolbarTakesTheExtensionWindowsChoice()
        {
            string docx = Path.Combine(dir, "t.docx");
            using (var doc = WordprocessingDocument.Create(docx, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                doc.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(new W.Run(new W.Text("Rows")))));
            }
            var main = new frmMain();
            main.Show();
            frmDocument frm = main.OpenDocument(docx);
            Global.curConfig.DataSources.DataSourceS.Add(new TemplateXml.DataSource { Name = "ds1" });
            Global.curConfig.DataSources.DataSourceS["ds1"].Fields.FieldS.Add(new Field { Text = "a" });
            frm.cbDs.Items.Add("ds1");
            frm.cbDs.SelectedIndex = 0;
            frm.axOffice.SelectParagraph(0);
            frm.cbShowType.SelectedItem = "Word表格";
            // The extension window is made and set to Right before the toolbar click, and the new
            // bookmark must carry that choice.
            using (var ext = new frmExtension())
            {
                Get<RadioButton>(ext, "rbRight").Checked = true;
                Get<ToolStripButton>(frm, "btnSetBookmark").PerformClick();
            }
            // The bookmark name is the one the click left in the document form.
            Bookmark table = Global.curConfig.Bookmarks.BookmarkS[frm.txtBookmarkname.Text];
            main.Close();
            Assert.Equal(ExtensionDirection.Right, table.BookmarkWordTable.Extension);
        }

        [Fact]
        public void AChartsAxesAndSeriesAreSavedAndAFurtherSeriesKeepsItsSourceOnLoad()
        {
            var more = new DataDs { SourceName = "ds2", FieldName = "b", FilterGroupName = "g" };
            // The chart form works on bookmarks shown as charts.
            bm.ShowType = BookmarkShowType.Chart;
            // Bound by name to bm1; choices are written as the controls change.
            using (var f = new frmChartData { BookMarkName = "bm1" })
            {
                f.Show();
                Get<CheckBox>(f, "cbHaveCross").Checked = true;
                Get<ComboBox>(f, "cbDsY").SelectedItem = "ds2";
                Get<ComboBox>(f, "cbDsX").SelectedItem = "ds2";
                Get<ComboBox>(f, "cbFieldX").SelectedItem = "b";
                Get<ComboBox>(f, "cbDsData").SelectedItem = "ds2";
                Get<ComboBox>(f, "cbFieldData").SelectedItem = "b";
            }
            // A second series is added straight to the model, with a filter group that the next
            // form must keep when it loads.
            bm.BookmarkChart.DataList.DataDsS.Add(more);
            using (var f = new frmChartData())
            {
                f.Show();
                Get<CheckBox>(f, "cbColumnToRow").Checked = true; // no bookmark bound
            }
            using (var f = new frmMoreDataDs(bm))
            {
                f.Show();
                // Adds the third series.
                Call(f, "btnAdd_Click");
            }
            BookmarkChart chart = SavedAndRead().Bookmarks.BookmarkS["bm1"].BookmarkChart;
            Assert.True(chart.IsHaveCrossDs);
            Assert.Equal("ds2", chart.LongitudinalDs.SourceName);
            Assert.Equal("b", chart.LongitudinalDs.FieldName);
            Assert.Equal("ds2", chart.CrossDs.SourceName);
            // Entry 0 comes from the chart form, 1 is the one added directly, and 2 comes from the
            // more-series form.
            Assert.Equal(3, chart.DataList.DataDsS.Count);
            Assert.Equal("ds2", chart.DataList.DataDsS[0].SourceName);
            Assert.Equal("b", chart.DataList.DataDsS[0].FieldName);
            Assert.Equal("ds2", chart.DataList.DataDsS[1].SourceName);
            Assert.Equal("b", chart.DataList.DataDsS[1].FieldName);
            Assert.Equal("g", chart.DataList.DataDsS[1].FilterGroupName);
        }
    }
}
