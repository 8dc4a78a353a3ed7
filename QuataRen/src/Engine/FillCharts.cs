/*
 * Refreshes a chart embedded in a Word document from named data tables. It opens the chart's
 * embedded workbook and writes one worksheet row for each row of the longitudinal (category)
 * table. Each written value is mirrored into the chart's cached category and series points. Column
 * 0 holds the category and column j draws on data source j - 1 of the bookmark's chart settings,
 * so the worksheet's first row fixes how many columns are filled. Cached points inside the
 * template are overwritten, extra rows extend the formulas and caches, and points past the data
 * are trimmed; last, data label text is stripped and the worksheet table's range is reset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Wordprocessing;
using QuataRen.Data;
using QuataRen.TemplateXml;
using DataSource = QuataRen.Data.DataSource;
using DataTable = System.Data.DataTable;
using Values = DocumentFormat.OpenXml.Drawing.Charts.Values;

namespace QuataRen.Engine
{
    public static class FillCharts
    {
        /// <summary>
        /// Builds a fresh lookup of 26 letters on each call and returns the letter for a zero-based
        /// column index, so 0 gives A and 25 gives Z.
        /// </summary>
        private static string GetExcelColumnName(int columnIndex)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            dic.Add(0, "A");
            dic.Add(1, "B");
            dic.Add(2, "C");
            dic.Add(3, "D");
            dic.Add(4, "E");
            dic.Add(5, "F");
            dic.Add(6, "G");
            dic.Add(7, "H");
            dic.Add(8, "I");
            dic.Add(9, "J");
            dic.Add(10, "K");
            dic.Add(11, "L");
            dic.Add(12, "M");
            dic.Add(13, "N");
            dic.Add(14, "O");
            dic.Add(15, "P");
            dic.Add(16, "Q");
            dic.Add(17, "R");
            dic.Add(18, "S");
            dic.Add(19, "T");
            dic.Add(20, "U");
            dic.Add(21, "V");
            dic.Add(22, "W");
            dic.Add(23, "X");
            dic.Add(24, "Y");
            dic.Add(25, "Z");

            string columnName = string.Empty;
            // For an index outside 0 to 25, TryGetValue sets columnName to null, so null is
            // returned; concatenating that with a row number yields only the number.
            dic.TryGetValue(columnIndex, out columnName);
            return columnName;
        }

        /// <summary>
        /// Fills the chart behind draw from the data sources named in the bookmark's chart
        /// settings, editing the embedded workbook and the chart part in place; it throws when a
        /// named data source is missing.
        /// </summary>
        public static void FillChart(WordprocessingDocument myDoc, DocumentFormat.OpenXml.Wordprocessing.Drawing draw, Bookmark xmlBookMarkNode)
        {
            // The relationship id is read from the ChartReference in the inline graphic data and
            // resolved against the main document part.
            ChartReference chartReference = draw.Inline.Graphic.GraphicData.GetFirstChild<ChartReference>();
            OpenXmlPart part = myDoc.MainDocumentPart.GetPartById(chartReference.Id); // 获取图表部件

            if (part != null)
            {
                // The cast throws if the resolved part is not a chart part.
                ChartPart chart = (ChartPart)part;
                // The chart's data lives in an embedded spreadsheet package, opened here for
                // editing; both using blocks dispose it once all edits below are done.
                using (Stream stream = chart.EmbeddedPackagePart.GetStream()) // 打开图表工作薄
                using (SpreadsheetDocument workbook = SpreadsheetDocument.Open(stream, true))
                {
                    WorkbookPart workbookPart = workbook.WorkbookPart; // 得到图表工作薄对象
                    // Only the first sheet is filled; the chart formulas written below refer to it
                    // as Sheet1.
                    Sheet sheet = workbookPart.Workbook.Descendants<Sheet>().First();      // 获取工作表

                    if (sheet != null)
                    {
                        // 得到图表坐标轴对象和横坐标刻度列表值
                        CategoryAxisData singleSeriesData = chart.ChartSpace.Descendants<CategoryAxisData>().First();
                        List<CategoryAxisData> listSeriesData = chart.ChartSpace.Descendants<CategoryAxisData>().ToList();
                        // These are the cached category labels under the first category axis data;
                        // their count is the number of points the template already has, which
                        // decides below whether a row overwrites a point or appends one.
                        List<NumericValue> listCacheValue = listSeriesData[0].Descendants<NumericValue>().ToList();


                        // 得到进行横向对比的数据
                        DataTable dtLongitudinal = new DataTable();
                        // TryGetValue leaves dtLongitudinal null when the name is absent, so this
                        // check turns a missing source into an exception; each row of this table
                        // becomes one worksheet row and one chart point.
                        DataSource.List().TryGetValue(xmlBookMarkNode.BookmarkChart.LongitudinalDs.SourceName, out dtLongitudinal);
                        if (dtLongitudinal == null)
                        {
                            throw new Exception("未能获取到数据：" + xmlBookMarkNode.BookmarkChart.LongitudinalDs.SourceName + "对应的数据集");
                        }

                        // 获取图表的绑定数据数据
                        List<DataTable> listSource = new List<DataTable>();
                        // Tables are added in DataDsS order, so listSource[k] and DataDsS[k] both
                        // describe worksheet column k + 1.
                        foreach (DataDs ds in xmlBookMarkNode.BookmarkChart.DataList.DataDsS)
                        {
                            DataTable dt = new DataTable();
                            DataSource.List().TryGetValue(ds.SourceName, out dt);
                            if (dt == null)
                            {
                                throw new Exception("未能获取到数据：" + ds.SourceName + "对应的数据集");
                            }
                            listSource.Add(dt);
                        }


                        // 找到工作表中的第一个数据, 并获取
                        DocumentFormat.OpenXml.Spreadsheet.Worksheet worksheet = ((WorksheetPart)workbookPart.GetPartById(sheet.Id)).Worksheet;
                        SheetData sheetData = worksheet.GetFirstChild<SheetData>();
                        // The first row fixes the column count: column A holds categories and each
                        // further column one series. With cells A1, B1 and C1, columnCount is 3
                        // and every data row gets three cells.
                        int columnCount = sheetData.Elements<Row>().First().Descendants<Cell>().Count();
                        // Until a data row is written the table range ends at the first row's last
                        // cell, for example C1.
                        var tableRef = GetExcelColumnName(columnCount - 1) + 1;


                        // Data row i goes to worksheet row i + 2 because row 1 is the header, so
                        // table row 0 becomes row 2.
                        for (int i = 0; i < dtLongitudinal.Rows.Count; i++)
                        {
                            string categoryValue = dtLongitudinal.Rows[i][xmlBookMarkNode.BookmarkChart.LongitudinalDs.FieldName].ToString();

                            string seriesValue = "小计";
                            Row row;
                            // A template row with this RowIndex is reused, keeping its cells; only
                            // rows the template lacks are created.
                            if (sheetData.Elements<Row>().Where(r => r.RowIndex == i + 2).Count() != 0)
                            {
                                row = sheetData.Elements<Row>().Where(r => r.RowIndex == i + 2).First();
                            }
                            else
                            {
                                row = new Row() { RowIndex = (uint)(i + 2) };
                                // Child position i + 1 puts the new row after the header and the i
                                // earlier data rows, so rows stay in ascending RowIndex order.
                                sheetData.InsertAt(row, i + 1); //插入数据时,将新行插入指定位置
                            }

                            #region 进行图表数据填充
                            for (int j = 0; j < columnCount; j++)
                            {
                                string colName = GetExcelColumnName(j);
                                DataTable dt = new DataTable();
                                DataDs dataDs = new DataDs();

                                // This default stays when the column has no configured data source
                                // or the lookup finds nothing.
                                seriesValue = "0";
                                // Column j > 0 reads data source j - 1; columns beyond the
                                // configured sources keep "0".
                                if (j > 0 && xmlBookMarkNode.BookmarkChart.DataList.DataDsS.Count > j - 1)
                                {
                                    dt = listSource[j - 1];
                                    dataDs = xmlBookMarkNode.BookmarkChart.DataList.DataDsS[j - 1];
                                    // IsColumnToRow 时，按列读取第一行的数据
                                    if (dataDs.IsColumnToRow)
                                    {
                                        // Transposed source: the value for category i is column i
                                        // of the first row, so one row with five columns serves
                                        // five categories, and categories past the last column
                                        // stay "0".
                                        if (dt.Columns.Count > i && dt.Rows.Count > 0)
                                        {
                                            seriesValue = dt.Rows[0][i].ToString();
                                        }
                                    }
                                    else
                                    {
                                        // A non-empty group name takes precedence over explicit
                                        // filters; both calculator calls get the field name and
                                        // row index i.
                                        if (dataDs.FilterGroupName.Length > 0)
                                        {
                                            seriesValue = ListCalculator.GetGroupListValue(ListType.Value, dt, dataDs.FieldName, dataDs.FilterGroupName, i);
                                        }
                                        else if (dataDs.Filters.FilterS.Count > 0)
                                        {
                                            seriesValue = ListCalculator.GetListValue(ListType.Value, dt, dataDs.FieldName, dataDs.Filters.FilterS, i);
                                        }
                                        else
                                        {
                                            // Without grouping or filters the value is read by
                                            // position, row i of the source paired with row i of
                                            // the category table.
                                            if (dt.Rows.Count > i)
                                            {
                                                seriesValue = dt.Rows[i][dataDs.FieldName].ToString();
                                            }
                                        }
                                    }
                                }

                                // An empty result is written as "-", into a cell typed as text.
                                if (String.IsNullOrEmpty(seriesValue))
                                {
                                    seriesValue = "-";
                                }

                                #region 填充Excel数据源 -------------------------------------------------
                                Cell cell = new Cell();
                                if (j == 0)
                                {
                                    // A freshly inserted row is empty and gets a new cell; a
                                    // template row has its first cell reused and restyled.
                                    if (row.Elements<Cell>().Count() == 0)
                                    {
                                        cell = new Cell() { CellReference = "A" + (i + 2), StyleIndex = 1 };
                                        row.Append(cell);
                                    }
                                    else
                                    {
                                        cell = row.Elements<Cell>().First();
                                        cell.StyleIndex = 1;
                                        cell.CellReference = "A" + (i + 2);   // InsertAt 时，要同步修改CellReference属性值。
                                    }
                                    cell.CellValue = new CellValue(categoryValue);
                                    cell.DataType = new EnumValue<CellValues>(CellValues.String);
                                }
                                else
                                {
                                    // Cells are matched by position: if the row holds exactly j
                                    // cells the next one is appended, otherwise the j-th existing
                                    // cell is overwritten.
                                    if (row.Elements<Cell>().Count() == j)
                                    {
                                        cell = new Cell() { CellReference = colName + (i + 2), StyleIndex = 1 };
                                        row.Append(cell);

                                        cell.CellValue = new CellValue(seriesValue);
                                        // "-" is stored as text; every other value is marked as a
                                        // number without being parsed.
                                        cell.DataType = new EnumValue<CellValues>(seriesValue == "-" ? CellValues.String : CellValues.Number);
                                    }
                                    else
                                    {
                                        cell = row.Elements<Cell>().ToList()[j];
                                        cell.CellValue = new CellValue(seriesValue);
                                        cell.DataType = new EnumValue<CellValues>(seriesValue == "-" ? CellValues.String : CellValues.Number);
                                    }
                                    // Set on each value cell, so after both loops it names the
                                    // last column of the last data row, for example C6 for five
                                    // rows and three columns.
                                    tableRef = colName + (i + 2);
                                }

                                #endregion
                                #region 填充 Chart 数据源 ------------------------------------------
                                // Series Values elements in document order; series j - 1 is paired
                                // with worksheet column j.
                                List<Values> listSeriesVal = chart.ChartSpace.Descendants<Values>().ToList();
                                // Rows within the template's cached category count overwrite
                                // existing points in place; later rows widen the ranges and append
                                // points.
                                if (listCacheValue.Count > i)
                                {
                                    if (j == 0)
                                    {
                                        listCacheValue[i].Text = categoryValue;
                                    }
                                    else
                                    {
                                        // Columns with no matching chart series are written to the
                                        // worksheet only.
                                        if (listSeriesVal.Count >= j)
                                        {
                                            List<NumericValue> listSeriesCacheValue = listSeriesVal[j - 1].Descendants<NumericValue>().ToList();

                                            listSeriesCacheValue[i].Text = seriesValue;
                                        }
                                    }
                                }
                                else
                                {
                                    // With 3 template categories and 5 rows, i = 3 sets the range
                                    // to $A$2:$A$5 and the count to 4, then i = 4 sets $A$6 and 5,
                                    // each time appending a point with index i.
                                    if (j == 0)
                                    {
                                        // 将各柱能的横向新的数据插入到数据里面
                                        singleSeriesData.StringReference.Formula.Text = "Sheet1!$A$2:$A$" + (i + 2);        //坐标值是字符串 横坐标$A$
                                        singleSeriesData.StringReference.StringCache.PointCount.Val = (uint)(i + 1);      //横坐标的个数(指个数不是数目)

                                        singleSeriesData.StringReference.StringCache.Append(new StringPoint()
                                        {
                                            Index = (uint)i,
                                            NumericValue = new NumericValue() { Text = categoryValue }
                                        });
                                    }
                                    else
                                    {
                                        if (listSeriesVal.Count >= j)
                                        {
                                            // Series ranges grow the same way in their own column;
                                            // column B at i = 4 becomes Sheet1!$B$2:$B$6.
                                            listSeriesVal[j - 1].NumberReference.Formula.Text = "Sheet1!$" + colName + "$2:$" + colName + "$" + (i + 2);
                                            listSeriesVal[j - 1].NumberReference.NumberingCache.PointCount.Val = (uint)(i + 1);

                                            listSeriesVal[j - 1].NumberReference.NumberingCache.Append(new NumericPoint()
                                            {
                                                Index = (uint)i,
                                                NumericValue = new NumericValue() { Text = seriesValue }
                                            });
                                        }
                                    }
                                }
                                #endregion
                            }
                            #endregion
                        }


                        // Template points past the data's last row are removed and the point counts
                        // cut to the rows, so the chart shows no stale template points.
                        foreach (OpenXmlElement data in listSeriesData.Cast<OpenXmlElement>().Concat(chart.ChartSpace.Descendants<Values>()))
                        {
                            // Point indexes are zero-based, so with 3 data rows every point from
                            // index 3 up is removed; matches are copied to a list before removal
                            // so the tree is not changed while it is enumerated.
                            data.Descendants<StringPoint>().Where(p => p.Index >= dtLongitudinal.Rows.Count).ToList().ForEach(p => p.Remove());
                            data.Descendants<NumericPoint>().Where(p => p.Index >= dtLongitudinal.Rows.Count).ToList().ForEach(p => p.Remove());
                            // Counts are only lowered here; they were raised in the append branch
                            // above.
                            data.Descendants<PointCount>().Where(c => c.Val > dtLongitudinal.Rows.Count).ToList().ForEach(c => c.Val = (uint)dtLongitudinal.Rows.Count);
                        }

                        // Writes the worksheet's cells back to its part before the data labels and
                        // table range are handled.
                        worksheet.Save(); //Save Worksheet

                        #region 移除数据标签中的文本
                        // Only the first ChartText of each data label is removed; the label's
                        // other settings stay.
                        List<DataLabel> lstDataLabel = chart.ChartSpace.Descendants<DataLabel>().ToList();
                        for (int i = 0; i < lstDataLabel.Count; i++)
                        {
                            IEnumerable<ChartText> lstChartText = lstDataLabel[i].Descendants<ChartText>();
                            if (lstChartText.Count() > 0)
                            {
                                ChartText chartText = lstChartText.First();
                                if (chartText != null)
                                {
                                    chartText.Remove();
                                }
                            }
                        }
                        #endregion
                        #region 重新填充 Table 数据(因图表对应的数据来源于 Worksheet, 需要将Tabel与Cell数据源的区域一至, 不然PPT中无法显示)

                        // The first table part of this worksheet is resolved against the
                        // workbook's first worksheet part.
                        TableParts tableParts = worksheet.Descendants<TableParts>().First();
                        TableDefinitionPart tableSheet = (TableDefinitionPart)workbookPart.WorksheetParts.First().GetPartById(tableParts.Descendants<TablePart>().First().Id);
                        // The table range runs from A1 to the last value cell written in this run, so
                        // the chart's table covers every written row.
                        tableSheet.Table.Reference = "A1:" + tableRef;

                        #endregion
                    }

                }
            }
        }
    }
}
