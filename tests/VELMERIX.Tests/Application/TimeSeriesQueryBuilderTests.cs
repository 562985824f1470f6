using System;
using System.Linq;
using VELMERIX.Application.Components;
using VELMERIX.Application.Components.TimeSeriesDatabases;
using VMSTimeSeriesDatabases.Serialization;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class TimeSeriesQueryBuilderTests
    {
        private static ClientConfig Config() => Serializer.Deserialize<ClientConfig>(@"{ ""Version"": 1, ""DataSchema"": { ""Tables"": [
            { ""Name"": ""Record"", ""DisplayName"": ""Receipts"", ""Fields"": [
                { ""Id"": ""A6A606EB-17DD-479C-9234-939A5E747615"", ""IsSystem"": true },
                { ""Id"": ""cashier"", ""DisplayName"": ""Cashier"" },
                { ""Id"": ""till"", ""DisplayName"": ""Till"" },
                { ""Id"": ""till"", ""DisplayName"": ""Till again"" },
                { ""DisplayName"": ""No id"" } ] },
            { ""Name"": ""RecordDetail"", ""Fields"": [ { ""Id"": ""item"", ""DisplayName"": ""Item"" } ] } ] } }");

        [Fact]
        public void TableFieldsBecomeCriteriaAndFieldsWithoutOrWithRepeatedIdsAreReported()
        {
            var master = new DatabaseQueryViewModel();

            DatabaseQueryViewModelInitializer.InitializeColumns(master, Config(), "Record", out var invalidFields);

            Assert.Equal("Receipts", master.Title);
            Assert.Equal(new[] { "cashier", "till" }, master.Root.Items.Select(x => x.FieldId));
            Assert.Equal(new[] { "Till again", "No id" }, invalidFields);

            DatabaseQueryViewModelInitializer.InitializeColumns(master, Config(), "Missing", out invalidFields);
            Assert.Empty(master.Root.Items);
            Assert.Empty(invalidFields);
        }

        [Fact]
        public void SavedQueryKeepsEmptyCriteriaAndLoadsBackIntoBothTablesWhileASearchSendsOnlyFilledOnes()
        {
            var master = new DatabaseQueryViewModel();
            var details = new DatabaseQueryViewModel();
            DatabaseQueryViewModelInitializer.InitializeColumns(master, Config(), "Record", out _);
            DatabaseQueryViewModelInitializer.InitializeColumns(details, Config(), "RecordDetail", out _);
            master.Root.Items[0].Value = "Ann";

            var search = (GroupNode)DatabaseQueryGroupToNodeConverter.Convert(master.Root, DatabaseQueryGroupToNodeConverter.ConversionOptions.None);
            var text = Assert.IsType<TextNode>(Assert.Single(search.Operands));
            Assert.Equal("cashier", text.FieldId);
            Assert.Null(DatabaseQueryGroupToNodeConverter.Convert(details.Root, DatabaseQueryGroupToNodeConverter.ConversionOptions.None));

            var saved = new GroupNode { LogicalOperator = LogicalOperator.And };
            saved.Operands.Add(DatabaseQueryGroupToNodeConverter.Convert(master.Root, DatabaseQueryGroupToNodeConverter.ConversionOptions.ConvertEmptyValuesToOperands));
            saved.Operands.Add(DatabaseQueryGroupToNodeConverter.Convert(details.Root, DatabaseQueryGroupToNodeConverter.ConversionOptions.ConvertEmptyValuesToOperands));
            saved.Operands.Add(new TextNode { FieldId = "gone", Value = "x" });
            var loadedTree = Serializer.Deserialize<Node>(Serializer.Serialize(saved));

            var loadedMaster = new DatabaseQueryViewModel();
            var loadedDetails = new DatabaseQueryViewModel();
            DatabaseQueryViewModelInitializer.InitializeColumns(loadedMaster, Config(), "Record", out _);
            DatabaseQueryViewModelInitializer.InitializeColumns(loadedDetails, Config(), "RecordDetail", out _);
            var loaded = DatabaseQueryViewModelInitializer.InitializeItems(loadedMaster, loadedTree)
                + DatabaseQueryViewModelInitializer.InitializeItems(loadedDetails, loadedTree);

            Assert.Equal(3, loaded);
            Assert.Equal(4, DatabaseQueryViewModelInitializer.GetFieldNodeCount(loadedTree));
            Assert.Equal(new[] { "Ann", "" }, loadedMaster.Root.Items.Select(x => x.Value));
        }

        [Fact]
        public void IntervalOfTheLastUnitsEndsNowAndASavedSelectionKeepsWhatItCannotRead()
        {
            var selection = new TimeIntervalSelectionViewModel { Mode = TimeIntervalSelectionMode.LastX, TimeUnit = TimeIntervalSelectionUnit.Hours, TimeUnitCount = 10 };
            var before = DateTime.UtcNow;
            var interval = selection.GetInterval();
            Assert.Equal(TimeSpan.FromHours(10), interval.Length);
            Assert.InRange(interval.LastTime, before, DateTime.UtcNow);

            var exact = new VELMERIX.Common.TimeInterval(new DateTime(2024, 5, 6), new DateTime(2024, 5, 7));
            var saved = new TimeIntervalSelectionViewModel { Mode = TimeIntervalSelectionMode.FromToTime, TimeUnit = TimeIntervalSelectionUnit.Minutes, TimeUnitCount = 3, ExactTimeInterval = exact }.GetPersistentData();
            saved.TimeUnit = 99;
            saved.TimeUnitCount = 0;

            selection.SetPersistentData(saved);
            Assert.Equal(TimeIntervalSelectionMode.FromToTime, selection.Mode);
            Assert.Equal(TimeIntervalSelectionUnit.Hours, selection.TimeUnit);
            Assert.Equal(10, selection.TimeUnitCount);
            Assert.Equal(exact.FirstTime, selection.GetInterval().FirstTime);
            Assert.Equal(exact.LastTime, selection.GetInterval().LastTime);
        }
    }
}
