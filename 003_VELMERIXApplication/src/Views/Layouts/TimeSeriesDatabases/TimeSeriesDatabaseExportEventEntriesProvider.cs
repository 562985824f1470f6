/*
 * Supplies the records in a results collection to the event-entries export. GetExportEventEntries
 * emits one entry per record in time order, copying its time, source title and the named user
 * fields of its master and detail data. It then attaches image data per child channel through one
 * shared ImagesProviderFactory. Any change to the records collection asks WPF to requery commands,
 * so export commands can re-check HaveExportEventEntries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Generic.Export.EventEntries;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using Quanelin.Export;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
	public class TimeSeriesDatabaseExportEventEntriesProvider : IExportEventEntriesProvider
	{
		private readonly BindingCollection<TimeSeriesDatabaseRecord> _records;

		public TimeSeriesDatabaseExportEventEntriesProvider(BindingCollection<TimeSeriesDatabaseRecord> records)
		{
			_records = records;
			_records.CollectionChanged += OnRecordsCollectionChanged;
		}

		public DataProvider DataProvider { get; set; }

		/// <summary>
		/// Throws if DataProvider has not been set.
		/// </summary>
		public string ExportTitle => DataProvider.Title;

		public bool HaveExportEventEntries => _records.Count > 0;

		public EventEntriesExportData GetExportEventEntries()
		{
			// One factory per export, so an archive track shared by several records is registered
			// with a single provider.
			var imagesProviderFactory = new ImagesProviderFactory();

			var data = new EventEntriesExportData
			{
				TitleColumn = null
			};
			foreach (var record in _records.OrderBy(x => x.Time))
			{
				var entry = new EventEntryExportData
				{
					Time = record.Time,
					SourceTitle = record.Source?.Title,
				};

				AddAdditionalFields(record.MasterData, entry);
				AddAdditionalFields(record.DetailData, entry);
				imagesProviderFactory.UpdateEntry(record, entry);

				data.Add(entry);
			}
			return data;
		}

		private void OnRecordsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			CommandManager.InvalidateRequerySuggested();
		}

		/// <summary>
		/// Copies only fields found in the schema, labelled with the upper-cased display name, and
		/// writes an empty string for null values; null data adds nothing.
		/// </summary>
		private void AddAdditionalFields<TSchema>(TimeSeriesDatabaseRecordData<TSchema> data, EventEntryExportData entry) where TSchema : Serialization.TableDataSchema
		{
			if (data == null)
				return;

			var fields = data.Data;
			foreach (var kv in fields)
			{
				data.Schema.Fields.TryGetValue(kv.Key, out var field);
				if (field == null)
					continue;

				var value = kv.Value != null
					? kv.Value.ToString()
					: string.Empty;
				entry.AdditionalFields.Add(new EventEntryExportData.AdditionaField(field.DisplayName.ToUpper(), value));
			}
		}

		private class ImagesProviderFactory
		{
			private readonly CompositeEventEntryImagesProvider _compositeProvider = new CompositeEventEntryImagesProvider();
			/// <summary>
			/// Maps each archive track to the identifier under which its images provider was added
			/// to the composite provider.
			/// </summary>
			private readonly Dictionary<ArchiveTrack, Guid> _knownTracks = new Dictionary<ArchiveTrack, Guid>();

			public void UpdateEntry(TimeSeriesDatabaseRecord record, EventEntryExportData entry)
			{
				var channel = record.Source;
				if (channel == null)
					return;

				// Each child channel with a default track, primary preferred, adds images data at
				// the record's time under that track's identifier; with no child or no track the
				// entry gets no images.
				var childChannels = channel.GetChildren<Channel>().ToList();
				foreach (var childChannel in childChannels)
				{
					var track = childChannel.ArchiveTracks
						.GetDefault(ArchiveTrackCollection.GetDefaultOptions.PreferPrimary);
					if (track == null)
						continue;

					var identifier = _knownTracks.GetOrDefault(track);
					if (identifier == Guid.Empty)
					{
						identifier = Guid.NewGuid();
						_compositeProvider.AddProvider(new CompositeEventEntryImagesProvider.ProviderData
						{
							Identifier = identifier,
							Title = childChannel.Title,
							Provider = new ArchiveTrackEventEntryImagesProvider(track.Domain, track.DomainTrack)
						});
						_knownTracks[track] = identifier;
					}

					entry.ImagesProvider = _compositeProvider;
					if (entry.ImagesData == null)
						entry.ImagesData = new CompositeEventEntryImagesData();
					((CompositeEventEntryImagesData)entry.ImagesData)
						.AddImagesData(identifier, new ArchiveTrackEventEntryImagesData(record.Time));
				}
			}
		}
	}
}
