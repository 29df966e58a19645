/*
 * Takes one session through Form1's groups dialog against the gateway: log in, load the contacts
 * sheet and choose its mobile column, then open FrmGroup three times. Before each opening,
 * Ui.Dialog is set to a new script, which the timer runs once when that dialog appears. The
 * scripts create a group, add the sheet's contacts to it, then read the contacts back and rename
 * the group. The results are checked from captured values, the message box texts, and the gateway
 * lines printed after the count taken at the start.
 */
using System.Linq;
using System.Windows.Forms;
using DesktopSMS.GeneralClass;
using Xunit;

namespace NewSMS.Tests
{
    [Collection(nameof(Gateway))]
    public class GroupTests
    {
        [Fact]
        public void GroupDialogSavesAGroupTakesTheSheetsContactsAndUpdatesThem()
        {
            string[] groups = null, contacts = null;
            DialogResult withoutGroup = DialogResult.None;
            // AppVar fields are static and outlive earlier tests in the same process, so a group
            // id left by one of them would otherwise carry into this run.
            AppVar.grpId = null; // as in a program just started
            // Only gateway lines printed after this count belong to this test.
            int before = Gateway.Output().Length;
            Ui.FileToOpen = Ui.Data("contacts.xlsx");
            var texts = Ui.Run(() =>
            {
                var form = Ui.Open();
                Ui.LogIn(form, "client3", "pass3", "SENDRC", 1);
                Ui.Click(Ui.Get<Button>(form, "btnBrowse"));
                Ui.Get<ListBox>(form, "lstClm").SelectedItem = "Mobile";
                Ui.Click(Ui.Get<Button>(form, "btnAddMbClm"));

                // Must be set before the click that opens FrmGroup; the timer invokes it once for
                // each dialog it has not handled yet.
                Ui.Dialog = dialog =>
                {
                    Ui.Call(Ui.Get<ListBox>(dialog, "lstGrpid"), "OnDoubleClick", System.EventArgs.Empty); // on no group
                    Ui.Get<TextBox>(dialog, "txtGrpnm").Text = "Friends & Family";
                    Ui.Click(Ui.Get<Button>(dialog, "btnGrp"));
                    // Each entry reads as the group's id, spaces and name, and the later dialogs
                    // select it by this exact text.
                    groups = Ui.Get<ListBox>(dialog, "lstGrpid").Items.Cast<string>().ToArray();
                };
                Ui.Click(Ui.Get<Button>(form, "btnAddGrp"));

                Ui.Dialog = dialog =>
                {
                    // Save is pressed before any group is chosen; the dialog must not end with OK.
                    Ui.Click(Ui.Get<Button>(dialog, "btnGrp"));
                    withoutGroup = dialog.DialogResult;
                    var list = Ui.Get<ListBox>(dialog, "lstGrpid");
                    list.SelectedItem = groups.Single();
                    Ui.Call(list, "OnDoubleClick", System.EventArgs.Empty);
                    Ui.Click(Ui.Get<Button>(dialog, "btnGrp"));
                };
                Ui.Click(Ui.Get<Button>(form, "btnAddCnt"));

                Ui.Dialog = dialog =>
                {
                    var grid = Ui.Get<DataGridView>(dialog, "grd");
                    // The grid's empty new-entry row is dropped, and the first cell of each row is
                    // left out, leaving name, mobile, group, city, occupation and email.
                    contacts = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                        .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value))).ToArray();
                    var list = Ui.Get<ListBox>(dialog, "lstGrpid");
                    list.SelectedItem = groups.Single();
                    Ui.Call(list, "OnDoubleClick", System.EventArgs.Empty);
                    Ui.Get<TextBox>(dialog, "txtGrpnm").Text = "";
                    Ui.Click(Ui.Get<Button>(dialog, "btnGrp")); // Save with no name: nothing to save
                    grid.CurrentCell = grid.Rows[1].Cells[2]; // a cell, not a whole row
                    Ui.Get<TextBox>(dialog, "txtGrpnm").Text = "Uncles & Aunts";
                    // Saved with only one cell current. The check below requires exactly one
                    // rename line, ending with this name, so the earlier Save with an empty name
                    // must have sent nothing.
                    Ui.Click(Ui.Get<Button>(dialog, "btnSaveCnt"));
                    dialog.Close();
                };
                Ui.Click(Ui.Get<Button>(form, "btnAddGrp"));
            });
            Assert.Matches(@"^\d+ +Friends & Family$", groups.Single());
            Assert.NotEqual(DialogResult.OK, withoutGroup);
            Assert.Contains("Group Saved...!!!!", texts);
            Assert.Contains("Contacts Added Successfully ...!!!!", texts);
            Assert.Equal(new[]
            {
                "Asha|9123456789|Friends & Family|Pune|Teacher|asha@example.com",
                "Ravi|9234567890|Friends & Family|Nagpur|Clerk|ravi@example.com",
                "Meena|9345678901|Friends & Family|Nashik|Nurse|meena@example.com",
            }, contacts);
            var renamed = Gateway.Output().Skip(before).Where(l => l.StartsWith("group ") && l.Contains(" renamed=")).ToArray();
            Assert.Single(renamed);
            Assert.EndsWith(" user=client3 renamed=Uncles & Aunts", renamed[0]);
        }
    }
}
