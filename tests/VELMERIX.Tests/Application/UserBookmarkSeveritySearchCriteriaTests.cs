using System.Collections.Generic;
using System.Linq;
using CentralServer;
using VELMERIX.Application.Views.Layouts;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class UserBookmarkSeveritySearchCriteriaTests
    {
        private static UserBookmarkSeveritySearchCriteria Criteria(params Severity[] selected)
        {
            var criteria = new UserBookmarkSeveritySearchCriteria();
            foreach (var severity in criteria.Severites)
            {
                severity.IsSelected = selected.Contains(severity.Severity);
            }
            return criteria;
        }

        [Fact]
        public void SomeSeveritiesSelectedAreThoseSeverities()
        {
            var criteria = Criteria(Severity.Info, Severity.Alarm);

            Assert.Equal(new List<Severity> { Severity.Info, Severity.Alarm }, criteria.GetSelectedSeverities().OrderBy(x => x).ToList());
            Assert.True(criteria.IsValid);
        }

        [Fact]
        public void AllSeveritiesSelectedIsNoFilter()
        {
            var criteria = new UserBookmarkSeveritySearchCriteria();

            Assert.Empty(criteria.GetSelectedSeverities());
            Assert.True(criteria.IsValid);
        }

        [Fact]
        public void NoSeveritySelectedIsNotValidUntilOneIsSelectedAgain()
        {
            var criteria = Criteria();

            Assert.Empty(criteria.GetSelectedSeverities());
            Assert.False(criteria.IsValid);

            criteria.Severites.First(x => x.Severity == Severity.Critical).IsSelected = true;

            Assert.True(criteria.IsValid);
            Assert.Equal(new List<Severity> { Severity.Critical }, criteria.GetSelectedSeverities().ToList());
        }
    }
}
