/*
 * Expands and fills Word table columns bound to template bookmarks. FillWordTable gets the
 * bookmark's data table. On its first visit to a table, it clones the bookmark's row once for each
 * extra record, places the copies after the last row that holds a configured bookmark, and strips
 * their bookmarks. It then walks every row from the bookmark's row downward and writes a value
 * into the given column. That value is a record value or a value computed from the table,
 * optionally combined with an operand and then number-formatted. WordTables.List records which
 * tables are already expanded, and the static xmlConfig must be assigned before any call.
 */
using QuataRen.Data;
using QuataRen.TemplateXml;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DocumentFormat.OpenXml.Wordprocessing;
using DataSource = QuataRen.Data.DataSource;

namespace QuataRen.Engine
{
    public static class FillWordTables
    {
        /// <summary>
        /// Template configuration whose bookmark list decides which rows count as bookmark rows;
        /// the scan dereferences it, so it must be set before the first fill.
        /// </summary>
        internal static Config xmlConfig;
        public static void FillWordTable(BookmarkStart bm,int iCellIndex, int iRowIndex, TableRow tblRow, Bookmark xmlBookMarkNode)
        {
            // Only a datasource bookmark replaces this table; computing bookmarks keep it empty
            // and never read records from it.
            DataTable dtbl = new DataTable();
            switch (xmlBookMarkNode.ValueType)
            {
                case BookmarkValueType.Datasource:
                    // A missing source stops the fill with an error naming it.
                    if (!DataSource.List().TryGetValue(xmlBookMarkNode.BookmarkDatasource.SourceName, out dtbl))
                    {
                        throw new Exception("未能获取到数据：" + xmlBookMarkNode.BookmarkDatasource.SourceName + "对应的数据集");
                    }


                    break;
            }

            Table tbl = (Table)tblRow.Parent;
            // Expansion runs once per table: a later bookmark in an already listed table goes
            // straight to filling, so rows are not cloned again for each bound column.
            if (!WordTables.List.Contains(tbl))
            {
                WordTables.List.Add(tbl);

                // Clones go after the last row holding a configured bookmark; if none is found the
                // method returns before writing any cell.
                TableRow xTblRow = GetXxmlNodeExitBMTableRow(tbl);//编辑模式下书签后面增加几行

                if (xTblRow == null)
                {
                    return;
                }
                switch (xmlBookMarkNode.ValueType)
                {
                    case BookmarkValueType.Datasource:
                        // Starts at 1 because the template row itself takes the first record, so 5
                        // records add 4 clones; each clone goes directly after xTblRow, so all of
                        // them sit between it and the rows that already followed it.
                        for (int i = 1; i < dtbl.Rows.Count; i++)
                        {
                            TableRow newTblRow = (TableRow)tblRow.Clone();
                            // Copies lose their bookmarks so that only the template row carries
                            // the bookmark names.
                            RemoveClearAllBookMark(ref newTblRow);
                            xTblRow.InsertAfterSelf(newTblRow);
                        }

                        break;
                }
            }



            //获取该表格的所有行！
            List<TableRow> allList = tbl.Descendants<TableRow>().ToList();

            //已经赋值的行的行数
            int fillRows = 0;
            // Every row from iRowIndex to the end of the table is written, including rows that
            // were already below the template, such as a totals row. The rows come from
            // Descendants, so rows of nested tables count too. A row with fewer than iCellIndex+1
            // cells makes the indexing throw.
            for (int i = iRowIndex; i < allList.Count; i++)
            {
                //获取该行(x行)的所有列
                List<TableCell> cellList = allList[i].Descendants<TableCell>().ToList();
                //获取对应该列的数据 (将值写入该列)
                TableCell tc = cellList[iCellIndex];


                // A null result means the cell has no run; such a row is skipped and does not
                // advance fillRows.
                Text txtCell = GetWriteValueCell(tc);

                if (txtCell != null)
                {
                    string strValue = string.Empty;
                    switch (xmlBookMarkNode.ValueType)
                    {
                        case BookmarkValueType.Computing:
                            if (xmlBookMarkNode.BookmarkComputings == null || string.IsNullOrEmpty(xmlBookMarkNode.BookmarkComputings.OperatorString))
                            {
                                throw new Exception("书签[" + xmlBookMarkNode.Name + "]计算方式为空,请添加该书签的计算方式！");
                            }
                            // Computing bookmarks derive the value from the whole table and the
                            // current row rather than from records.
                            strValue = AnalyzeTable.AnalyzeSumData(xmlBookMarkNode.BookmarkComputings, tbl, allList[i]);
                            break;
                        case BookmarkValueType.Datasource:

                            if (xmlBookMarkNode.BookmarkDatasource.Filters.FilterS.Count == 0)
                            {
                                // The record index equals the number of rows written so far, and
                                // past the last record the value stays empty. E.g. with 3 records
                                // over the template row, 2 clones and a totals row, the totals row
                                // gets index 3 and stays empty, or becomes 0 under a number
                                // format.
                                if (dtbl.Rows.Count > fillRows)
                                {
                                    strValue = dtbl.Rows[fillRows][xmlBookMarkNode.BookmarkDatasource.FieldName].ToString();
                                }

                            }
                            else//由于筛选条件查询DataTable得到的行数较少，会出异常，故处理下
                            {
                                // With filters, picking the value for position fillRows is left to
                                // ListCalculator, together with the list type and filter set.
                                strValue = ListCalculator.GetListValue(
                                    xmlBookMarkNode.BookmarkDatasource.ListType, dtbl,
                                    xmlBookMarkNode.BookmarkDatasource.FieldName,
                                    xmlBookMarkNode.BookmarkDatasource.Filters.FilterS, fillRows);
                            }

                            break;
                    }

                    // Counted only for rows that had a writable text, so record positions stay
                    // aligned with the rows actually written.
                    fillRows++;

                    // Combines the value with a second operand. Empty parts become 0, and a zero
                    // divisor gives "--". Otherwise the text expression is evaluated: e.g. "12",
                    // "*" and "100" build "12*100", which evaluates to 1200.
                    if (xmlBookMarkNode.IsComputing)
                    {
                        if (string.IsNullOrEmpty(xmlBookMarkNode.BookmarkComputing.Operator))
                        {
                            throw new Exception("书签[" + xmlBookMarkNode.Name + "]计算单元格不存在,请添加该书签的计算单元格！");
                        }
                        string operand = AnalyCalValue.GetOperandValue(xmlBookMarkNode.BookmarkComputing);
                        if (string.IsNullOrEmpty(operand))
                        {
                            operand = "0";
                        }
                        if (string.IsNullOrEmpty(strValue))
                        {
                            strValue = "0";
                        }
                        try
                        {
                            if (Convert.ToDouble(operand) == 0 && xmlBookMarkNode.BookmarkComputing.Operator == "/")
                            {
                                strValue = "--";
                            }
                            else
                            {
                                string expression = strValue + xmlBookMarkNode.BookmarkComputing.Operator + operand;
                                strValue = Evaluator.Eval(expression).ToString();
                            }

                        }
                        catch (Exception ex)
                        {
                            strValue = ex.Message;//防止书签计算(除数为整数的时候，分母不能为零)报错导致表格不能汇总的问题
                        }
                    }

                    // Only number and percentage formats apply. An empty value becomes 0, and the
                    // parsed double is formatted with FormatString.Text: e.g. 1200 with "0.00"
                    // gives "1200.00". Text that does not parse under the current culture, such as
                    // "--", is left as it is.
                    switch (xmlBookMarkNode.BookmarkDataformat.DataFormatType)
                    {

                        case DataFormatType.Number:
                        case DataFormatType.Percentage:
                            if (string.IsNullOrEmpty(strValue))
                            {
                                strValue = "0";
                            }
                            try
                            {
                                strValue = Convert.ToDouble(strValue).ToString(xmlBookMarkNode.BookmarkDataformat.FormatString.Text);
                            }
                            catch
                            {

                            }
                            break;
                    }
                                       

                    // Overwrites the one remaining text of the cell's first run, so that run's
                    // formatting is kept.
                    txtCell.Text = strValue;
                }
            }
        }

