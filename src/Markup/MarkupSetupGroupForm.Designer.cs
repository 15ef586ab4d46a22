namespace Brarovo.UI.NomenclatureManagement.Markup
{
	partial class MarkupSetupGroupForm
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl labelMarkup;
		private DevExpress.XtraEditors.SimpleButton buttonOk;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;
		private Brarovo.Framework.UI.Common.BrarovoTextEdit textMarkup;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkupSetupGroupForm));
			this.labelMarkup = new DevExpress.XtraEditors.LabelControl();
			this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.textMarkup = new Brarovo.Framework.UI.Common.BrarovoTextEdit();
			this.textMarkup.Properties.BeginInit();
			this.SuspendLayout();
			//
			// labelMarkup
			//
			resources.ApplyResources(this.labelMarkup, "labelMarkup");
			this.labelMarkup.Name = "labelMarkup";
			//
			// buttonOk
			//
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Name = "buttonOk";
			//
			// buttonCancel
			//
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			//
			// textMarkup
			//
			this.textMarkup.AllowNegativNumber = false;
			this.textMarkup.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.textMarkup.DataType = Brarovo.Framework.UI.Common.DataType.Percentage;
			resources.ApplyResources(this.textMarkup, "textMarkup");
			this.textMarkup.MaxDecimalValue = new decimal(new int[] {
									1000000,
									0,
									0,
									0});
			this.textMarkup.MinDecimalValue = new decimal(new int[] {
									0,
									0,
									0,
									0});
			this.textMarkup.Name = "textMarkup";
			//
			// textMarkup.Properties
			//
			this.textMarkup.Properties.AllowNegativNumber = false;
			this.textMarkup.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
			this.textMarkup.Properties.Appearance.Options.UseBackColor = true;
			this.textMarkup.Properties.ClearValueOnProprtiesChange = false;
			this.textMarkup.Properties.DataType = Brarovo.Framework.UI.Common.DataType.Percentage;
			this.textMarkup.Properties.DisplayFormat.FormatString = "n2";
			this.textMarkup.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.textMarkup.Properties.EditFormat.FormatString = "n2";
			this.textMarkup.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.textMarkup.Properties.ErrorCaption = resources.GetString("textMarkup.Properties.ErrorCaption");
			this.textMarkup.Properties.ErrorMessage = resources.GetString("textMarkup.Properties.ErrorMessage");
			this.textMarkup.Properties.Mask.EditMask = resources.GetString("textMarkup.Properties.Mask.EditMask");
			this.textMarkup.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textMarkup.Properties.Mask.MaskType")));
			this.textMarkup.Properties.MaxDecimalValue = new decimal(new int[] {
									1000000,
									0,
									0,
									0});
			this.textMarkup.Properties.MaxLength = 10;
			this.textMarkup.Properties.MinDecimalValue = new decimal(new int[] {
									0,
									0,
									0,
									0});
			this.textMarkup.Properties.SelectAllOnEnter = true;
			this.textMarkup.SelectAllOnEnter = true;
			//
			// $this
			//
			this.AcceptButton = this.buttonOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.textMarkup);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.labelMarkup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MarkupSetupGroupForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.textMarkup.Properties.EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
