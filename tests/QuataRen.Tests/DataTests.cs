using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QuataRen.Data;
using QuataRen.TemplateXml;
using Xunit;
using DataSource = QuataRen.Data.DataSource;
using GlobalValues = QuataRen.Data.GlobalValues;

namespace QuataRen.Tests
{
    [Collection("Engine")]
    public class DataTests
    {
        private static void Fill(ReportSample sample, Dictionary<string, string> refs)
        {
            // The caches are static and shared across the collection. Parameters go in before the
            // data sets are read, so [REGION] and [CODE] are replaced in the SQL.
            Paras.List().Clear();
            Paras.SaveRefValue(sample.Config, refs);
            DataSource.List().Clear();
            DataSource.InsertDictionary(sample.Config, true);
        }

        private static Filter DataSetFilter(string dataSet)
        {
            // Compares amount with another data set's price field, so that data set has to be
            // loaded even though no bookmark reads it.
            Filter filter = new Filter() { FieldName = "amount", Comparison = ">", ComparisonObjectType = ComparisonObjectValueType.Datasource };
            filter.FilterDatasource.SourceName = dataSet;
            filter.FilterDatasource.FieldName = "price";
            return filter;
        }

        [Fact]
        public void EachDataSetIsCachedWithItsRowsAndTheParameterReachesTheSql()
        {
            ReportSample sample = new ReportSample();
            sample.AddDataSet("all", "db", "select region, amount from sales");
            sample.AddDataSet("region", "db", "select region, amount from sales where region = '[REGION]'");
            sample.AddDataSet("code", "db", "select '[CODE]' as code");
            sample.AddDataSet("prices", "db", "select price from prices");
            sample.AddDataSet("inGroup", "db", "select price from prices");
            sample.AddDataSet("inGlobal", "db", "select price from prices");
            sample.AddDataBookmark("bmAll", "all", "amount", ListType.Sum).BookmarkDatasource.Filters.FilterS.Add(DataSetFilter("prices"));
            sample.AddDataBookmark("bmRegion", "region", "amount", ListType.Sum);
            sample.AddDataBookmark("bmCode", "code", "code", ListType.Value);
            sample.Config.FilterGroups.FilterGroupS.Add(new FilterGroup() { Name = "group" });
            sample.Config.FilterGroups.FilterGroupS[0].FilterS.Add(DataSetFilter("inGroup"));
            sample.Config.GlobalValues.GlobalValueS.Add(new TemplateXml.GlobalValue() { Name = "g", ValueType = GlobalValueType.Text });
            sample.Config.GlobalValues.GlobalValueS[0].BookmarkDatasource.Filters.FilterS.Add(DataSetFilter("inGlobal"));

            Fill(sample, new Dictionary<string, string>() { { "REGION", "East" }, { "CODE", "A$0" } });

            // The unboxing casts require Int64 columns. All three sample rows come back, and
            // "East" keeps the first and the third.
            Assert.Equal(new long[] { 10, 20, 30 }, DataSource.List()["all"].Rows.Cast<DataRow>().Select(r => (long)r["amount"]));
            Assert.Equal(new long[] { 10, 30 }, DataSource.List()["region"].Rows.Cast<DataRow>().Select(r => (long)r["amount"]));
            // "A$0" checks that a parameter value goes into the SQL exactly as written, "$0"
            // included.
            Assert.Equal("A$0", DataSource.List()["code"].Rows[0]["code"]);
            // The price is compared as a boxed double, so the column must come back as double.
            Assert.Equal(1234567.891, DataSource.List()["prices"].Rows[0]["price"]);
            // Data sets named only by a filter group or by a global value's filter are loaded as
            // well.
            Assert.True(DataSource.List().ContainsKey("inGroup") && DataSource.List().ContainsKey("inGlobal"));
        }

        [Fact]
        public void AConnectionNotInDataSourceXmlGivesTheCodesError()
        {
            ReportSample sample = new ReportSample();
            sample.AddDataSet("lost", "nowhere", "select 1 as one");
            sample.AddDataBookmark("bmLost", "lost", "one", ListType.Value);

            // Throws<Exception> matches only that exact type, not a subclass.
            Exception e = Assert.Throws<Exception>(() => Fill(sample, new Dictionary<string, string>()));
            Assert.Equal("请检查是否定义了数据源:nowhere", e.Message);
        }

        [Fact]
        public void AGlobalValueInSqlIsReplacedByItsWholeName()
        {
            GlobalValues.List().Clear();
            GlobalValues.Add("ID", "1");
            GlobalValues.Add("IDX", "2");
            GlobalValues.Add("CODE", "A$0");
            // "%ID" must not match the start of "%IDX". Whole names only: IDX gives 2, ID gives 1,
            // and "$0" stays literal.
            Assert.Equal("a = 2 and b = 1 and c = 'A$0'", DataSource.ReplaceRef("a = %IDX and b = %ID and c = '%CODE'"));
        }
    }
}
