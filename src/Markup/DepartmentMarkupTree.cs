/*
 * Turns the checked corporation tree into an editor of markup percentages per department. It reads
 * and writes those markups as a dictionary keyed by department. The constructor replaces the base
 * records with records that carry a markup column. SetMarkups loads values into those records and
 * GetMarkups collects them back. Editing a markup cell copies the new value down to every
 * descendant node. MarkupChanged is raised when the cell editor changes and after
 * SetMarkupForChecked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Brarovo.Data;
using Brarovo.UI.Common;

namespace Brarovo.UI.NomenclatureManagement.Markup
{
	public partial class DepartmentMarkupTree : CheckedCorporationObjectControl
	{
		public DepartmentMarkupTree()
		{
			// At design time the constructor returns before building columns and the data source.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return;
			}

			InitializeComponent();
			TreeList.OptionsBehavior.Editable = true;
			TreeList.RepositoryItems.AddRange(new[]
			{
				repositoryItemTextEditMarkup
			});

			// This runs before columnMarkup is added, so only the base columns lose focus and the
			// markup column stays the one focusable, editable column.
			foreach (var column in TreeList.Columns.Cast<TreeListColumn>())
				column.OptionsColumn.AllowFocus = false;
			TreeList.Columns.AddRange(new[]
			{
				columnMarkup
			});

			AvailableTypes = new List<Type> { typeof(Department) };
			// Each existing record is wrapped with a null markup, because the dictionary passed to
			// GetMarkup here is empty.
			ChangeDataSource();
			MultiCheck = true;
			SetEditable(true);
		}

		public event EventHandler MarkupChanged;

		protected virtual void OnMarkupChanged(EventArgs args)
		{
			var handler = MarkupChanged;
			if (handler != null) handler(this, args);
		}

		public void SetEditable(bool editable)
		{
			TreeList.OptionsBehavior.Editable = editable;
		}

		public void SetMarkups(IDictionary<DepartmentEntity, ProductMarkupSettings> markupSettings,
			decimal? defaultMarkup)
		{
			SetMarkupsToDataSource(markupSettings);
			RefreshDataSource();
		}

		public Dictionary<DepartmentEntity, ProductMarkupSettings> GetMarkups(decimal? defaultMarkup)
		{
			// A null default counts as 0, and records with no markup or a markup equal to the
			// default are left out. For example, a default of 5 with markups 5, 7 and null yields
			// one entry, 7.
			var effectiveDefault = defaultMarkup ?? 0;
			return DataSource.OfType<DepartmentMarkupTreeRecord>().Where(
				record => record.Markup.HasValue && record.Markup.Value != effectiveDefault).ToDictionary(
					record => record.Department,
					record => new ProductMarkupSettings(record.Markup.Value));
		}

		public void SetMarkupForChecked(decimal markup)
		{
			// Records without a department, such as grouping nodes, are skipped and keep their
			// current markup.
			foreach (var item in CheckedItems.OfType<DepartmentMarkupTreeRecord>().Where(item => item.Department != null))
			{
				item.Markup = markup;
			}
			RefreshDataSource();
			OnMarkupChanged(EventArgs.Empty);
		}

		private void ChangeDataSource()
		{
			DataSource =
				DataSource.OfType<CorporationControlRecord>().Select(
					item => new DepartmentMarkupTreeRecord(item, GetMarkup(item, new Dictionary<DepartmentEntity, ProductMarkupSettings>()))).ToList();
		}

		private void SetMarkupsToDataSource(IDictionary<DepartmentEntity, ProductMarkupSettings> markupSettings)
		{
			foreach (var item in DataSource.OfType<DepartmentMarkupTreeRecord>().Where(item => item.Department != null))
			{
				// Departments missing from the dictionary get null, which clears any earlier
				// value.
				item.Markup = markupSettings.ContainsKey(item.Department) ? markupSettings[item.Department].MarkupPercent : (decimal?)null;
			}
		}

		private static decimal? GetMarkup(CorporationControlRecord record, Dictionary<DepartmentEntity, ProductMarkupSettings> markupSettings)
		{
			return record.Department != null ? (markupSettings.ContainsKey(record.Department) ? markupSettings[record.Department].MarkupPercent : (decimal?)null) : (decimal?)null;
		}

		private void PopulateMarkupValue(TreeListNode node, decimal value)
		{
			var record = TreeList.GetDataRecordByNode(node) as DepartmentMarkupTreeRecord;
			if (record != null)
			{
				// Nodes without a department get null, so only department rows hold a value. The
				// recursion reaches every descendant, and ToList takes a snapshot of the child
				// nodes first.
				record.Markup = record.Department != null ? value : (decimal?)null;
				if (node.Nodes != null)
				{
					foreach (var innerNode in node.Nodes.OfType<TreeListNode>().ToList())
					{
						PopulateMarkupValue(innerNode, value);
					}
				}

			}
		}

		private void ClearMarkupValue(TreeListNode node)
		{
			var record = TreeList.GetDataRecordByNode(node) as DepartmentMarkupTreeRecord;
			if (record != null)
			{
				record.Markup = null;
				if (node.Nodes != null)
				{
					foreach (var innerNode in node.Nodes.OfType<TreeListNode>().ToList())
					{
						ClearMarkupValue(innerNode);
					}
				}

			}
		}

		private void repositoryItemTextEditMarkup_EditValueChanged(object sender, EventArgs e)
		{
			OnMarkupChanged(EventArgs.Empty);
		}

		private void DepartmentMarkupTree_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			var value = (decimal?) e.Value;
			if (Equals(e.Column, columnMarkup))
			{
				// A non-null value is pushed to the node and its whole subtree, while clearing the
				// cell clears the whole subtree.
				if (value != null)
				{
					PopulateMarkupValue(e.Node, value.Value);
				}
				else
				{
					ClearMarkupValue(e.Node);
				}
			}
			// The refresh runs after a change in any column, so the tree shows values that were
			// propagated to child rows.
			RefreshDataSource();
		}
	}
}
