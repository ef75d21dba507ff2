/*
 * Restores a generator panel's checkbox options and layout sizes from stored settings, then
 * prepares a background worker for later runs. Each setting is read through MySettings.GetValue
 * and converted to bool or int before it is applied to a control. The worker is set to report
 * progress and accept cancellation. Its DoWork, ProgressChanged and RunWorkerCompleted handlers
 * are attached here, so a run can be started later without further setup.
 */
using System.Windows.Forms;
using System;
using System.ComponentModel;

public sealed partial class DataGeneratorPanel3 : UserControl, IDataGeneratorView
{
    private IContainer components;

    private Panel panel1;

    private ListView itemsListView;

    private Label titleLabel;

    private ColumnHeader columnHeader1;

    private ColumnHeader columnHeader2;

    private ColumnHeader columnHeader3;

    private ColumnHeader columnHeader4;

    private ImageList imageList;

    private Panel panel2;

    private Splitter splitter1;

    private Panel leftPanel;

    private Splitter splitter2;

    private Panel panel3;

    private WebBrowser previewBrowser;

    private Panel panel4;

    private Label statusLabel;

    private CheckBox checkBox1;

    private CheckBox checkBox2;

    private CheckBox checkBox3;

    private CheckBox checkBox4;

    private CheckBox checkBox5;

    private CheckBox checkBox6;

    private CheckBox checkBox7;

    private CheckBox checkBox8;

    private CheckBox checkBox9;

    private CheckBox checkBox10;

    private CheckBox checkBox11;

    private CheckBox checkBox12;

    private CheckBox checkBox13;

    private CheckBox checkBox14;

    private CheckBox checkBox15;

    private ProgressBar progressBar;

    private Button runButton;

    private TextBox pathTextBox;

    private Label progressLabel;

    private Panel panel5;

    private Panel panel6;

    private Panel panel7;

    private GrayedCheckedListBox objectsListBox;

    private Panel panel8;

    private Label label1;

    private Panel panel9;

    private CheckBox checkBox16;

    private EllipsisButton browseButton;

    /// <summary>
    /// One worker per panel, created with the field and configured only in the constructor.
    /// </summary>
    private BackgroundWorker worker = new BackgroundWorker();

    private int progressCount;

    public DataGeneratorPanel3()
    {
        InitializeComponent();
        this.itemsListView.MultiSelect = false;
        this.progressLabel.Text = string.Empty;
        this.statusLabel.Text = string.Empty;
        // checkBox1 and checkBox4 pass a different second argument from every other checkbox read
        // here.
        this.checkBox1.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902661955), ResourceStrings.aek(902663178), typeof(bool)));
        this.checkBox4.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902661984), ResourceStrings.aek(902663178), typeof(bool)));
        // checkBox3 and checkBox7 are read with the same key, so they always start in the same
        // state.
        this.checkBox3.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660236), ResourceStrings.aek(902663296), typeof(bool)));
        this.checkBox2.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660265), ResourceStrings.aek(902663296), typeof(bool)));
        this.checkBox7.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660236), ResourceStrings.aek(902663296), typeof(bool)));
        this.checkBox6.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660308), ResourceStrings.aek(902663296), typeof(bool)));
        this.checkBox5.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660339), ResourceStrings.aek(902663296), typeof(bool)));
        this.checkBox15.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660113), ResourceStrings.aek(902663296), typeof(bool)));
        this.checkBox14.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660145), ResourceStrings.aek(902663296), typeof(bool)));
        this.checkBox13.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660180), ResourceStrings.aek(902663296), typeof(bool)));
        this.checkBox12.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660223), ResourceStrings.aek(902663296), typeof(bool)));
        this.checkBox10.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660506), ResourceStrings.aek(902663296), typeof(bool)));
        this.checkBox11.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660539), ResourceStrings.aek(902663296), typeof(bool)));
        // Indexes 0 to 3 need itemsListView to already hold four columns from InitializeComponent,
        // or the indexer throws. All four widths and the list height pass the same second
        // argument.
        this.itemsListView.Columns[0].Width = Convert.ToInt32(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660571), ResourceStrings.aek(902660600), typeof(int)));
        this.itemsListView.Columns[1].Width = Convert.ToInt32(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660594), ResourceStrings.aek(902660600), typeof(int)));
        this.itemsListView.Columns[2].Width = Convert.ToInt32(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660383), ResourceStrings.aek(902660600), typeof(int)));
        this.itemsListView.Columns[3].Width = Convert.ToInt32(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660412), ResourceStrings.aek(902660600), typeof(int)));
        this.checkBox8.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660441), ResourceStrings.aek(902663296), typeof(bool)));
        this.checkBox9.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660476), ResourceStrings.aek(902663296), typeof(bool)));
        // Applied after InitializeComponent, so these stored sizes replace the designer's width
        // and height.
        this.leftPanel.Width = Convert.ToInt32(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660763), ResourceStrings.aek(902660784), typeof(int)));
        this.itemsListView.Height = Convert.ToInt32(SQLDog.Global.MySettings.GetValue(ResourceStrings.aek(902660778), ResourceStrings.aek(902660600), typeof(int)));
        // ReportProgress throws InvalidOperationException unless WorkerReportsProgress is true,
        // and CancelAsync does the same without WorkerSupportsCancellation.
        this.worker.WorkerReportsProgress = true;
        this.worker.WorkerSupportsCancellation = true;
        // Handlers are attached once; attaching them again would run each one twice per event.
        this.worker.ProgressChanged += new ProgressChangedEventHandler(this.worker_ProgressChanged);
        this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
        this.worker.DoWork += new DoWorkEventHandler(this.worker_DoWork);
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
