/*
 * Sends through Form1 as a user would and checks what reached the gateway. Each test notes the
 * count of gateway output lines first, then after Ui.Run reads only the "sent" lines printed
 * since, along with the message box texts. The helpers build the common setups: log in, compose a
 * common or per-row message, choose the sheet's mobile column, type numbers, schedule, or load a
 * sheet of contacts.xlsx. The last test skips the form and calls SMS.SendSms for each mode number,
 * with the login set in AppVar.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DesktopSMS.GeneralClass;
using NewSMS.GeneralClass;
using Xunit;

namespace NewSMS.Tests
{
    // Balance and sending through Form1 against the gateway stand-in. Server list: 1 Transactional (12),
    // 2 Promotional (13), 3 Template (14).
    [Collection(nameof(Gateway))]
    public class SendTests
    {
        /// <summary>
        /// When common is false, the radio buttons stay as Form1 opens them; the custom-send test
        /// relies on that for per-row text with [Field] placeholders.
        /// </summary>
        static void Compose(Form1 form, string message, bool common)
        {
            if (common)
                Ui.Get<RadioButton>(form, "rdbSimple").Checked = true;
            Ui.Get<TextBox>(form, "txtMessage").Text = message;
        }

        /// <summary>
        /// The number column must be moved to lstMbClm before a sheet send; choosing it in lstClm
        /// alone is not enough.
        /// </summary>
        static void ChooseMobileColumn(Form1 form)
        {
            Ui.Get<ListBox>(form, "lstClm").SelectedItem = "Mobile";
            Ui.Click(Ui.Get<Button>(form, "btnAddMbClm"));
        }

        /// <summary>
        /// Always logs in as client1 with sender SENDRA; server is the index in the server list, as
        /// in the header.
        /// </summary>
        static Form1 OpenWithTypedNumbers(int server, string message, string numbers)
        {
            var form = Ui.Open();
            Ui.LogIn(form, "client1", "pass1", "SENDRA", server);
            Compose(form, message, true);
            Ui.Get<TextBox>(form, "txtMobNo").Text = numbers;
            return form;
        }

        /// <summary>
        /// The date comes from the picker, the time from the hour and minute combo boxes, whose
        /// items are two-digit strings such as "10" and "30".
        /// </summary>
        static void Schedule(Form1 form, DateTime day, string hour, string minute)
        {
            Ui.Get<RadioButton>(form, "rdbSendSheduled").Checked = true;
            Ui.Get<DateTimePicker>(form, "dtpSheduleTime").Value = day;
            Ui.Get<ComboBox>(form, "cmbhours").SelectedItem = hour;
            Ui.Get<ComboBox>(form, "cmbmin").SelectedItem = minute;
        }

        /// <summary>
        /// Index 0 is Contacts$, 1 Big$ and 2 Partial$, in the order the sheet combo box lists
        /// them.
        /// </summary>
        static Form1 OpenWithSheet(string user, string password, string sender, int sheet = 0)
        {
            Ui.FileToOpen = Ui.Data("contacts.xlsx");
            var form = Ui.Open();
            Ui.LogIn(form, user, password, sender, 1);
            Ui.Click(Ui.Get<Button>(form, "btnBrowse"));
            Ui.Get<ComboBox>(form, "cmbSheetNm").SelectedIndex = sheet;
            return form;
        }

        [Fact]
        public void CheckBalanceShowsTheGatewaysBalanceOrItsRefusal()
        {
            string shown = null;
            var texts = Ui.Run(() =>
            {
                var form = Ui.Open();
                // Index 2 is Promotional. client3's balance is expected to be 500, shown as "SMS
                // BALANCE:500".
                Ui.LogIn(form, "client3", "pass3", "SENDRC", 2);
                Ui.Click(Ui.Get<Button>(form, "btnSmsbalance"));
                shown = Ui.Get<Label>(form, "lblBalance").Text;
                // A wrong password makes the gateway answer with its 201 refusal, which the form
                // shows after "Balance Checking Failed.".
                Ui.Get<TextBox>(form, "txtPsw").Text = "wrong";
                Ui.Click(Ui.Get<Button>(form, "btnSmsbalance"));
            });
            Assert.Equal("SMS BALANCE:500", shown);
            Assert.Contains(texts, t => t.StartsWith("Balance Checking Failed.") && t.Contains("201 Invalid User Name Or Password"));
        }

        [Fact]
        public void CustomSendBringsEachCheckedRowItsOwnText()
        {
            int before = Gateway.Output().Length;
            var texts = Ui.Run(() =>
            {
                var form = OpenWithSheet("client1", "pass1", "SENDRA");
                Compose(form, "Dear [Name] from [City]", false);
                ChooseMobileColumn(form);
                var grid = Ui.Get<DataGridView>(form, "grd");
                // Clicks on column 0 check rows 0 and 2 (Asha and Meena) and leave Ravi's row out.
                // Row 0 turns "Dear [Name] from [City]" into "Dear Asha from Pune".
                Ui.Call(grid, "OnCellClick", new DataGridViewCellEventArgs(0, 0));
                Ui.Call(grid, "OnCellClick", new DataGridViewCellEventArgs(0, 2));
                Ui.Click(Ui.Get<Button>(form, "btnSend"));
            });
            var sent = Gateway.SentSince(before);
            // Per-row text means one request for each checked row, in grid order.
            Assert.Equal(2, sent.Length);
            Assert.Matches("to=9123456789 .* text=Dear Asha from Pune$", sent[0]);
            Assert.Matches("to=9345678901 .* text=Dear Meena from Nashik$", sent[1]);
            Assert.Contains("Meessage Sent..!!! ", texts);
        }

        [Fact]
        public void CommonSendJoinsTheSheetsNumbers()
        {
            int before = Gateway.Output().Length;
            Ui.Run(() =>
            {
                var form = OpenWithSheet("client1", "pass1", "SENDRA");
                Compose(form, "Meeting at 5 pm", true);
                ChooseMobileColumn(form);
                // Row 0 is checked first and Select All then takes every row, so the three numbers
                // go in one request, comma-joined in sheet order.
                Ui.Call(Ui.Get<DataGridView>(form, "grd"), "OnCellClick", new DataGridViewCellEventArgs(0, 0));
                Ui.Get<CheckBox>(form, "chkSelectAll").Checked = true;
                Ui.Click(Ui.Get<Button>(form, "btnSend"));

                form = OpenWithSheet("client1", "pass1", "SENDRA", 2); // Ravi's mobile cell is empty
                Compose(form, "Meeting at 6 pm", true);
                ChooseMobileColumn(form);
                Ui.Get<CheckBox>(form, "chkSelectAll").Checked = true;
                // The empty cell is skipped, so only 9123456789,9345678901 is sent.
                Ui.Click(Ui.Get<Button>(form, "btnSend"));
            });
            var sent = Gateway.SentSince(before);
            Assert.Equal(2, sent.Length);
            Assert.Matches("to=9123456789,9234567890,9345678901 .* text=Meeting at 5 pm$", sent[0]);
            Assert.Matches("to=9123456789,9345678901 .* text=Meeting at 6 pm$", sent[1]);
        }

        [Fact]
        public void CommonSendToTypedNumbers()
        {
            AppVar.usernm = AppVar.password = AppVar.senderId = null; // as in a program just started
            int before = Gateway.Output().Length;
            Ui.Run(() =>
            {
                // Index 3 is Template; with no schedule chosen, the gateway prints schedule=now.
                var form = OpenWithTypedNumbers(3, "Office closed today", "9811122233,9822233344");
                Ui.Click(Ui.Get<Button>(form, "btnSend"));
            });
            var sent = Gateway.SentSince(before);
            Assert.Single(sent);
            Assert.Matches("to=9811122233,9822233344 schedule=now .* text=Office closed today$", sent[0]);
        }

        [Fact]
        public void ScheduledSendCarriesItsTime()
        {
            int before = Gateway.Output().Length;
            // Tomorrow keeps 10:30 well past the program's 15-minute limit.
            DateTime day = DateTime.Today.AddDays(1);
            Ui.Run(() =>
            {
                // Servers 1 and 3 send the time in different formats: 10:30 tomorrow goes out as
                // "yyyy-MM-dd 10:30:00" and as "dd-MM-yyyy 10:30".
                foreach (int server in new[] { 1, 3 })
                {
                    var form = OpenWithTypedNumbers(server, "Reminder", "9811122233");
                    Schedule(form, day, "10", "30");
                    Ui.Click(Ui.Get<Button>(form, "btnSend"));
                }
            });
            var sent = Gateway.SentSince(before);
            Assert.Equal(2, sent.Length);
            Assert.Contains("schedule=" + day.ToString("yyyy-MM-dd") + " 10:30:00 ", sent[0]);
            Assert.Contains("schedule=" + day.ToString("dd-MM-yyyy") + " 10:30 ", sent[1]);
        }

        [Fact]
        public void LoginFieldsAreCheckedBeforeAnyRequest()
        {
            int before = Gateway.Output().Length;
            // Each case has one bad field and names the control that must carry the error: an
            // empty user, an empty password, a lower-case sender, a four-letter sender, and server
            // index 0 (Select).
            var cases = new[]
            {
                ("", "pass1", "SENDRA", 1, "txtUserName"),
                ("client1", "", "SENDRA", 1, "txtPsw"),
                ("client1", "pass1", "sendra", 1, "txtSenderId"),
                ("client1", "pass1", "SEND", 1, "txtSenderId"),
                ("client1", "pass1", "SENDRA", 0, "cmbServer"),
            };
            Ui.Run(() =>
            {
                foreach (var (user, password, sender, server, field) in cases)
                {
                    var form = Ui.Open();
                    Ui.LogIn(form, user, password, sender, server);
                    Ui.Click(Ui.Get<Button>(form, "btnSmsbalance"));
                    Assert.NotEqual("", Ui.Get<ErrorProvider>(form, "err").GetError(Ui.Get<Control>(form, field)));
                    // "---" is left in the label because no balance was fetched.
                    Assert.Equal("---", Ui.Get<Label>(form, "lblBalance").Text);
                    form.Dispose();
                }
            });
            Assert.Equal(before, Gateway.Output().Length);
        }

        [Fact]
        public void SendIsStoppedByLowBalanceBadNumbersOrANearSchedule()
        {
            int before = Gateway.Output().Length;
            // Takes the next quarter hour: at 10:07 it gives 10:07 + (15 - 7) = 10:15, only 8
            // minutes ahead, which is under the 15-minute limit.
            DateTime next = DateTime.Now.AddMinutes(15 - DateTime.Now.Minute % 15);
            var texts = Ui.Run(() =>
            {
                // client2's balance is expected to be too low for a per-row message to all three
                // rows.
                var form = OpenWithSheet("client2", "pass2", "SENDRB");
                ChooseMobileColumn(form);
                Compose(form, "Dear [Name]", false);
                Ui.Get<CheckBox>(form, "chkSelectAll").Checked = true;
                Ui.Click(Ui.Get<Button>(form, "btnSend"));

                form = OpenWithTypedNumbers(1, "Hello", "9811122233");
                Ui.Get<TextBox>(form, "txtSenderId").Text = "SENDRB"; // not client1's: the gateway refuses it
                Ui.Click(Ui.Get<Button>(form, "btnSend"));

                // A five-digit number, first in one list and second in the other, must mark
                // txtMobNo either way.
                foreach (string numbers in new[] { "98111,9822233344", "9811122233,98222" })
                {
                    form = OpenWithTypedNumbers(1, "Hello", numbers);
                    Ui.Click(Ui.Get<Button>(form, "btnSend"));
                    Assert.NotEqual("", Ui.Get<ErrorProvider>(form, "err").GetError(Ui.Get<TextBox>(form, "txtMobNo")));
                }

                form = OpenWithTypedNumbers(1, "Soon", "9811122233");
                Schedule(form, next.Date, next.ToString("HH"), next.ToString("mm"));
                Ui.Click(Ui.Get<Button>(form, "btnSend"));
            });
            Assert.Empty(Gateway.SentSince(before));
            Assert.Contains("You don't have sufficient balance to send SMS", texts);
            Assert.Equal(4, texts.Count(t => t == "Meessage Sending Failed..!!! "));
            Assert.DoesNotContain("Meessage Sent..!!! ", texts);
            Assert.Contains("Please Select More Than 15 Minutes From Current Time. ", texts);
        }

        [Fact]
        public void SendSmsBuildsARequestThatEachModesGatewayAccepts()
        {
            AppVar.usernm = "client1";
            AppVar.password = "pass1";
            AppVar.senderId = "SENDRA";
            // For each mode, the request must reach a gateway path that accepts it, and the answer
            // must be the numeric id that the gateway's Send returns.
            foreach (int mode in new[] { 11, 12, 13, 14 })
            {
                int before = Gateway.Output().Length;
                AppVar.GMSGMODE = mode;
                string answer = "";
                // The "&" checks that the text is encoded in the query: unencoded, it would split
                // the message parameter, and the printed text would stop at "Mode N ".
                Assert.True(new SMS().SendSms("Mode " + mode + " & more", "9811122233", DateTime.Now, ref answer));
                // Refusals start with "code:" and only an accepted message answers with digits, so
                // the parse tells the two apart; the answer is shown if it fails.
                Assert.True(long.TryParse(answer, out _), answer);
                Assert.EndsWith("text=Mode " + mode + " & more", Gateway.SentSince(before).Single());
            }
        }
    }
}
