using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZendaRen.Tests
{
    /// <summary>
    /// Starts the program's main window as Program.Main does, on a bus file that the test writes,
    /// answers its dialogs from timers and reads back what the stand-ins print.
    /// </summary>
    public sealed class App : IDisposable
    {
        public static readonly string REGISTRY_SUBKEY = (string)Static("REGISTRY_SUBKEY_GALTEDOR");
        public const string ECU_55 = "00001009 55 0A 52 03";
        public const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public readonly FormMain Main;
        public readonly string BusFile = Path.GetTempFileName();
        private readonly StringWriter aOut = new StringWriter();
        private readonly TextWriter aConsole = Console.Out;

        /// <summary>Starts with the default settings.</summary>
        public App(params string[] aBus) : this(Agree, Defaults(aBus))
        {
        }

        private static string[] Defaults(string[] aBus)
        {
            Registry.CurrentUser.DeleteSubKeyTree(REGISTRY_SUBKEY, false);
            return aBus;
        }

        public static void Agree(FormStartInfo f)
        {
            Get<CheckBox>(f, "cbConfirmation").Checked = true;
            Get<Button>(f, "buttonAgree").PerformClick();
        }

        public App(Action<FormStartInfo> aNotice, params string[] aBus)
        {
            File.WriteAllLines(BusFile, aBus);
            Environment.SetEnvironmentVariable("PCAN_BUS_FILE", BusFile);
            Console.SetOut(TextWriter.Synchronized(aOut));
            Main = new FormMain();
            Answer(aNotice);
            // Application.Run, which Program.Main calls, makes the main window the owner of each message box.
            Type tThread = typeof(Application).GetNestedType("MWFThread", ANY);
            tThread.GetProperty("Context", ANY).SetValue(tThread.GetProperty("Current", ANY).GetValue(null), new ApplicationContext(Main));
            Main.Show();
            Pump(300);
        }

        public string Output { get { return aOut.ToString(); } }

        /// <summary>The frames sent since the last Clear, one "TX ..." line each.</summary>
        public string[] Sent()
        {
            return Output.Split('\n').Select(s => s.Trim()).Where(s => s.StartsWith("TX ")).ToArray();
        }

        public void Clear()
        {
            aOut.GetStringBuilder().Clear();
        }

        public void Bus(params string[] aLines)
        {
            File.AppendAllLines(BusFile, aLines);
        }

        public static void Pump(int iMilliseconds)
        {
            DateTime tEnd = DateTime.Now.AddMilliseconds(iMilliseconds);
            while (DateTime.Now < tEnd)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Runs the action on the next open form of type T that is not the main window, once its
        /// Shown handler has run: on a later tick than the one that found it, and not from a tick
        /// that fires inside that handler.
        /// </summary>
        public static void Answer<T>(Action<T> aAction, string sType = null) where T : Form
        {
            System.Windows.Forms.Timer aTimer = new System.Windows.Forms.Timer { Interval = 50 };
            T aSeen = null;
            aTimer.Tick += (s, e) =>
            {
                T aForm = Application.OpenForms.OfType<T>().FirstOrDefault(f => !(f is FormMain) && f.Visible && (sType == null || f.GetType().Name == sType));
                if (aForm == null || aForm != aSeen || new System.Diagnostics.StackTrace().ToString().Contains(aForm.GetType().Name + "_Shown"))
                {
                    aSeen = aForm;
                    return;
                }
                aTimer.Stop();
                aAction(aForm);
            };
            aTimer.Start();
        }

        /// <summary>Answers the next message box with its first button and hands on its text.</summary>
        public static void AnswerMessage(Action<string> aText)
        {
            Answer<Form>(f =>
            {
                aText((string)f.GetType().GetField("msgbox_text", ANY).GetValue(f));
                f.Controls.OfType<Button>().First().PerformClick();
            }, "MessageBoxForm");
        }

        public static T Get<T>(object o, string sName)
        {
            return (T)o.GetType().GetField(sName, ANY).GetValue(o);
        }

        public static object Static(string sName)
        {
            return typeof(FormMain).GetField(sName, ANY).GetValue(null);
        }

        public static object Call(object o, string sMethod, params object[] aArgs)
        {
            return o.GetType().GetMethod(sMethod, ANY).Invoke(o, aArgs);
        }

        /// <summary>Calls the Click handler that the designer joined to the named button.</summary>
        public static void Click(object o, string sButton)
        {
            Call(o, sButton + "_Click", null, EventArgs.Empty);
        }

        /// <summary>Stops the named timer and calls its Tick handler instead, as often as it would fire.</summary>
        public static void Tick(object o, string sTimer, int iCount)
        {
            Get<System.Windows.Forms.Timer>(o, sTimer).Stop();
            for (int i = 0; i < iCount; i++) Call(o, sTimer + "_Tick", null, EventArgs.Empty);
        }

        /// <summary>
        /// Opens the staged test dialog T with the named main-window button, presses Start, drives
        /// the test and hands back its status text before Finish.
        /// </summary>
        public string StagedTest<T>(string sButton, Action<T> aDrive) where T : Form
        {
            string sStatus = null;
            Answer<T>(f =>
            {
                Click(f, "buttonStart");
                aDrive(f);
                sStatus = Get<Label>(f, "valueTestStatus").Text;
                Click(f, "buttonFinish");
            });
            Click(Main, sButton);
            return sStatus;
        }

        public string Text(string sControl)
        {
            object o = Get<object>(Main, sControl);
            return (o is ToolStripItem) ? ((ToolStripItem)o).Text : ((Control)o).Text;
        }

        public void Online()
        {
            Click(Main, "buttonOnline");
            Pump(100);
        }

        /// <summary>Checks a mode radio button as a user does, which runs its handler.</summary>
        public void Mode(string sRadio)
        {
            Get<RadioButton>(Main, sRadio).Checked = true;
            Pump(50);
        }

        public void Dispose()
        {
            Answer<FormCloseInfo>(f => Click(f, "buttonOK"));
            Main.Close();
            Pump(100);
            Main.Dispose();
            Console.SetOut(aConsole);
            File.Delete(BusFile);
        }
    }
}
