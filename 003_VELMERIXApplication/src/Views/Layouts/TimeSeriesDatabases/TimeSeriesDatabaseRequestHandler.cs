/*
 * Turns a query into a time-series database request and converts the JSON reply into flat records
 * and columns. CreateRequest serializes the query and removes duplicate channel identifiers.
 * PrepareResponse deserializes the reply, builds master and detail schema views, and adds a column
 * for each user-defined field. It then emits one record per master row, or one per detail row when
 * details were requested. TimeSeriesDataProviderResponse is the container that collects those
 * records and columns.
 */
using System.Collections.Generic;
using System.Linq;
using Quanelin.DataProviders;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Application.Views.Layouts.TimeSeriesDatabases.Serialization;
using Newtonsoft.Json;
using VMSTimeSeriesDatabases.Serialization;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
    public class TimeSeriesDataProviderResponse
    {
        public List<TimeSeriesDatabaseRecord> Records { get; } = new List<TimeSeriesDatabaseRecord>();
        public List<TimeSeriesDatabaseColumn> Columns { get; } = new List<TimeSeriesDatabaseColumn>();
    }

    public class TimeSeriesDataProviderRequestHandler : DataProviderRequestHandler<TimeSeriesDatabaseResponse, TimeSeriesDataProviderResponse>
    {
        /// <summary>
        /// Copied from the query at construction; selects which record shape PrepareResponse
        /// builds.
        /// </summary>
        private readonly bool _requestDetails;

        public TimeSeriesDataProviderRequestHandler(DataProvider provider, QueryRequest request, IEnumerable<int> dataChannels, int recordingServerIdentifier = 0)
            : base(provider, CreateRequest(request, dataChannels, recordingServerIdentifier))
        {
            _requestDetails = request.RequestDetails;
        }

        /// <summary>
        /// Accepts resources and forwards only their Identifier values.
        /// </summary>
        public TimeSeriesDataProviderRequestHandler(DataProvider provider, QueryRequest request, IEnumerable<IResource> dataChannels, int recordingServerIdentifier = 0)
            : this(provider, request, dataChannels.Select(x => x.Identifier), recordingServerIdentifier)
        {
        }

        /// <summary>
        /// Duplicate channels are removed, so 3, 3, 5 becomes 3, 5; the query itself travels as
        /// JSON inside RequestJson.
        /// </summary>
        private static TimeSeriesDatabaseRequest CreateRequest(QueryRequest queryRequest, IEnumerable<int> dataChannels, int recordingServerIdentifier)
        {
            return new TimeSeriesDatabaseRequest
                   {
                       ServerId = recordingServerIdentifier,
                       Resources = dataChannels.Distinct().ToList(),
                       RequestJson = Serializer.Serialize(queryRequest)
                   };
        }

        protected override TimeSeriesDataProviderResponse PrepareResponse(int recordingServerIdentifier, TimeSeriesDatabaseResponse requestResponse, out int itemsCount)
        {
            // DateParseHandling.None keeps date values as strings, which DateTimeParser needs
            // because it casts each value to string before parsing.
            var request = Serializer.Deserialize<QueryResponse>(
                requestResponse.ResponseJson,
                new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            
            // The master schema throws if the Record table lacks a required field; the detail
            // schema tolerates missing fields.
            var masterSchema = new MasterTableDataSchema(request.Schema);
            var detailSchema = new DetailTableDataSchema(request.Schema);
            var tangoResponse = new TimeSeriesDataProviderResponse();

            AddUserDefinedColumns(tangoResponse.Columns, masterSchema, "MasterData", true);
            AddUserDefinedColumns(tangoResponse.Columns, detailSchema, "DetailData", false);

            // Each chunk's rows are keyed by table name, matching the schemas' Record and
            // RecordDetail tables, and its master records take that chunk's DatabaseFileId.
            foreach (var chunk in request.DataChunks)
            {
                var masterRecords = chunk.Data["Record"]
                    .Select(x => new TimeSeriesDatabaseMasterRecordData(chunk.DatabaseFileId, masterSchema, x))
                    .ToList();

                // Without details, each master row becomes one record timed at its start time.
                if (_requestDetails == false)
                {
                    var records = masterRecords
                        .Select(x => new TimeSeriesDatabaseRecord
                                     {
                                         DataProvider = DataProvider,
                                         Time = x.StartTime,
                                         RecordingServerIdentifier = recordingServerIdentifier,
                                         MasterData = x
                                     });

                    tangoResponse.Records.AddRange(records);
                }
                else
                {
                    // Master records are keyed by identifier for the detail lookup. Duplicate
                    // identifiers in a chunk make ToDictionary throw, and a detail whose master is
                    // not in the same chunk throws KeyNotFoundException. Master rows without
                    // details produce no record.
                    var masterRecordsDictionary = masterRecords.ToDictionary(x => x.Identifier);
                    var records = chunk.Data["RecordDetail"]
                        .Select(x => new TimeSeriesDatabaseDetailRecordData(detailSchema, x))
                        .Select(x => new TimeSeriesDatabaseRecord
                                     {
                                         DataProvider = DataProvider,
                                         Time = x.Time,
                                         RecordingServerIdentifier = recordingServerIdentifier,
                                         MasterData = masterRecordsDictionary[x.MasterRecordIdentifier],
                                         DetailData = x,
                                     });
                    tangoResponse.Records.AddRange(records);
                }
            }

            // Counts the records over all chunks, after detail rows were expanded.
            itemsCount = tangoResponse.Records.Count;
            return tangoResponse;
        }

        /// <summary>
        /// Adds one column per non-system field; DataPath names the record property holding the
        /// values, DataKey is the field id, and Title is the display name upper-cased in the
        /// current culture.
        /// </summary>
        private void AddUserDefinedColumns(List<TimeSeriesDatabaseColumn> columns, TableDataSchema schema, string dataPath, bool isMaster)
        {
            foreach (var item in schema.GetUserDefinedFields())
            {
                columns.Add(new TimeSeriesDatabaseColumn()
                            {
                                IsMasterColumn = isMaster,
                                DataPath = dataPath,                                                       
                                DataKey = item.Id,
                                Title = item.DisplayName.ToUpper(),
                            });
            }
        }
    }
}
