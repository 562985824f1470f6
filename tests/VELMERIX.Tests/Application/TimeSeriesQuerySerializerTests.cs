using System;
using Newtonsoft.Json;
using VELMERIX.Application.Views.Layouts.TimeSeriesDatabases;
using VELMERIX.Application.Views.Layouts.TimeSeriesDatabases.Serialization;
using VMSTimeSeriesDatabases.Serialization;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class TimeSeriesQuerySerializerTests
    {
        private const string RecordIdField = "A6A606EB-17DD-479C-9234-939A5E747615";

        [Fact]
        public void QueryWithTwoFieldsReadsBackAsTheSameTreeAndHighlightsItsText()
        {
            var request = new QueryRequest
            {
                QueryRoot = new GroupNode
                {
                    LogicalOperator = LogicalOperator.Or,
                    Operands =
                    {
                        new TextNode { FieldId = "plate", Value = "AB 123" },
                        new LongNode { FieldId = RecordIdField, Value = 42, Operator = NumericOperator.Equals }
                    }
                },
                RequestDetails = true,
                MinTime = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc),
                TimeSortOrder = SortOrder.Descending,
                MaxCount = 10000
            };

            var copy = Serializer.Deserialize<QueryRequest>(Serializer.Serialize(request));

            var root = Assert.IsType<GroupNode>(copy.QueryRoot);
            Assert.Equal(LogicalOperator.Or, root.LogicalOperator);
            Assert.Collection(root.Operands,
                x => Assert.Equal("AB 123", Assert.IsType<TextNode>(x).Value),
                x => Assert.Equal(42, Assert.IsType<LongNode>(x).Value));
            Assert.Equal(RecordIdField, ((LongNode)root.Operands[1]).FieldId);
            Assert.True(copy.RequestDetails);
            Assert.Null(copy.MaxTime);
            Assert.Equal(SortOrder.Descending, copy.TimeSortOrder);

            var highlights = new TimeSeriesDatabaseTextHighlights(copy);
            Assert.Equal("AB 123", highlights.GetColumnHighlights("plate"));
            Assert.Equal(string.Empty, highlights.GetColumnHighlights(RecordIdField));
        }

        [Fact]
        public void SavedQueryTreeOfUnknownNodeKindIsRefused()
        {
            Assert.ThrowsAny<Exception>(() => Serializer.Deserialize<Node>("{\"Type\":\"Date\",\"FieldId\":\"x\"}"));
        }

        [Fact]
        public void ReplyRowsGiveMasterRecordsWithTheirKeyAndUserFields()
        {
            const string json = @"{
                ""Schema"": { ""Tables"": [ { ""Name"": ""Record"", ""Fields"": [
                    { ""Id"": ""A6A606EB-17DD-479C-9234-939A5E747615"", ""IsSystem"": true },
                    { ""Id"": ""E7772AC3-80B3-445A-A1B8-B19CDA5BE389"", ""IsSystem"": true },
                    { ""Id"": ""DD022F56-FF98-452A-851C-6D262EF2E0FD"", ""IsSystem"": true },
                    { ""Id"": ""49B2AA60-714B-4F1C-B476-3F60861A065D"", ""IsSystem"": true },
                    { ""Id"": ""plate"", ""DisplayName"": ""Plate"" } ] } ] },
                ""DataChunks"": [ { ""DatabaseFileId"": ""db1"", ""Data"": { ""Record"": [
                    [ 7, 3, ""2024-05-06T07:08:09"", null, ""AB 123"" ] ] } } ] }";

            var response = Serializer.Deserialize<QueryResponse>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            var schema = new MasterTableDataSchema(response.Schema);
            var chunk = response.DataChunks[0];
            var record = new TimeSeriesDatabaseMasterRecordData(chunk.DatabaseFileId, schema, chunk.Data["Record"][0]);

            Assert.Equal(7L, record.Identifier);
            Assert.Equal(3, record.DataChannelIdentifier);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), record.StartTime);
            Assert.Null(record.EndTime);
            Assert.Equal("db1", record.DatabaseFileId);
            Assert.Equal("AB 123", record.Data["plate"]);
            Assert.Single(record.Data);
        }

        [Fact]
        public void ReplyWithoutAMasterKeyFieldIsRefusedWhileDetailFieldsAreOptional()
        {
            var schema = Serializer.Deserialize<DataSchema>(@"{ ""Tables"": [
                { ""Name"": ""Record"", ""Fields"": [ { ""Id"": ""A6A606EB-17DD-479C-9234-939A5E747615"" } ] },
                { ""Name"": ""RecordDetail"", ""Fields"": [ { ""Id"": ""21D6E5F4-9E8A-441B-99A8-02A9891FAAFA"" } ] } ] }");

            Assert.Throws<System.IO.InvalidDataException>(() => new MasterTableDataSchema(schema));

            var detail = new DetailTableDataSchema(schema);
            Assert.Equal(0, detail.TimeFieldIndex);
            Assert.Equal(-1, detail.IdFieldIndex);
            Assert.Equal(-1, detail.MasterRecordIdFieldIndex);
        }
    }
}
