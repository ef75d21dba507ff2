using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SQLDog.Global;

/// <summary>
/// Test helper: starts the program as Program.Main does behind its start check, answers the
/// modal dialogs it opens, and reaches the forms' private members.
/// </summary>
internal sealed class Ui : IDisposable
{
    private static bool splashShown;
    private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
    private readonly HashSet<Form> seen = new HashSet<Form>();
    private readonly Dictionary<Form, DateTime> shown = new Dictionary<Form, DateTime>();
    private readonly Queue<Func<Form, bool>> answers = new Queue<Func<Form, bool>>();

    /// <summary>Texts of the message boxes closed so far.</summary>
    public readonly List<string> Messages = new List<string>();
    public DialogResult MessageAnswer = DialogResult.OK;

    public Ui()
    {
        timer.Tick += (s, e) => Answer();
        timer.Start();
    }

    /// <summary>Answers the next modal form of type T with act, which must close it.</summary>
    public void On<T>(Action<T> act) where T : Form
    {
        // The answer runs from the form's message queue, not inside the timer's tick, so that
        // dialogs it opens in turn are answered too.
        answers.Enqueue(f => { if (!(f is T)) return false; f.BeginInvoke((Action)(() => act((T)f))); return true; });
    }

    private void Answer()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !seen.Contains(f)).ToList())
        {
            // A dialog is answered once it has been up for a moment, as a person would, so its
            // Activated handlers run first.
            if (!shown.ContainsKey(form))
                shown[form] = DateTime.Now;
            if (DateTime.Now - shown[form] < TimeSpan.FromMilliseconds(300))
                continue;
            if (form.GetType().Name == "MessageBoxForm")
            {
                seen.Add(form);
                Messages.Add((string)Get(form, "msgbox_text"));
                form.DialogResult = MessageAnswer;
            }
            else if (answers.Count > 0 && answers.Peek()(form))
            {
                seen.Add(form);
                answers.Dequeue();
            }
        }
    }

    /// <summary>Program.Main after its start check, up to MainForm, which opens the connection dialog.</summary>
    public MainForm Start(Action<ServerConnectionForm> connect)
    {
        // Mono's engineless WebBrowser: a browser finalized late (such as one in an earlier test's closed
        // dialog) marks the engine uninitialised, and a browser made just before is then left without
        // navigation, so the connection dialog's disabling of the main window throws. Old ones go first.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        // The splash shows once a process, as the program shows it once.
        if (!splashShown)
        {
            new SplashForm();
            SplashForm.StartSplash();
            splashShown = true;
        }
        LicenseValidator.LoadLicense();
        bool licensed = LicenseValidator.VerifyLicense();
        MySettings.Load();
        SqlHelpers.RootNode = licensed ? AppMode.Licensed : AppMode.Trial;
        if (!licensed)
        {
            On<AgreementForm>(f => f.DialogResult = DialogResult.OK);
            if (new AgreementForm(StartupMode.Open).ShowDialog() != DialogResult.OK)
                return null;
        }
        On(connect);
        return new MainForm();
    }

    /// <summary>Fills the connection dialog and connects, with Windows or SQL authentication.</summary>
    public static Action<ServerConnectionForm> Connect(string login = null, string password = null)
    {
        return form =>
        {
            Get<ComboBox>(form, "serverComboBox").Text = "localhost";
            Get<RadioButton>(form, login == null ? "windowsAuthRadioButton" : "sqlAuthRadioButton").Checked = true;
            Get<TextBox>(form, "loginTextBox").Text = login ?? string.Empty;
            Get<TextBox>(form, "passwordTextBox").Text = password ?? string.Empty;
            Get<Button>(form, "connectButton").PerformClick();
            if (form.DialogResult != DialogResult.OK)
                form.DialogResult = DialogResult.Cancel;
        };
    }

    /// <summary>Chooses the workspace menu item with this tag, as a click does, and returns the workspace shown.</summary>
    public static T Open<T>(MainForm main, string tag) where T : Control
    {
        ToolStripDropDownButton menu = Get<ToolStripDropDownButton>(main, "tsPP");
        ToolStripItem item = menu.DropDownItems.Cast<ToolStripItem>().First(i => tag.Equals(i.Tag));
        Call(main, "tsPP_DropDownItemClicked", menu, new ToolStripItemClickedEventArgs(item));
        return Get<Panel>(main, "pnlDBCompare").Controls.OfType<T>().Single(c => c.Visible);
    }

    public static object Get(object target, string name)
    {
        return Field(target.GetType(), name).GetValue(target);
    }

    public static T Get<T>(object target, string name)
    {
        return (T)Get(target, name);
    }

    public static void Set(object target, string name, object value)
    {
        Field(target.GetType(), name).SetValue(target, value);
    }

    private static FieldInfo Field(Type type, string name)
    {
        for (; type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null)
                return field;
        }
        throw new MissingFieldException(name);
    }

    /// <summary>Calls a private method, such as an event handler.</summary>
    public static object Call(object target, string name, params object[] args)
    {
        return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
    }

    /// <summary>Pumps messages until done() holds or the time runs out.</summary>
    public static bool Wait(Func<bool> done, int milliseconds = 20000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return done();
    }

    public void Dispose()
    {
        timer.Dispose();
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            form.Dispose();
    }
}
