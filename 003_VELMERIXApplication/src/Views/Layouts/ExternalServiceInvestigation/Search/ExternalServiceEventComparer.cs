/*
 * Orders external-service event view models newest first by the wrapped event's Time, with null
 * view models placed after all others; events with equal times compare as equal.
 */
using System.Collections.Generic;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public class ExternalServiceEventComparer : Comparer<ExternalServiceEventViewModel>
	{
		public override int Compare(ExternalServiceEventViewModel x, ExternalServiceEventViewModel y)
		{
			if (x == null && y == null)
			{
				return 0;
			}
			if (x == null)
			{
				return 1;
			}
			if (y == null)
			{
				return -1;
			}

			return Compare(x.Event, y.Event);
		}

		private static int Compare(Services.Resources.ExternalServiceEvent x, Services.Resources.ExternalServiceEvent y)
		{
			// A view model whose Event is null has no time to order by, so this throws instead of
			// picking a position.
			if (x == null || y == null)
			{
				throw new System.ArgumentNullException();
			}

			if (x.Time < y.Time)
			{
				return 1;
			}
			if (x.Time > y.Time)
			{
				return -1;
			}

			return 0;
		}
	}
}
