/*
 * Tree record extended with a nullable markup percentage, which is null when no markup is set.
 */
using Brarovo.UI.Common;

namespace Brarovo.UI.NomenclatureManagement.Markup
{
	internal class DepartmentMarkupTreeRecord : CorporationControlRecord
	{
		public decimal? Markup { get; set; }

		public DepartmentMarkupTreeRecord(CorporationControlRecord record, decimal? markup)
			: base(record.Entity)
		{
			Markup = markup;
		}
	}
}
