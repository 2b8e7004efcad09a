using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calravia.TiPABX;
using calravia.TiPABX.Managers;
using calravia.TiPABX.Utility;
using Xunit;

namespace TiPABX.Tests
{
    /// <summary>
    /// The program started from TiPABX.exe's folder with its main window shown, a temporary
    /// folder for the test's files, and the modal dialogs answered from a queue.
    /// </summary>
    public abstract class ProgramWindowTest : IDisposable
    {
        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        protected MainForm form;
        protected string dir;
        protected Queue<object> answers = new Queue<object>();
        protected List<string> messages = new List<string>();
        string[] commandLine;
        List<Form> answered = new List<Form>();
        Timer timer;

        /// <summary>
        /// What a test class sets up in dir before the program starts.
        /// </summary>
        protected virtual void Prepare()
        {
        }

        /// <summary>
        /// Program's setup on the program folder, then the main window shown (Load runs).
        /// </summary>
        protected void Start()
        {
            dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Prepare();

            // The program folder is Application.StartupPath, which Mono takes from the command
            // line: here the test host's. It is set to the test folder, which holds TiPABX.exe
            // and what it ships (the runner may load the assemblies from shadow copies).
            commandLine = Environment.GetCommandLineArgs();
            mono_runtime_set_main_args(1, new string[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TiPABX.exe") });
            Environment.SetEnvironmentVariable(Program.BaseFolderSetting, null);
            Program.Init();
            form = new MainForm();
            form.Show();
            Application.DoEvents();

            // Answers the modal dialogs in turn: a string is the file chosen in a file dialog, a
            // DialogResult closes a message box (its text is kept), an Action works a form.
            timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                answered.RemoveAll(f => !f.Visible);
                foreach (Form f in Application.OpenForms)
                {
                    if (f == form || !f.Visible || !f.Modal || answered.Contains(f))
                        continue;
                    // A dialog form can be shown again (Mono's file dialogs share one): it is
                    // answered again once it has been hidden.
                    answered.Add(f);
                    EventHandler hidden = null;
                    hidden = delegate
                    {
                        if (!f.Visible)
                        {
                            answered.Remove(f);
                            f.VisibleChanged -= hidden;
                        }
                    };
                    f.VisibleChanged += hidden;
                    if (f.GetType().Name == "MessageBoxForm")
                        messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    object answer = answers.Count > 0 ? answers.Dequeue() : DialogResult.Cancel;
                    if (answer is string && f.AcceptButton == null)
                        f.DialogResult = DialogResult.Cancel;
                    else if (answer is string)
                    {
                        foreach (Control c in f.Controls)
                        {
                            if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                                c.Text = (string)answer;
                        }
                        ((Button)f.AcceptButton).PerformClick();
                    }
                    else if (answer is DialogResult)
                        f.DialogResult = (DialogResult)answer;
                    else
                        ((Action<Form>)answer)(f);
                    return;
                }
            };
            timer.Start();
        }

        public virtual void Dispose()
        {
            if (commandLine != null)
                mono_runtime_set_main_args(commandLine.Length, commandLine);
            if (timer != null)
                timer.Dispose();
            if (form != null && !form.IsDisposed)
            {
                // The designer's controller is static: the next test's window starts a new one.
                AppHelper.IXNONIXManager.CloseProject();
                form.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), form, "MainForm_FormClosing");
                form.Dispose();
            }
            if (dir != null && Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        /// <summary>
        /// Presses a button of a form, with the answers for the dialogs it opens; all of them must
        /// have been asked for.
        /// </summary>
        protected void Click(object owner, string button, params object[] dialogAnswers)
        {
            foreach (object answer in dialogAnswers)
                answers.Enqueue(answer);
            Field<Button>(owner, button).PerformClick();
            Application.DoEvents();
            Assert.Empty(answers);
        }

        protected static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        protected static string Shipped(string folder, string file)
        {
            return Path.Combine(Path.Combine(Application.StartupPath, folder), file);
        }

        protected static string InSystem(string file)
        {
            return Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), file);
        }

        /// <summary>
        /// New with the shipped schema and services; the project file is dir\name.
        /// </summary>
        protected string NewProject(string name)
        {
            string file = Path.Combine(dir, name);
            Click(form, "btnNew", Shipped("schemas", "TiPABX_sch_4der2lin.xml"), Shipped("schemas", "_TiPABX_ser_base.xml"), file);
            return file;
        }
    }
}
