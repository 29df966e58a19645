using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace NewSMS.Tests
{
    // Drives the program's forms as a user would: on one UI thread, with a timer that answers
    // every MessageBox (recording its text), so that no test leaves one waiting.
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static List<string> Run(Action body, Func<string, DialogResult> answer = null)
        {
            var texts = new List<string>();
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
                        box.DialogResult = answer == null ? DialogResult.No : answer(text);
                    }
                };
                timer.Start();
                try { body(); }
                catch (Exception ex) { failure = ex; }
                timer.Dispose();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    f.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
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

        public static T Get<T>(object owner, string field) => (T)owner.GetType().GetField(field, Any).GetValue(owner);

        public static object Call(object owner, string method, params object[] args) =>
            owner.GetType().GetMethod(method, Any).Invoke(owner, args);

        // A click on a button, shown or hidden.
        public static void Click(Control control) => Call(control, "OnClick", EventArgs.Empty);
    }
}
