using Quanelin.Serialization;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.DataContracts;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class TimeSeriesDatabaseQueriesTests
    {
        private class Service : ResourcesService
        {
            public DataContractsStorage Save(PersistentDataGroup groups) => OnGetPersistentData(groups);

            public void Load(DataContractsStorage storage) =>
                OnSetPersistentData(storage, PersistentDataSource.User, PersistentDataGroup.All);
        }

        private static TimeSeriesDatabaseQuery Query(string title, string provider) =>
            new TimeSeriesDatabaseQuery(null) { Title = title, DataContract = new TimeSeriesDatabaseQueryDataContract { DataProviderIdentifier = provider } };

        [Fact]
        public void SavedQueriesGetLocalIdentifiersAndLoadBackWithTheirCriteria()
        {
            var saving = new Service();
            saving.SaveTimeSeriesDatabaseQuery(Query("Alarms", "pos"));
            saving.SaveTimeSeriesDatabaseQuery(Query("Counts", "counter"));
            // Saving under an existing query's identifier replaces that query.
            var replacing = Query("Night alarms", "pos-night");
            replacing.Identifier = saving.TimeSeriesDatabaseQueries[0].Identifier;
            saving.SaveTimeSeriesDatabaseQuery(replacing);
            saving.RemoveTimeSeriesDatabaseQuery(saving.TimeSeriesDatabaseQueries[1]);

            var loading = new Service();
            loading.Load(saving.Save(PersistentDataGroup.LocalResources));

            TimeSeriesDatabaseQuery loaded = Assert.Single(loading.TimeSeriesDatabaseQueries);
            Assert.Equal(1001, loaded.Identifier);
            Assert.Equal("Night alarms", loaded.Title);
            Assert.Equal("pos-night", loaded.DataContract.DataProviderIdentifier);
            Assert.True(loaded.IsLocal);
        }
    }
}