        /// <summary>
        /// 取得单元格中写值的文本
        /// </summary>
        /// <param name="tc"></param>
        /// <returns></returns>
        private static Text GetWriteValueCell(TableCell tc)
        {


            // Keeps only the first run found anywhere in the cell and deletes the rest, so the
            // written value replaces all old content; returns that run's first Text, or a newly
            // appended empty Text if it has none.
            var all = tc.Descendants<Run>().ToList();
            for (int i = 1; i < all.Count; ++i)
                all[i].Remove();

            if (all.Count > 0)
            {
                Run run = tc.Descendants<Run>().First();
                return run.Descendants<Text>().FirstOrDefault() ?? run.AppendChild(new Text());
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 查找模板中用于循环填充的书签行
        /// </summary>
        /// <param name="tbl">Wardl中的表格</param>
        /// <returns>用于循环填充的行</returns>
        private static TableRow GetXxmlNodeExitBMTableRow(Table tbl)
        {
            // Scans direct rows, cells and paragraphs for a BookmarkStart whose name the
            // configuration resolves. The break leaves only the innermost loop, so scanning
            // continues and the result is the last matching row, or null when none matches.
            TableRow result = null;
            System.Collections.Generic.IEnumerable<TableRow> rows = tbl.Elements<TableRow>();
            for (int i = 0; i < rows.Count(); i++)
            {
                System.Collections.Generic.IEnumerable<TableCell> cells = rows.ElementAt(i).Elements<TableCell>();
                for (int j = 0; j < cells.Count(); j++)
                {
                    var ps = cells.ElementAt(j).Elements<Paragraph>();
                    for (int k = 0; k < ps.Count(); k++)
                    {
                        var bms = ps.ElementAt(k).Elements<BookmarkStart>();
                        for (int m = 0; m < bms.Count(); m++)
                        {
                            string bookmarkName = (string)bms.ElementAt(m).Name;
                            Bookmark xmlBookMarkNode = xmlConfig.Bookmarks.BookmarkS[bookmarkName];
                            if (xmlBookMarkNode != null)//不等于空才进来
                            {
                                result = rows.ElementAt(i);
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }
        private static void RemoveClearAllBookMark(ref TableRow target)
        {
            // Removes only bookmark starts and ends that are direct children of the row's
            // paragraphs; ones nested deeper are left in place.
            var cells = target.Elements<TableCell>();
            for (int i = 0; i < cells.Count(); i++)
            {
                var ps = cells.ElementAt(i).Elements<Paragraph>();
                for (int j = 0; j < ps.Count(); j++)
                {
                    ps.ElementAt(j).RemoveAllChildren<BookmarkStart>();
                    ps.ElementAt(j).RemoveAllChildren<BookmarkEnd>();
                }
            }
        }
    }
}
