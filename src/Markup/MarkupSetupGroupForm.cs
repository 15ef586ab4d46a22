using DevExpress.XtraEditors;
using System.Windows.Forms;
using Brarovo.Framework.UI.Common;

namespace Brarovo.UI.NomenclatureManagement.Markup
{
	/// <summary>
	/// Форма для ввода наценки сразу для нескольких подразделений.
	/// </summary>
	public partial class MarkupSetupGroupForm : XtraForm
	{
		/// <summary>
		/// Создаёт MarkupSetupGroupForm.
		/// </summary>
		public MarkupSetupGroupForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Получает или задаёт значение наценки.
		/// </summary>
		/// <value>Наценка [%].</value>
		public decimal Markup
		{
			// Casts straight to decimal; the editor disallows null input, but an unset value would
			// throw here.
			get { return (decimal) textMarkup.EditValue; }
			set { textMarkup.EditValue = value; }
		}
	}
}
