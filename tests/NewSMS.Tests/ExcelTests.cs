/*
 * Drives Form1's Excel import on the UI thread through Ui. The first two tests point the file
 * dialog at a data workbook and click Browse, then read back the sheet list, field list, grid and
 * record label, and the message box texts collected by Ui.Run. The third calls ExcelClass.GetData
 * directly for a sheet the workbook lacks.
 */
using System.Linq;
using System.Windows.Forms;
using NewSMS.GeneralClass;
using Xunit;

namespace NewSMS.Tests
{
    public class ExcelTests
    {
        /// <summary>
        /// Reads a list box's items as text through ToString, so the comparison does not depend on
        /// the type of the items.
        /// </summary>
        static string[] Items(ListBox list) => list.Items.Cast<object>().Select(i => i.ToString()).ToArray();

        [Fact]
        public void BrowseFillsSheetsGridAndFieldsWithOrWithoutHeading()
        {
            // The body runs on Ui.Run's own thread, and every form is disposed when it ends, so
            // values are copied out here and checked after Ui.Run returns.
            string[] sheets = null, fields = null, plainFields = null;
            string records = null, mobile = null, firstPlainCell = null;
            // Starts at -1 so that the check for an empty grid can only pass once the body has
            // really read the row count.
            int bigRows = -1;
            // Set before Ui.Run because the timer fills in the file dialog with this path as soon
            // as btnBrowse opens it.
            Ui.FileToOpen = Ui.Data("contacts.xlsx");
            var texts = Ui.Run(() =>
            {
                var form = Ui.Open();
                Ui.Click(Ui.Get<Button>(form, "btnBrowse"));
                var sheet = Ui.Get<ComboBox>(form, "cmbSheetNm");
                var grid = Ui.Get<DataGridView>(form, "grd");
                sheets = sheet.Items.Cast<string>().ToArray();
                fields = Items(Ui.Get<ListBox>(form, "lstClm"));
                records = Ui.Get<Label>(form, "lblRecord").Text;
                mobile = grid.Rows[0].Cells["Mobile"].Value.ToString();
                // With Heading unchecked the header row is read as data: the fields become F1 to
                // F5, and row 0 holds the header text, so its first cell is "Name".
                Ui.Get<CheckBox>(form, "chkHeading").Checked = false;
                plainFields = Items(Ui.Get<ListBox>(form, "lstClm"));
                firstPlainCell = grid.Rows[0].Cells["F1"].Value.ToString();
                // Index 1 is the Big$ sheet, which is too long for the program: it shows the
                // 500-record message and leaves the grid with no rows.
                sheet.SelectedIndex = 1;
                bigRows = grid.Rows.Count;
            });
            Assert.Equal(new[] { "Contacts$", "Big$", "Partial$" }, sheets);
            Assert.Equal(new[] { "Name", "Mobile", "City", "Occup", "Email" }, fields);
            Assert.Equal("Records : 3", records);
            Assert.Equal("9123456789", mobile);
            Assert.Equal(new[] { "F1", "F2", "F3", "F4", "F5" }, plainFields);
            Assert.Equal("Name", firstPlainCell);
            Assert.Contains("Please Reselect Excel File Less Than 500 Records", texts);
            Assert.Equal(0, bigRows);
        }

        [Fact]
        public void ComposeFromXlsShowsFirstRowInPreview()
        {
            string message = null, preview = null;
            string[] mobiles = null;
            Ui.FileToOpen = Ui.Data("contacts.xls");
            Ui.Run(() =>
            {
                var form = Ui.Open();
                Ui.Click(Ui.Get<Button>(form, "btnBrowse"));
                var fields = Ui.Get<ListBox>(form, "lstClm");
                var text = Ui.Get<TextBox>(form, "txtMessage");
                text.Text = "Dear ";
                // The point (5, 90) lies below every item, so this double-click must leave the
                // text as it is. The next one, at (5, 5) with Name selected, inserts "[Name]".
                Ui.Call(fields, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 90, 0)); // on no field
                fields.SelectedItem = "Name";
                Ui.Call(fields, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                // [City] is typed by hand, not inserted. The preview still fills it from the first
                // row, giving "Dear Asha, from Pune."
                text.Text += ", from [City].";
                fields.SelectedItem = "Mobile";
                Ui.Click(Ui.Get<Button>(form, "btnAddMbClm"));
                message = text.Text;
                preview = Ui.Get<TextBox>(form, "txtPreview").Text;
                mobiles = Items(Ui.Get<ListBox>(form, "lstMbClm"));
            });
            Assert.Equal("Dear [Name], from [City].", message);
            Assert.Equal("Dear Asha, from Pune.", preview);
            Assert.Equal(new[] { "Mobile" }, mobiles);
        }

        [Fact]
        public void MissingSheetIsReportedAndLoadsNothing()
        {
            System.Data.DataTable table = new System.Data.DataTable();
            // Run on the UI thread because GetData reports the missing sheet in a message box,
            // which only Ui.Run's timer answers. The table starts out non-null, so the null check
            // shows that GetData itself returned null.
            var texts = Ui.Run(() => table = new ExcelClass().GetData(Ui.Data("contacts.xls"), "Nowhere$", true));
            Assert.Null(table);
            Assert.Contains(texts, t => t.Contains("Nowhere$"));
        }
    }
}
