/*
 * Builds a paged form whose first page depends on the startup mode. On first start it loads the
 * agreement text and the stored accepted flag and shows the agreement panel. In any other mode it
 * moves straight to page 3 with Back disabled. ShowPage displays the page, once from the
 * constructor and again on every activation.
 */
using System.Windows.Forms;
using System;
using System.ComponentModel;

public sealed partial class AgreementForm : Form
{
    /// <summary>
    /// Read from settings only in FirstStart mode; in any other mode it keeps its default of false,
    /// so the Next caption change at the constructor's end never happens there.
    /// </summary>
    private bool agreementAccepted;
    private IContainer components;
    private LinkLabel linkLabel1;
    private Label label1;
    private Panel panel1;
    private Panel panel2;
    private Button button1;
    private PictureBox pictureBox1;
    private Panel panel3;
    private Button backButton;
    private Button nextButton;
    private Panel panel4;
    private PictureBox pictureBox2;
    private PictureBox pictureBox3;
    private Label label2;
    private Label label3;
    private LinkLabel linkLabel2;
    private LinkLabel linkLabel3;
    private RadioButton radioButton1;
    private PictureBox pictureBox4;
    private Label label4;
    private Label label5;
    private RadioButton radioButton2;
    private Panel detailsPanel;
    private LinkLabel linkLabel4;
    private Label label6;
    private Label label7;
    private Label label8;
    private TextBox textBox1;
    private Label label9;
    private Button button2;
    private Panel agreementPanel;
    private Panel panel5;
    private RichTextBox agreementTextBox;
    private CheckBox checkBox1;
    private Label label10;
    private LinkLabel linkLabel5;
    private PictureBox pictureBox5;
    private Label label11;
    private Panel panel6;
    private Panel panel7;
    private PictureBox pictureBox6;
    /// <summary>
    /// Starts at 1; the constructor sets it to 3 for any mode other than FirstStart, before the
    /// first ShowPage call.
    /// </summary>
    private int pageIndex = 1;

    public AgreementForm(StartupMode mode)
    {
        this.InitializeComponent();
        if (mode == StartupMode.FirstStart)
        {
            this.agreementAccepted = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902663324), ResourceStrings.aek(902663296), typeof(bool)));
            // Any failure while loading the file, such as a missing file, is swallowed and the
            // application name is shown in place of the agreement text.
            try
            {
                this.agreementTextBox.LoadFile(ResourceStrings.aek(902663356));
            }
            catch
            {
                this.agreementTextBox.Text = AppConstants.ApplicationName;
            }
            this.agreementPanel.Visible = true;
            this.detailsPanel.Visible = false;
            // Next starts disabled on the agreement page, and nothing in this constructor enables
            // it again.
            this.nextButton.Enabled = false;
            this.ShowPage();
        }
        else
        {
            this.pageIndex = 3;
            this.ShowPage();
            // Back is disabled after ShowPage has run, so this is the last state the constructor
            // gives it.
            this.backButton.Enabled = false;
        }
        if (this.agreementAccepted)
        {
            this.nextButton.Text = ResourceStrings.aek(902663339);
        }
        this.Activated += new EventHandler(this.ShowPage);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
