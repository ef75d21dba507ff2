using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public sealed partial class AgreementForm
{
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.panel1 = new Panel();
        this.pictureBox1 = new PictureBox();
        this.pictureBox6 = new PictureBox();
        this.label1 = new Label();
        this.label2 = new Label();
        this.linkLabel1 = new LinkLabel();
        this.panel2 = new Panel();
        this.panel3 = new Panel();
        this.backButton = new Button();
        this.nextButton = new Button();
        this.button1 = new Button();
        this.agreementPanel = new Panel();
        this.panel5 = new Panel();
        this.agreementTextBox = new RichTextBox();
        this.panel6 = new Panel();
        this.checkBox1 = new CheckBox();
        this.pictureBox5 = new PictureBox();
        this.label10 = new Label();
        this.label11 = new Label();
        this.linkLabel5 = new LinkLabel();
        this.detailsPanel = new Panel();
        this.panel4 = new Panel();
        this.pictureBox2 = new PictureBox();
        this.label3 = new Label();
        this.label4 = new Label();
        this.radioButton1 = new RadioButton();
        this.panel7 = new Panel();
        this.pictureBox3 = new PictureBox();
        this.label5 = new Label();
        this.radioButton2 = new RadioButton();
        this.label9 = new Label();
        this.textBox1 = new TextBox();
        this.button2 = new Button();
        this.pictureBox4 = new PictureBox();
        this.label6 = new Label();
        this.label7 = new Label();
        this.label8 = new Label();
        this.linkLabel2 = new LinkLabel();
        this.linkLabel3 = new LinkLabel();
        this.linkLabel4 = new LinkLabel();
        this.SuspendLayout();
        // panel1: header
        this.panel1.BackColor = Color.White;
        this.panel1.Controls.AddRange(new Control[] { this.pictureBox1, this.label1, this.label2, this.linkLabel1, this.pictureBox6 });
        this.panel1.Dock = DockStyle.Top;
        this.panel1.Name = "panel1";
        this.panel1.Size = new Size(480, 56);
        this.pictureBox1.SetBounds(12, 12, 32, 32);
        this.label1.SetBounds(56, 10, 360, 16);
        this.label2.SetBounds(56, 30, 360, 16);
        this.linkLabel1.SetBounds(300, 30, 120, 16);
        this.pictureBox6.SetBounds(436, 12, 32, 32);
        // panel2: buttons
        this.panel2.Controls.AddRange(new Control[] { this.panel3, this.backButton, this.nextButton, this.button1 });
        this.panel2.Dock = DockStyle.Bottom;
        this.panel2.Name = "panel2";
        this.panel2.Size = new Size(480, 44);
        this.panel3.BackColor = SystemColors.ControlDark;
        this.panel3.Dock = DockStyle.Top;
        this.panel3.Size = new Size(480, 1);
        this.backButton.Enabled = false;
        this.backButton.Name = "backButton";
        this.backButton.SetBounds(200, 10, 80, 24);
        this.backButton.Text = "< Back";
        this.backButton.Click += new EventHandler(this.backButton_Click);
        this.nextButton.Name = "nextButton";
        this.nextButton.SetBounds(286, 10, 80, 24);
        this.nextButton.Text = "Next >";
        this.nextButton.Click += new EventHandler(this.nextButton_Click);
        this.button1.DialogResult = DialogResult.Cancel;
        this.button1.Name = "button1";
        this.button1.SetBounds(388, 10, 80, 24);
        this.button1.Text = "Cancel";
        // agreementPanel: pages 1-2
        this.agreementPanel.Controls.AddRange(new Control[] { this.panel5, this.panel6 });
        this.agreementPanel.Dock = DockStyle.Fill;
        this.agreementPanel.Name = "agreementPanel";
        this.panel5.Controls.Add(this.agreementTextBox);
        this.panel5.Dock = DockStyle.Fill;
        this.panel5.Padding = new Padding(12, 8, 12, 0);
        this.agreementTextBox.Dock = DockStyle.Fill;
        this.agreementTextBox.Name = "agreementTextBox";
        this.agreementTextBox.ReadOnly = true;
        this.panel6.Controls.AddRange(new Control[] { this.checkBox1, this.pictureBox5, this.label10, this.label11, this.linkLabel5 });
        this.panel6.Dock = DockStyle.Bottom;
        this.panel6.Size = new Size(480, 56);
        this.checkBox1.Name = "checkBox1";
        this.checkBox1.SetBounds(12, 6, 300, 20);
        this.checkBox1.Text = "I accept the agreement";
        this.checkBox1.CheckedChanged += new EventHandler(this.ShowPage);
        this.pictureBox5.SetBounds(12, 30, 16, 16);
        this.label10.SetBounds(32, 30, 200, 16);
        this.label11.SetBounds(236, 30, 120, 16);
        this.linkLabel5.SetBounds(360, 30, 108, 16);
        // detailsPanel: page 3
        this.detailsPanel.Controls.AddRange(new Control[] { this.panel4, this.panel7, this.pictureBox4, this.label6, this.label7, this.label8, this.linkLabel2, this.linkLabel3, this.linkLabel4 });
        this.detailsPanel.Dock = DockStyle.Fill;
        this.detailsPanel.Name = "detailsPanel";
        this.panel4.Controls.AddRange(new Control[] { this.pictureBox2, this.label3, this.label4 });
        this.panel4.SetBounds(0, 8, 480, 44);
        this.pictureBox2.SetBounds(12, 4, 32, 32);
        this.label3.SetBounds(56, 4, 400, 16);
        this.label4.SetBounds(56, 22, 400, 16);
        this.radioButton1.Checked = true;
        this.radioButton1.Name = "radioButton1";
        this.radioButton1.SetBounds(56, 4, 400, 20);
        this.radioButton1.Text = "Continue the trial";
        this.panel7.Controls.AddRange(new Control[] { this.radioButton1, this.pictureBox3, this.label5, this.radioButton2, this.label9, this.textBox1, this.button2 });
        this.panel7.SetBounds(0, 56, 480, 114);
        this.pictureBox3.SetBounds(12, 28, 32, 32);
        this.label5.SetBounds(56, 28, 400, 16);
        this.radioButton2.Name = "radioButton2";
        this.radioButton2.SetBounds(56, 48, 400, 20);
        this.radioButton2.Text = "Enter a licence key";
        this.radioButton2.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
        this.label9.SetBounds(74, 79, 70, 16);
        this.label9.Text = "Key:";
        this.textBox1.Enabled = false;
        this.textBox1.Name = "textBox1";
        this.textBox1.SetBounds(146, 76, 236, 20);
        this.button2.Name = "button2";
        this.button2.SetBounds(388, 74, 80, 24);
        this.button2.Text = "OK";
        this.button2.Click += new EventHandler(this.button2_Click);
        this.pictureBox4.SetBounds(12, 180, 32, 32);
        this.label6.SetBounds(56, 180, 400, 16);
        this.label7.SetBounds(56, 198, 400, 16);
        this.label8.SetBounds(56, 216, 400, 16);
        this.linkLabel2.SetBounds(56, 240, 130, 16);
        this.linkLabel3.SetBounds(190, 240, 130, 16);
        this.linkLabel4.SetBounds(324, 240, 130, 16);
        // AgreementForm
        this.CancelButton = this.button1;
        this.ClientSize = new Size(480, 360);
        this.Controls.AddRange(new Control[] { this.agreementPanel, this.detailsPanel, this.panel2, this.panel1 });
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "AgreementForm";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.ResumeLayout(false);
    }

    private void ShowPage()
    {
        this.agreementPanel.Visible = this.pageIndex < 3;
        this.detailsPanel.Visible = this.pageIndex == 3;
        this.nextButton.Enabled = this.pageIndex < 3 && this.checkBox1.Checked;
    }

    private void ShowPage(object sender, EventArgs e)
    {
        this.ShowPage();
    }

    private void backButton_Click(object sender, EventArgs e)
    {
        this.pageIndex--;
        this.backButton.Enabled = this.pageIndex > 1;
        this.ShowPage();
    }

    private void nextButton_Click(object sender, EventArgs e)
    {
        this.pageIndex++;
        this.backButton.Enabled = true;
        this.ShowPage();
    }

    private void radioButton2_CheckedChanged(object sender, EventArgs e)
    {
        this.textBox1.Enabled = this.radioButton2.Checked;
    }

    // OK: the key entered goes to the licence file as its first line; the caller reloads and checks it.
    private void button2_Click(object sender, EventArgs e)
    {
        if (this.radioButton2.Checked)
        {
            File.WriteAllText(LicenseValidator.LicenseFilePath, this.textBox1.Text.Trim() + Environment.NewLine);
        }
        this.DialogResult = DialogResult.OK;
    }
}
