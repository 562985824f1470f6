using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Services.Resources;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class ExternalServicesValueListCriteriaTests
    {
        private static ExternalService CreateService(params string[] values)
        {
            string ids = string.Join(",", values.Select(x => "\"id-" + x + "\""));
            string titles = string.Join(",", values.Select(x => "\"" + x + "\""));
            string colors = string.Join(",", values.Select(x => "\"#FFFFFF\""));
            var service = new ExternalService();
            service.Update(new Quanelin.DomainResources.ExternalService
            {
                SearchCriteria = "[{\"name\":\"Tag\",\"type\":6,\"class\":\"D94F3B85-B23D-4413-8CDA-7583682C32F2\",\"members\":["
                    + "{\"name\":\"Id\",\"options\":[" + ids + "]},"
                    + "{\"name\":\"Title\",\"options\":[" + titles + "]},"
                    + "{\"name\":\"Color\",\"options\":[" + colors + "]}]}]"
            });
            return service;
        }

        [Fact]
        public void ValueOfOneServiceIsAddedAndRemovedWhenThatServiceIsDeselected()
        {
            ExternalService first = CreateService("Wanted", "Staff");
            ExternalService second = CreateService("Staff");
            var criteria = new ExternalServicesValueListCriteria("Tag");
            var updates = new List<ExternalServicesValueListCriteria.ValuesUpdatedEventArgs>();
            criteria.ValuesUpdated += (sender, e) => updates.Add(e);

            criteria.SetServices(new[] { first, second });
            criteria.SetServices(new[] { second });

            Assert.Equal(new[] { "Wanted", "Staff" }, updates[0].AddedValues.Select(x => x.Title));
            Assert.Empty(updates[1].AddedValues);
            ExternalServicesValueListCriteria.Value removed = Assert.Single(updates[1].RemovedValues);
            Assert.Equal("Wanted", removed.Title);
        }

        [Fact]
        public void ValueSharedByServicesGivesEachServiceItsOwnIdentifiers()
        {
            ExternalService first = CreateService("Staff");
            ExternalService second = CreateService("Staff");
            ExternalService other = CreateService("Wanted");
            var criteria = new ExternalServicesValueListCriteria("Tag");
            ExternalServicesValueListCriteria.Value staff = null;
            criteria.ValuesUpdated += (sender, e) => staff = staff ?? e.AddedValues.Single();

            criteria.SetServices(new[] { first, second });

            Assert.Equal(new[] { "id-Staff" }, criteria.GetServiceIdentifiers(second, staff, out bool found));
            Assert.True(found);
            Assert.Null(criteria.GetServiceIdentifiers(other, staff, out found));
            Assert.False(found);
            Assert.True(staff.MatchIdentifier("id-Staff"));
            Assert.False(staff.MatchIdentifier("id-Wanted"));
        }
    }
}
