using System;
using System.Collections.Generic;
using VELMERIX.Application.Views.Generic.CopyToClipboard;
using VELMERIX.Application.Views.Layouts.TimeSeriesDatabases;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class TransactionCopyTests
    {
        [Fact]
        public void TransactionCopiesItsFieldsThenItsEntriesWithoutMasterColumnsUnlessShown()
        {
            var time = new DateTime(2024, 5, 6, 7, 8, 9);
            var copy = new CopyToClipboardViewModel
            {
                MasterFields = new List<TimeSeriesDatabaseTransactionDialogViewModel.MasterField>
                {
                    new TimeSeriesDatabaseTransactionDialogViewModel.MasterField("Cashier", "Ann")
                },
                EntriesColumns = new List<TimeSeriesDatabaseColumn>
                {
                    new TimeSeriesDatabaseColumn { IsMasterColumn = true, DataPath = "MasterData", DataKey = "cashier", Title = "CASHIER" },
                    new TimeSeriesDatabaseColumn { DataPath = "DetailData", DataKey = "item", Title = "ITEM" }
                },
                Records = new List<TimeSeriesDatabaseRecord> { new TimeSeriesDatabaseRecord { Time = time } }
            };

            var lines = copy.GetText(CopyToClipboardType.CopyAll).Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            Assert.Equal("Cashier\tAnn", lines[0]);
            Assert.Equal(string.Empty, lines[1]);
            Assert.EndsWith("\tITEM", lines[2]);
            Assert.DoesNotContain("CASHIER", lines[2]);
            Assert.Equal(time + "\t\t", lines[3]);
            Assert.DoesNotContain("Ann", copy.GetText(CopyToClipboardType.CopyEntries));

            copy.ShowMasterColumns = true;
            Assert.EndsWith("\tCASHIER\tITEM", copy.GetText(CopyToClipboardType.CopyEntries).Split(new[] { Environment.NewLine }, StringSplitOptions.None)[0]);
        }
    }
}
