/*
 * Runs startup. It sets up visual styles, checks that a required assembly loads and that its full
 * name holds an expected marker, shows a splash screen, loads the license and settings, records
 * licensed or trial mode in SqlHelpers.RootNode, and runs MainForm. Any failed check shows
 * AboutDialog2 and starts nothing.
 */
using System;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using SQLDog.Global;

internal static class Program
{
    // Methods
    private static void ShowMissingComponentDialog()
    {
        new AboutDialog2(false).ShowDialog();
    }

    [STAThread]
    private static void Main()
    {
        bool canStart = true;
        try
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
        catch (Exception exception)
        {
            SqlHelpers.ShowError(exception.Message);
        }
        try
        {
            // LoadWithPartialName returns null when nothing matches. A null result and any
            // exception both show the missing-component dialog, while a loaded assembly with the
            // wrong full name shows AboutDialog2 with true.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadWithPartialName(ResourceStrings.aek(902690577));
            if (assembly == null)
            {
                ShowMissingComponentDialog();
                canStart = false;
            }
            else if (!assembly.FullName.Contains(ResourceStrings.aek(902690602)))
            {
                new AboutDialog2(true).ShowDialog();
                canStart = false;
            }
        }
        catch (Exception)
        {
            ShowMissingComponentDialog();
            canStart = false;
        }
        if (canStart)
        {
            new SplashForm();
            SplashForm.StartSplash();
            // 0x3e8 is 1000, so startup pauses one second after the splash starts.
            Thread.Sleep(0x3e8);
            LicenseValidator.LoadLicense();
            bool licensed = LicenseValidator.VerifyLicense();
            MySettings.Load();
            Convert.ToBoolean(MySettings.GetValue(ResourceStrings.aek(902663324), ResourceStrings.aek(902663296), typeof(bool)));
            if (licensed)
            {
                SqlHelpers.RootNode = AppMode.Licensed;
            }
            else
            {
                SqlHelpers.RootNode = AppMode.Trial;
            }
            // Unlicensed runs must accept AgreementForm before MainForm runs. Otherwise
            // Application.Exit is called before any message loop starts, so Main simply returns.
            if (!licensed)
            {
                AgreementForm agreementForm = new AgreementForm(StartupMode.Open);
                if (agreementForm.ShowDialog() != DialogResult.OK)
                {
                    Application.Exit();
                }
                else
                {
                    Application.Run(new MainForm());
                }
            }
            else
            {
                Application.Run(new MainForm());
            }
        }
    }
}
