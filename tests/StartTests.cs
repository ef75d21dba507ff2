/*
 * Starts the program through Ui, cancels its connection dialog, and checks the splash flag, the
 * Trial mode and the single workspace panel.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void StartOpensMainFormWithDefaultWorkspaceAndConnectionDialog()
    {
        using (Ui ui = new Ui())
        {
            bool asked = false;
            // Cancelling the connection still leaves a main form to inspect.
            MainForm main = ui.Start(form => { asked = true; form.DialogResult = DialogResult.Cancel; });
            Assert.True(asked, "connection dialog");
            Assert.True(DisplayDefaults.SplashDone, "splash");
            Assert.Equal(AppMode.Trial, SqlHelpers.RootNode);
            Assert.IsType<DataGeneratorPanel3>(Ui.Get<Panel>(main, "pnlDBCompare").Controls.Cast<Control>().Single());
        }
    }
}
