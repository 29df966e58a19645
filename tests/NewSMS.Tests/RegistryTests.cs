/*
 * Checks what Form1 reads and writes in the registry as it opens: the first-run compatibility
 * question, answered through Ui.Run's answer callback, and the saved login. The tests change the
 * program's own HKCU key. One of them also removes a class key under HKCR and recreates it in
 * finally, so that later tests find the key again.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace NewSMS.Tests
{
    // Jobs 2 and 3 against the stand-in registry data; in the gateway's collection for Check Balance's request.
    [Collection(nameof(Gateway))]
    public class RegistryTests
    {
        /// <summary>
        /// Used both to find the question among the recorded texts and to answer Yes to it alone.
        /// </summary>
        const string Question = "Do you want system checkup for software compatibility.";

        [Fact]
        public void FirstRunCheckFindsTheSystemCompatibleAndIsNotAskedAgain()
        {
            // Removing the value (false: no error if it is absent) makes Form1 treat this as a
            // first run.
            Ui.ProgramKey.DeleteValue("SftCmpt", false);
            // Every box is answered Yes, both the question and the result.
            var texts = Ui.Run(() => Ui.Open(), text => DialogResult.Yes);
            Assert.Equal(Question, texts[0]);
            Assert.StartsWith("Your System is compatible for software.", texts[1]);
            // Once the check has stored 1, a new window asks nothing, so Ui.Run records no message
            // box.
            Assert.Equal(1, Ui.ProgramKey.GetValue("SftCmpt"));
            Assert.Empty(Ui.Run(() => Ui.Open()));
        }

        [Fact]
        public void FirstRunCheckOffersTheDownloadWithoutAccess()
        {
            Ui.ProgramKey.DeleteValue("SftCmpt", false);
            // Without this class key the check finds no Access. The download offer is answered No,
            // and SftCmpt must stay unset.
            Registry.ClassesRoot.DeleteSubKeyTree("Access.Application");
            try
            {
                var texts = Ui.Run(() => Ui.Open(), text => text == Question ? DialogResult.Yes : DialogResult.No);
                Assert.StartsWith("MS-Access is not installed on your machine", texts[1]);
                Assert.Null(Ui.ProgramKey.GetValue("SftCmpt"));
            }
            finally
            {
                Registry.ClassesRoot.CreateSubKey("Access.Application");
            }
        }

        [Fact]
        public void LoginSavedByCheckBalanceComesBackInANewWindow()
        {
            string[] shown = null;
            object stored = null;
            Ui.Run(() =>
            {
                var form = Ui.Open();
                Ui.LogIn(form, "client3", "pass3", "SENDRC", 1);
                // Check Balance stores the login. The first window is disposed so that the second
                // one can only get the values from the registry.
                Ui.Click(Ui.Get<Button>(form, "btnSmsbalance"));
                form.Dispose();
                stored = Ui.ProgramKey.GetValue("Password");
                form = Ui.Open();
                shown = new[] { "txtUserName", "txtPsw", "txtSenderId" }.Select(f => Ui.Get<TextBox>(form, f).Text).ToArray();
            });
            Assert.Equal(new[] { "client3", "pass3", "SENDRC" }, shown);
            Assert.IsType<byte[]>(stored); // not the password as it is typed
        }
    }
}
