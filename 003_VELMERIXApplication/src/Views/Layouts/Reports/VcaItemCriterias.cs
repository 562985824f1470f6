/*
 * Search criteria for VCA items: each subclass lists the criteria the user fills in and turns them
 * into a request object.
 */
using System.Collections.Generic;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Views.Generic.SearchCriterias;
using Quanelin.Vca;

namespace VELMERIX.Application.Views.Layouts.Reports
{
    abstract class VcaItemCriterias
    {
        public List<SearchCriteria> SearchCriterias { get; private set; }

        protected VcaItemCriterias()
        {
            SearchCriterias = new List<SearchCriteria>();
        }
        public abstract object GetRequestSearchCriteria();
    }

    class VcaCounterCriterias : VcaItemCriterias
    {
        private readonly StringSearchCriteria _name;
        public VcaCounterCriterias()
        {
            // The single criterion is a free-text name with a localized title and description.
            _name = new StringSearchCriteria()
            {
                Title = Resources.STR_SearchVcaViewModel_VcaCounter_NameCriteria_Title,
                Description = Resources.STR_SearchVcaViewModel_VcaCounter_NameCriteria_Description
            };
            SearchCriterias.Add(_name);
        }
        public override object GetRequestSearchCriteria()
        {
            // The request is a bare VcaCounter with only Name set, read from the criterion at the
            // moment this is called.
            return new VcaCounter
            {
                Name = _name.Criteria
            };
        }
    }
}
