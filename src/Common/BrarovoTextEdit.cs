/*
 * Decimal editor for WinForms: the repository item decides which typed text is accepted and as
 * which value, and BrarovoTextEdit forwards its settings to that item through Properties. Refused
 * text shows an error tip at the owner control when one is given.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Brarovo.Framework.UI.Common
{
    public enum DataType { Percentage }

    /// <summary>
    /// Settings of a decimal editor: typed text becomes a decimal value by the rules of ParseText.
    /// </summary>
    public class RepositoryItemBrarovoTextEdit : RepositoryItemTextEdit
    {
        /// <summary>
        /// One tip is reused for every refused text, and its title is set again before each show.
        /// </summary>
        private readonly ToolTip errorTip = new() { ToolTipIcon = ToolTipIcon.Error };

        public bool AllowNegativNumber { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public bool ClearValueOnProprtiesChange { get; set; }
        public DataType DataType { get; set; }
        public decimal MaxDecimalValue { get; set; } = decimal.MaxValue;
        public decimal MinDecimalValue { get; set; } = decimal.MinValue;
        public bool SelectAllOnEnter { get; set; }
        public string ErrorCaption { get; set; }
        public string ErrorMessage { get; set; }

        /// <summary>
        /// A number in MinDecimalValue..MaxDecimalValue, negative only where AllowNegativNumber, gives a
        /// decimal; an empty text gives null where AllowNullInput is True. Anything else is refused, and
        /// ErrorMessage is shown under ErrorCaption at owner if given.
        /// </summary>
        public override bool ParseText(string text, Control owner, out object value)
        {
            var empty = string.IsNullOrWhiteSpace(text);
            // With limits 0..100, "150" parses but is refused, and "-5" needs AllowNegativNumber
            // yet still fails the minimum. Blank text cannot parse, so it passes only when
            // AllowNullInput is True.
            var accepted = decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out var number)
                ? (AllowNegativNumber || number >= 0) && number >= MinDecimalValue && number <= MaxDecimalValue
                : empty && AllowNullInput == DefaultBoolean.True;
            // Blank text can be accepted only by the null rule, and then gives null rather than
            // the 0 that a failed TryParse leaves in number.
            value = accepted && !empty ? (object)number : null;
            // With no owner, the refusal is only returned and no tip is shown.
            if (!accepted && owner != null)
            {
                errorTip.ToolTipTitle = ErrorCaption;
                // The tip stays for 3000 ms, and a null ErrorMessage shows as empty text.
                errorTip.Show(ErrorMessage ?? "", owner, 3000);
            }
            return accepted;
        }
    }

    public class BrarovoTextEdit : TextEdit
    {
        /// <summary>
        /// The cast holds because CreateProperties below makes the item as a
        /// RepositoryItemBrarovoTextEdit.
        /// </summary>
        public new RepositoryItemBrarovoTextEdit Properties => (RepositoryItemBrarovoTextEdit)base.Properties;

        public bool AllowNegativNumber { get { return Properties.AllowNegativNumber; } set { Properties.AllowNegativNumber = value; } }
        public DefaultBoolean AllowNullInput { get { return Properties.AllowNullInput; } set { Properties.AllowNullInput = value; } }
        public DataType DataType { get { return Properties.DataType; } set { Properties.DataType = value; } }
        public decimal MaxDecimalValue { get { return Properties.MaxDecimalValue; } set { Properties.MaxDecimalValue = value; } }
        public decimal MinDecimalValue { get { return Properties.MinDecimalValue; } set { Properties.MinDecimalValue = value; } }
        public bool SelectAllOnEnter { get { return Properties.SelectAllOnEnter; } set { Properties.SelectAllOnEnter = value; } }

        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemBrarovoTextEdit();

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (SelectAllOnEnter) SelectAll();
        }
    }
}
