using System.Linq;
using System.Windows.Forms;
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
            int before = Gateway.Output().Length;
            Ui.FileToOpen = Ui.Data("contacts.xlsx");
            var texts = Ui.Run(() =>
            {
                var form = Ui.Open();
                Ui.LogIn(form, "client3", "pass3", "SENDRC", 1);
                Ui.Click(Ui.Get<Button>(form, "btnBrowse"));
                Ui.Get<ListBox>(form, "lstClm").SelectedItem = "Mobile";
                Ui.Click(Ui.Get<Button>(form, "btnAddMbClm"));

                Ui.Dialog = dialog =>
                {
                    Ui.Get<TextBox>(dialog, "txtGrpnm").Text = "Family";
                    Ui.Click(Ui.Get<Button>(dialog, "btnGrp"));
                    groups = Ui.Get<ListBox>(dialog, "lstGrpid").Items.Cast<string>().ToArray();
                };
                Ui.Click(Ui.Get<Button>(form, "btnAddGrp"));

                Ui.Dialog = dialog =>
                {
                    var list = Ui.Get<ListBox>(dialog, "lstGrpid");
                    list.SelectedItem = groups.Single();
                    Ui.Call(list, "OnDoubleClick", System.EventArgs.Empty);
                    Ui.Click(Ui.Get<Button>(dialog, "btnGrp"));
                };
                Ui.Click(Ui.Get<Button>(form, "btnAddCnt"));

                Ui.Dialog = dialog =>
                {
                    var grid = Ui.Get<DataGridView>(dialog, "grd");
                    contacts = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                        .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value))).ToArray();
                    grid.Rows[0].Selected = true;
                    Ui.Get<TextBox>(dialog, "txtGrpnm").Text = "Relatives";
                    Ui.Click(Ui.Get<Button>(dialog, "btnSaveCnt"));
                    dialog.Close();
                };
                Ui.Click(Ui.Get<Button>(form, "btnAddGrp"));
            });
            Assert.Matches(@"^\d+ +Family$", groups.Single());
            Assert.Contains("Group Saved...!!!!", texts);
            Assert.Contains("Contacts Added Successfully ...!!!!", texts);
            Assert.Equal(new[]
            {
                "Asha|9123456789|Family|Pune|Teacher|asha@example.com",
                "Ravi|9234567890|Family|Nagpur|Clerk|ravi@example.com",
                "Meena|9345678901|Family|Nashik|Nurse|meena@example.com",
            }, contacts);
            Assert.Contains(Gateway.Output().Skip(before), l => l.StartsWith("group ") && l.EndsWith(" user=client3 renamed=Relatives"));
        }
    }
}
