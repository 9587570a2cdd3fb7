using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WincePda.Chinese;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RFID_125K.Tests
{
    /// <summary>
    /// A tag in front of the stand-in reader (stubs/), and the form as the program creates it.
    /// </summary>
    public abstract class Reader : IDisposable
    {
        protected readonly string TagFile = Path.GetTempFileName();
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
        private Form125K form;

        protected Reader()
        {
            Environment.SetEnvironmentVariable("RFID_TAG", TagFile);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
        }

        protected void Tag(params string[] lines)
        {
            File.WriteAllLines(TagFile, lines);
        }

        /// <summary>Form125K created and shown, so its Load handler has run.</summary>
        protected Form125K Form
        {
            get
            {
                if (form == null)
                {
                    form = new Form125K();
                    form.Show();
                }
                return form;
            }
        }

        protected static T Field<T>(Form125K form, string name)
        {
            return (T)typeof(Form125K).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        protected T Control<T>(string name)
        {
            return Field<T>(Form, name);
        }

        protected string Text(string name)
        {
            return Control<Control>(name).Text;
        }

        protected void Click(string button)
        {
            Control<Button>(button).PerformClick();
        }

        /// <summary>A click on the check box, as the user makes it.</summary>
        protected static void Toggle(CheckBox box)
        {
            typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Runs action and answers the window it opens: a message box with answer, any other
        /// window by closing it. Returns the message, or the window's title; null when none opened.
        /// </summary>
        protected static string Answer(DialogResult answer, Action action)
        {
            string text = null;
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += delegate
            {
                Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f));
                if (open == null)
                    return;
                timer.Stop();
                FieldInfo message = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                text = message == null ? open.Text : (string)message.GetValue(open);
                if (message == null)
                    open.Close();
                else
                    open.DialogResult = answer;
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return text;
        }

        public void Dispose()
        {
            if (form != null)
                form.Close();
            RFID_LF.NewModule = true;
            Thread.CurrentThread.CurrentUICulture = culture;
            File.Delete(TagFile);
        }
    }
}
