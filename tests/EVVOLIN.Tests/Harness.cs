// Drives the real Form1 as the program starts it: a fresh database made from db2.sql, Pth.ini
// beside the program pointing at it, the form shown, its handlers called as its events call
// them, and each message box recorded and answered.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EVVOLIN.Tests
{
    public sealed class Harness : IDisposable
    {
        public static readonly string Dir = Path.GetDirectoryName(typeof(Form1).Assembly.Location) + Path.DirectorySeparatorChar;
        public readonly Form1 Form;
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        private readonly Timer closer = new Timer { Interval = 20 };

        public Harness(bool login = true, bool database = true, bool newSettings = true)
        {
            // The program runs from its own folder, as the README starts it.
            Environment.CurrentDirectory = Dir;
            File.Delete(Dir + "test.sdf");
            if (newSettings) File.Delete(Dir + "path.txt");
            if (database) Sql(File.ReadAllText(Dir + "db2.sql"));
            File.WriteAllText(Dir + "Pth.ini", "test.sdf\nEVV12-AB34-CD56-EF78-GH90\n");
            closer.Tick += CloseMessageBoxes;
            closer.Start();
            Form = new Form1();
            Form.Show();
            Pump();
            if (login) Login("admin", "admin");
        }

        /// <summary>Runs SQL on the test database with the sqlite3 command.</summary>
        public static string Sql(string sql)
        {
            ProcessStartInfo start = new ProcessStartInfo("sqlite3", "\"" + Dir + "test.sdf\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            using (Process sqlite = Process.Start(start))
            {
                // UTF-8 both ways: Mono takes ASCII when the system lacks the LANG locale.
                using (StreamWriter input = new StreamWriter(sqlite.StandardInput.BaseStream, new UTF8Encoding(false))) input.Write(sql);
                string output = sqlite.StandardOutput.ReadToEnd();
                sqlite.WaitForExit();
                Assert.Equal(0, sqlite.ExitCode);
                return output.Trim();
            }
        }

        public void Login(string user, string password)
        {
            Get<TextBox>("textBox99").Text = user;
            Get<TextBox>("textBox100").Text = password;
            Key("textBox100_KeyUp", Keys.Return);
        }

        public T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public void Set(string name, object value)
        {
            typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, value);
        }

        /// <summary>Calls a handler or method of the form by name.</summary>
        public object Call(string name, params object[] args)
        {
            object result = typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
            Pump();
            return result;
        }

        public void Click(string handler)
        {
            Call(handler, Form, EventArgs.Empty);
        }

        public void Key(string handler, Keys key)
        {
            Call(handler, Form, new KeyEventArgs(key));
        }

        public void RightClick(string handler)
        {
            Call(handler, Form, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
        }

        public List<string> Items(string listBox)
        {
            List<string> items = new List<string>();
            foreach (object item in Get<ListBox>(listBox).Items) items.Add(item.ToString());
            return items;
        }

        /// <summary>Lets the form's timers run until the condition holds.</summary>
        public static void WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Pump();
                System.Threading.Thread.Sleep(25);
            }
            Assert.True(condition());
        }

        public static void Pump()
        {
            for (int i = 0; i < 5; i++) Application.DoEvents();
        }

        private void CloseMessageBoxes(object sender, EventArgs e)
        {
            foreach (Form open in new List<Form>(Application.OpenForms.Cast()))
            {
                if (open.GetType().Name != "MessageBoxForm") continue;
                Messages.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
                open.DialogResult = Answer;
            }
        }

        public void Dispose()
        {
            closer.Stop();
            Form.Dispose();
            Pump();
        }
    }

    internal static class FormCollectionExtensions
    {
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms) yield return form;
        }
    }
}
