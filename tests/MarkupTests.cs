/*
 * Exercises the DepartmentMarkupTree grid against the shared sample server, and also the
 * RepositoryItemBrarovoTextEdit editor and the MarkupSetupGroupForm dialog. The constructor points
 * service clients at Sample.Server, builds the tree, counts its MarkupChanged events and shows it
 * on a form. Markups reads the result back as text, and Type simulates typing into a markup cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Brarovo.Data;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.NomenclatureManagement.Markup;
using Xunit;

using static Sample;

public class MarkupTests : IDisposable
{
    private readonly DepartmentMarkupTree tree;
    private readonly Form form;
    /// <summary>
    /// Counts MarkupChanged raises; xUnit creates a new instance per test, so it starts at zero
    /// each time.
    /// </summary>
    private int changes;

    public MarkupTests()
    {
        // Set before the tree is built; the rows checked below are the sample corporation's
        // departments.
        ServiceClientFactory.Server = Server;
        tree = new DepartmentMarkupTree();
        tree.MarkupChanged += (sender, e) => changes++;
        form = new Form { Controls = { tree } };
        // The tree sits on a visible form, which Type relies on to open cell editors.
        form.Show();
    }

    public void Dispose() => form.Dispose();

    /// <summary>
    /// Prints each kept department as name=percent, separated by spaces. For example, with First at
    /// 5, Second at 7 and a default of 5, the result is "Второй=7".
    /// </summary>
    private string Markups(decimal? defaultMarkup) =>
        string.Join(" ", tree.GetMarkups(defaultMarkup).Select(item => item.Key + "=" + item.Value.MarkupPercent));

    /// <summary>
    /// Puts the markup cell (column 2) of the row into edit mode, sets its text and commits it. It
    /// returns false if the editor won't open or the value is refused, cancelling in that case so
    /// the grid is not left mid-edit.
    /// </summary>
    private bool Type(int row, string text)
    {
        tree.CurrentCell = tree.Rows[row].Cells[2];
        if (!tree.BeginEdit(true)) return false;
        tree.EditingControl.Text = text;
        if (tree.EndEdit()) return true;
        tree.CancelEdit();
        return false;
    }

    [Fact]
    public void SetMarkupsShowsEachDepartmentsMarkup()
    {
        tree.SetMarkups(new Dictionary<DepartmentEntity, ProductMarkupSettings> { [First] = new(5) }, 5);
        // Column 1 indents each level by four spaces: chain, group, then the two departments.
        Assert.Equal(new[] { "Сеть", "    Группа", "        Первый", "        Второй" }, tree.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[1].Value));
        Assert.Equal("Наценка, %", tree.Columns[1].Caption);
        Assert.Equal("5.00", tree.Rows[2].Cells[2].FormattedValue);
        // Second has no markup of its own, so its cell stays empty even though the default is 5.
        Assert.Equal("", tree.Rows[3].Cells[2].FormattedValue);
    }

    [Fact]
    public void GetMarkupsLeavesOutTheDefault()
    {
        tree.SetMarkups(new Dictionary<DepartmentEntity, ProductMarkupSettings> { [First] = new(5), [Second] = new(7) }, 5);
        // First's 5 equals the default and is dropped; with a null default, both departments are
        // kept.
        Assert.Equal("Второй=7", Markups(5));
        Assert.Equal("Первый=5 Второй=7", Markups(null));
    }

    [Fact]
    public void SetMarkupForCheckedGivesItToCheckedDepartments()
    {
        // Both the group row and First are checked, but only First gets a markup. The whole batch
        // raises a single change event.
        tree.Rows[1].Cells[0].Value = true;
        tree.Rows[2].Cells[0].Value = true;
        tree.SetMarkupForChecked(3);
        Assert.Equal("Первый=3", Markups(null));
        Assert.Equal("3.00", tree.Rows[2].Cells[2].FormattedValue);
        Assert.Equal(1, changes);
    }

    [Fact]
    public void TypedMarkupReachesTheRowsBelowAndAnEmptyCellClearsThem()
    {
        // Typing 12 on the group row gives both departments 12 with one change event. An empty
        // value on the chain row then clears every markup.
        Assert.True(Type(1, "12"));
        Assert.Equal("Первый=12 Второй=12", Markups(null));
        Assert.Equal(1, changes);
        Assert.True(Type(0, ""));
        Assert.Equal("", Markups(null));
    }

    [Fact]
    public void CellRefusesNegativeAndTooLargeMarkupsAndReadOnlyCells()
    {
        // Values below zero or above the allowed maximum are refused. After SetEditable(false) no
        // cell opens at all, so nothing changes and no event fires.
        Assert.False(Type(2, "-1"));
        Assert.False(Type(2, "1000001"));
        tree.SetEditable(false);
        Assert.False(Type(2, "1"));
        Assert.Equal("", Markups(null));
        Assert.Equal(0, changes);
    }

    [Fact]
    public void EditorRefusesNegativesUnlessAllowed()
    {
        var edit = new RepositoryItemBrarovoTextEdit { MinDecimalValue = -10 };
        // A negative MinDecimalValue alone does not let "-1" through; AllowNegativNumber does.
        Assert.False(edit.ParseText("-1", null, out _));
        edit.AllowNegativNumber = true;
        Assert.True(edit.ParseText("-1", null, out var value));
        Assert.Equal(-1m, value);
    }

    [Fact]
    public void MarkupSetupGroupFormGivesTheTypedMarkupOnOk()
    {
        using (var dialog = new MarkupSetupGroupForm { Markup = 5 })
        {
            var box = dialog.Controls.OfType<TextBox>().Single();
            Assert.Equal("5.00", box.Text);
            // Shown fires inside ShowDialog's loop, so the handler can type a value and press OK,
            // which lets ShowDialog return.
            dialog.Shown += (sender, e) =>
            {
                box.Text = "12.5";
                ((Button)dialog.AcceptButton).PerformClick();
            };
            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            Assert.Equal(12.5m, dialog.Markup);
        }
    }

    [Fact]
    public void MarkupSetupGroupFormRefusesNoNumberAndCancels()
    {
        using (var dialog = new MarkupSetupGroupForm { Markup = 5 })
        {
            var box = dialog.Controls.OfType<TextBox>().Single();
            dialog.Shown += (sender, e) =>
            {
                // After validation, each bad text is replaced by the previous "5.00", and Markup
                // stays at 5.
                foreach (var text in new[] { "-1", "abc", "" })
                {
                    box.Text = text;
                    dialog.ValidateChildren();
                    Assert.Equal(5m, dialog.Markup);
                    Assert.Equal("5.00", box.Text);
                }
                ((Button)dialog.CancelButton).PerformClick();
            };
            Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
        }
    }
}
