using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NewSMS.Tests
{
    // Drives the program's forms as a user would: on one UI thread, with a timer that answers
    // every MessageBox (recording its text), so that no test leaves one waiting.
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));

        // Before the first registry access: HKLM and HKCR are a copy of the stand-in data (stubs/registry),
        // as start.sh points Mono at it. HKCU is the user's own (~/.mono/registry).
        static Ui()
        {
            string source = Path.Combine(Root, "stubs", "registry");
            string copy = Path.Combine(Path.GetTempPath(), "NewSMS.Tests.registry." + Guid.NewGuid());
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string target = copy + file.Substring(source.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", copy);
        }

        // The program's own key, which SetRegKey writes.
        public static RegistryKey ProgramKey => Registry.CurrentUser.CreateSubKey("Software\\BELSATOR");

        // The file that a file dialog of the program is given, as if the user picked it.
        public static string FileToOpen;

        // What the user does in the program's groups dialog, done once for each FrmGroup that opens.
        public static Action<Form> Dialog;

        public static List<string> Run(Action body, Func<string, DialogResult> answer = null)
        {
            var texts = new List<string>();
            var handled = new HashSet<Form>();
            Exception failure = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        string text = (string)box.GetType().GetField("msgbox_text", Any).GetValue(box);
                        texts.Add(text);
                        box.DialogResult = answer == null ? DialogResult.OK : answer(text);
                    }
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm").ToList())
                    {
                        object files = dialog.GetType().GetField("owner", Any).GetValue(dialog);
                        Get<ComboBox>(files, "fileNameComboBox").Text = FileToOpen;
                        Call(files, "OnClickOpenSaveButton", null, EventArgs.Empty);
                    }
                    foreach (Form dialog in Application.OpenForms.OfType<DesktopSMS.FrmGroup>().Where(handled.Add).ToList())
                        dialog.BeginInvoke(Dialog, dialog); // outside the tick, so that the timer still answers its message boxes
                };
                timer.Start();
                try { body(); }
                catch (Exception ex) { failure = ex; }
                timer.Dispose();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    f.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(1)))
                throw new TimeoutException("The program's window is still waiting");
            if (failure != null)
                throw new Exception("UI thread failed", failure);
            return texts;
        }

        // Form1 as Program.Main creates it, shown on the display.
        public static Form1 Open()
        {
            var form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void LogIn(Form1 form, string user, string password, string sender, int serverIndex)
        {
            Get<TextBox>(form, "txtUserName").Text = user;
            Get<TextBox>(form, "txtPsw").Text = password;
            Get<TextBox>(form, "txtSenderId").Text = sender;
            Get<ComboBox>(form, "cmbServer").SelectedIndex = serverIndex;
        }

        public static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);

        // A field or method of the object's class or of one it derives from.
        static T Member<T>(object owner, Func<Type, T> find) where T : MemberInfo
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
                if (find(type) is T member)
                    return member;
        }

        public static T Get<T>(object owner, string field) => (T)Member(owner, t => t.GetField(field, Any)).GetValue(owner);

        public static object Call(object owner, string method, params object[] args) =>
            Member(owner, t => t.GetMethod(method, Any)).Invoke(owner, args);

        // A click on a button, shown or hidden.
        public static void Click(Control control) => Call(control, "OnClick", EventArgs.Empty);
    }
}
