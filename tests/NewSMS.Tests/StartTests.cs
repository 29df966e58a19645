/*
 * Opens Form1 and checks the server list bound to cmbServer, and the help texts its two link
 * labels show for a chosen server.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NewSMS.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowListsServersAndShowsHelpTexts()
        {
            string[] servers = null;
            var texts = Ui.Run(() =>
            {
                var form = Ui.Open();
                var server = Ui.Get<ComboBox>(form, "cmbServer");
                // The combo box is bound to a DataTable with ID and NAME columns, including the
                // "Select" row with ID 0.
                servers = ((DataTable)server.DataSource).Rows.Cast<DataRow>().Select(r => r["ID"] + " " + r["NAME"]).ToArray();
                var code = Ui.Get<LinkLabel>(form, "linkCode");
                var report = Ui.Get<LinkLabel>(form, "linkLabel1");
                foreach (int index in new[] { 3, 1 })
                {
                    server.SelectedIndex = index; // Template (14), then Transactional (12)
                    Ui.Call(code, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(code.Links[0]));
                    Ui.Call(report, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(report.Links[0]));
                }
            });
            Assert.Equal(new[] { "0 Select", "12 Transactional", "13 Promotional", "14 Template", "15 Default" }, servers);
            // Whether the first-run question appears depends on the registry value left by other
            // tests, so it is dropped before counting.
            texts = texts.Where(t => !t.StartsWith("Do you want system checkup")).ToList();
            Assert.Equal(4, texts.Count);
            // The texts come in click order: error codes and report period for Template, then the
            // same for Transactional. Template's code list has 001 DELIVRD but not 201;
            // Transactional's has the reverse.
            Assert.Contains("001 DELIVRD.", texts[0]);
            Assert.DoesNotContain("201 Invalid User Name Or Password", texts[0]);
            Assert.Contains("2 Months", texts[1]);
            Assert.Contains("201 Invalid User Name Or Password", texts[2]);
            Assert.DoesNotContain("001 DELIVRD.", texts[2]);
            Assert.Contains("1 week", texts[3]);
        }
    }
}
