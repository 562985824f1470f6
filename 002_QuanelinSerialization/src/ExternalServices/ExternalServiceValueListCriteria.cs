/*
 * Builds a typed value list from an Object criterion whose Class is the ValueList identifier. The
 * criterion must carry member criteria named Id, Title and Color whose Options lists run in
 * parallel, and item i of each list forms one Value. Anything else throws: ArgumentException for
 * the wrong type or class, and InvalidOperationException for a missing member or unequal list
 * lengths.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quanelin.Serialization.ExternalServices
{
    public class ExternalServiceValueListCriteria
    {
        public class Value
        {
            public string Color { get; set; }
            public string Identifier { get; set; }
            public string Title { get; set; }
        }


        public ExternalServiceValueListCriteria(ExternalServiceCriteria criteria)
        {
            if (!IsCorrectTypeAndClass(criteria)) throw new ArgumentException();

            Name = criteria.Name;
            Values = new List<Value>();
            InitializeValues(criteria);
        }

        public string Name { get; private set; }
        public List<Value> Values { get; private set; }

        public static bool IsCorrectTypeAndClass(ExternalServiceCriteria criteria)
        {
            if (criteria == null) return false;
            return criteria.Type == ExternalServiceCriteriaType.Object &&
                criteria.Class == ExternalServiceCriteriaObjectIdentifiers.ValueList;
        }

        private static List<string> GetCriteriaMemberOptions(
            ExternalServiceCriteria criteria, string memberName)
        {
            // Names match exactly and case-sensitively; if names repeat, the first match wins.
            var member = criteria.Members.FirstOrDefault(m => m.Name == memberName);
            if (member == null) throw new InvalidOperationException();
            return member.Options;
        }

        private void InitializeValues(ExternalServiceCriteria criteria)
        {
            var ids = GetCriteriaMemberOptions(criteria, "Id");
            var titles = GetCriteriaMemberOptions(criteria, "Title");
            var colors = GetCriteriaMemberOptions(criteria, "Color");
            if (ids.Count != titles.Count || ids.Count != colors.Count)
            {
                throw new InvalidOperationException("Value list criterias error: " +
                    "identifiers, titles and colors count mismatch");
            }
            // With Id options ["a","b"], titles ["A","B"] and colors ["#FF0000","#00FF00"], this
            // yields two values, a/A/#FF0000 and b/B/#00FF00; Color stays a string.
            for (int i = 0; i < ids.Count; ++i)
            {
                var value = new Value()
                {
                    Identifier = ids[i],
                    Title = titles[i],
                    Color = colors[i]
                };
                Values.Add(value);
            }
        }
    }
}
