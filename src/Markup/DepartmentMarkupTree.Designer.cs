namespace Brarovo.UI.NomenclatureManagement.Markup
{
	partial class DepartmentMarkupTree
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraTreeList.Columns.TreeListColumn columnMarkup;
		private Brarovo.Framework.UI.Common.RepositoryItemBrarovoTextEdit repositoryItemTextEditMarkup;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DepartmentMarkupTree));
			this.columnMarkup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repositoryItemTextEditMarkup = new Brarovo.Framework.UI.Common.RepositoryItemBrarovoTextEdit();
			this.repositoryItemTextEditMarkup.BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			//
			// columnMarkup
			//
			resources.ApplyResources(this.columnMarkup, "columnMarkup");
			this.columnMarkup.ColumnEdit = this.repositoryItemTextEditMarkup;
			this.columnMarkup.FieldName = "Markup";
			this.columnMarkup.Name = "columnMarkup";
			this.columnMarkup.OptionsColumn.AllowMove = false;
			//
			// repositoryItemTextEditMarkup
			//
			this.repositoryItemTextEditMarkup.AllowNegativNumber = false;
			this.repositoryItemTextEditMarkup.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			resources.ApplyResources(this.repositoryItemTextEditMarkup, "repositoryItemTextEditMarkup");
			this.repositoryItemTextEditMarkup.ClearValueOnProprtiesChange = true;
			this.repositoryItemTextEditMarkup.DataType = Brarovo.Framework.UI.Common.DataType.Percentage;
			this.repositoryItemTextEditMarkup.DisplayFormat.FormatString = "n2";
			this.repositoryItemTextEditMarkup.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemTextEditMarkup.EditFormat.FormatString = "n2";
			this.repositoryItemTextEditMarkup.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemTextEditMarkup.Mask.EditMask = resources.GetString("repositoryItemTextEditMarkup.Mask.EditMask");
			this.repositoryItemTextEditMarkup.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditMarkup.Mask.MaskType")));
			this.repositoryItemTextEditMarkup.MaxDecimalValue = new decimal(new int[] {
									1000000,
									0,
									0,
									0});
			this.repositoryItemTextEditMarkup.MinDecimalValue = new decimal(new int[] {
									0,
									0,
									0,
									0});
			this.repositoryItemTextEditMarkup.Name = "repositoryItemTextEditMarkup";
			this.repositoryItemTextEditMarkup.SelectAllOnEnter = true;
			this.repositoryItemTextEditMarkup.EditValueChanged += new System.EventHandler(this.repositoryItemTextEditMarkup_EditValueChanged);
			//
			// EmbeddedNavigator
			//
			this.EmbeddedNavigator.Name = "";
			//
			// DepartmentMarkupTree
			//
			this.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.DepartmentMarkupTree_CellValueChanged);
			this.repositoryItemTextEditMarkup.EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
