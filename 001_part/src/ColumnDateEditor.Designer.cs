using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class ColumnDateEditor : UserControl, IValueEditor
{
	private Microsoft.SqlServer.Management.Smo.Column currentColumn;
	private List<string> usedValues = new List<string>();
	private IContainer components;
	private Label lblTo;
	private Label lblFrom;
	private TextBox txtTable;
	private TextBox txtSegment;
	private RadioButton rbTable;
	private RadioButton rbSegment;
	private RadioButton rbRange;
	private CheckBox chkAllowNull;
	private Panel pnlHeader;
	private Label lblHeader;
	private CheckBox chkUnique;
	private DateTimePicker dtpFrom;
	private DateTimePicker dtpTo;
	private EllipsisButton btnSegmentHelp;
	private EllipsisButton btnTableHelp;

	public ColumnDateEditor(Microsoft.SqlServer.Management.Smo.Column column)
	{
		this.InitializeComponent();
		this.btnTableHelp.SetToolTip(ResourceStrings.Get(902668033));
		this.btnSegmentHelp.SetToolTip(ResourceStrings.Get(902666399));
		this.currentColumn = column;
		if (this.CurColumn.DataType.SqlDataType == SqlDataType.Time)
		{
			this.dtpFrom.Format = DateTimePickerFormat.Time;
			this.dtpTo.Format = DateTimePickerFormat.Time;
			DateTime dayStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
			DateTime dayEnd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
			this.dtpFrom.MinDate = dayStart;
			this.dtpFrom.MaxDate = dayEnd;
			this.dtpTo.MinDate = dayStart;
			this.dtpTo.MaxDate = dayEnd;
			this.dtpFrom.Value = this.dtpFrom.MinDate;
			this.dtpTo.Value = this.dtpFrom.MaxDate;
		}
		else
		{
			this.dtpFrom.Format = DateTimePickerFormat.Short;
			this.dtpTo.Format = DateTimePickerFormat.Short;
			DateTime minDate = Convert.ToDateTime(SqlHelpers.GetColumnRange(this.CurColumn).Minimum);
			this.dtpFrom.MinDate = minDate < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : minDate;
			this.dtpFrom.MaxDate = Convert.ToDateTime(SqlHelpers.GetColumnRange(this.CurColumn).Maximum);
			this.dtpTo.MinDate = this.dtpFrom.MinDate;
			this.dtpTo.MaxDate = Convert.ToDateTime(SqlHelpers.GetColumnRange(this.CurColumn).Maximum);
			this.dtpFrom.Value = DateTime.Now.AddDays(-100.0);
			this.dtpTo.Value = DateTime.Now.AddDays(100.0);
		}
		this.lblHeader.Text = this.CurColumn.Name + ResourceStrings.Get(902666297) + this.CurColumn.DataType.SqlDataType.ToString();
		if (!this.CurColumn.Nullable)
		{
			this.chkAllowNull.Checked = false;
			this.chkAllowNull.Enabled = false;
		}
		else
			this.chkAllowNull.Checked = true;
		this.OptionChanged((object)null, (EventArgs)null);
	}

	public void ClearControl()
	{
		this.usedValues.Clear();
	}

	public object GetValue(RandomValueGenerator emClass, string strColumnName)
	{
		if (this.dtpFrom.Value > this.dtpTo.Value)
			throw new Exception(ResourceStrings.Get(902666937));
		object oColumnValue = (object)null;
		if (this.rbRange.Checked)
			oColumnValue = emClass.RandomDateString(this.dtpFrom.Value, this.dtpTo.Value, this.chkAllowNull.Checked, this.chkUnique.Checked, this.usedValues);
		else if (this.rbSegment.Checked)
			oColumnValue = emClass.RandomSegment(this.txtSegment.Text, this.chkAllowNull.Checked, this.chkUnique.Checked, this.usedValues);
		else
			oColumnValue = emClass.RandomTableValue(this.txtTable.Text, strColumnName, this.chkAllowNull.Checked, this.chkUnique.Checked, this.usedValues);
		if (oColumnValue != null)
		{
			if (this.rbRange.Checked)
			{
				if (Convert.ToDateTime(oColumnValue) > this.dtpTo.Value)
					throw new Exception(ResourceStrings.Get(902666686) + oColumnValue.ToString() + ResourceStrings.Get(902666717));
				if (Convert.ToDateTime(oColumnValue) < this.dtpFrom.Value)
					throw new Exception(ResourceStrings.Get(902667000) + oColumnValue.ToString() + ResourceStrings.Get(902666717));
				if (this.CurColumn.DataType.SqlDataType == SqlDataType.Time && oColumnValue != null)
					oColumnValue = (object)Convert.ToDateTime(oColumnValue).TimeOfDay;
				return oColumnValue;
			}
			object obj1 = (object)SqlHelpers.GetColumnRange(this.CurColumn).Maximum;
			object obj2 = (object)SqlHelpers.GetColumnRange(this.CurColumn).Minimum;
			if (this.CurColumn.DataType.SqlDataType == SqlDataType.Time)
			{
				obj1 = (object)obj1.ToString();
				obj2 = (object)obj2.ToString();
			}
			if (Convert.ToDateTime(oColumnValue) > Convert.ToDateTime(obj1))
				throw new Exception(ResourceStrings.Get(902666686) + oColumnValue.ToString());
			if (Convert.ToDateTime(oColumnValue) < Convert.ToDateTime(obj2))
				throw new Exception(ResourceStrings.Get(902667000) + oColumnValue.ToString());
			if (this.CurColumn.DataType.SqlDataType == SqlDataType.Time && oColumnValue != null)
				oColumnValue = (object)Convert.ToDateTime(oColumnValue).TimeOfDay;
			return oColumnValue;
		}
		return (object)null;
	}

	public Microsoft.SqlServer.Management.Smo.Column CurColumn
	{
		get
		{
			return this.currentColumn;
		}
	}

	private void OptionChanged(object sender, EventArgs e)
	{
		if (this.rbRange.Checked)
		{
			this.dtpFrom.Enabled = true;
			this.dtpTo.Enabled = true;
			this.txtSegment.Enabled = false;
			this.txtTable.Enabled = false;
		}
		else if (this.rbSegment.Checked)
		{
			this.dtpFrom.Enabled = false;
			this.dtpTo.Enabled = false;
			this.txtSegment.Enabled = true;
			this.txtTable.Enabled = false;
		}
		else
		{
			if (!this.rbTable.Checked)
				return;
			this.dtpFrom.Enabled = false;
			this.dtpTo.Enabled = false;
			this.txtSegment.Enabled = false;
			this.txtTable.Enabled = true;
		}
	}

	protected override void Dispose(bool e)
	{
		if (e && this.components != null)
			this.components.Dispose();
		base.Dispose(e);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(ColumnDateEditor));
		this.lblTo = new Label();
		this.lblFrom = new Label();
		this.txtTable = new TextBox();
		this.txtSegment = new TextBox();
		this.rbTable = new RadioButton();
		this.rbSegment = new RadioButton();
		this.rbRange = new RadioButton();
		this.chkAllowNull = new CheckBox();
		this.pnlHeader = new Panel();
		this.lblHeader = new Label();
		this.chkUnique = new CheckBox();
		this.dtpFrom = new DateTimePicker();
		this.dtpTo = new DateTimePicker();
		this.btnSegmentHelp = new EllipsisButton();
		this.btnTableHelp = new EllipsisButton();
		pnlHeader.SuspendLayout();
		this.SuspendLayout();
		this.lblTo.AutoSize = true;
		this.lblTo.Location = new Point(33, 121);
		this.lblTo.Name = ResourceStrings.Get(902663842);
		this.lblTo.Size = new Size(27, 13);
		this.lblTo.TabIndex = 38;
		this.lblTo.Text = ResourceStrings.Get(902666983);
		this.lblFrom.AutoSize = true;
		this.lblFrom.Location = new Point(33, 96);
		this.lblFrom.Name = ResourceStrings.Get(902667726);
		this.lblFrom.Size = new Size(24, 13);
		this.lblFrom.TabIndex = 37;
		this.lblFrom.Text = ResourceStrings.Get(902666769);
		this.txtTable.Location = new Point(27, 234);
		this.txtTable.Multiline = true;
		this.txtTable.Name = ResourceStrings.Get(902667756);
		this.txtTable.ScrollBars = ScrollBars.Vertical;
		this.txtTable.Size = new Size(233, 37);
		this.txtTable.TabIndex = 36;
		this.txtSegment.Location = new Point(27, 168);
		this.txtSegment.Multiline = true;
		this.txtSegment.Name = ResourceStrings.Get(902667547);
		this.txtSegment.ScrollBars = ScrollBars.Vertical;
		this.txtSegment.Size = new Size(233, 37);
		this.txtSegment.TabIndex = 35;
		this.rbTable.AutoSize = true;
		this.rbTable.Location = new Point(12, 213);
		this.rbTable.Name = ResourceStrings.Get(902667529);
		this.rbTable.Size = new Size(79, 17);
		this.rbTable.TabIndex = 33;
		this.rbTable.Text = ResourceStrings.Get(902667576);
		this.rbTable.UseVisualStyleBackColor = true;
		this.rbTable.CheckedChanged += new EventHandler(this.OptionChanged);
		this.rbSegment.AutoSize = true;
		this.rbSegment.Location = new Point(12, 147);
		this.rbSegment.Name = ResourceStrings.Get(902667561);
		this.rbSegment.Size = new Size(67, 17);
		this.rbSegment.TabIndex = 32;
		this.rbSegment.Text = ResourceStrings.Get(902667559);
		this.rbSegment.UseVisualStyleBackColor = true;
		this.rbSegment.CheckedChanged += new EventHandler(this.OptionChanged);
		this.rbRange.AutoSize = true;
		this.rbRange.Checked = true;
		this.rbRange.Location = new Point(12, 68);
		this.rbRange.Name = ResourceStrings.Get(902667607);
		this.rbRange.Size = new Size(91, 17);
		this.rbRange.TabIndex = 31;
		this.rbRange.TabStop = true;
		this.rbRange.Text = ResourceStrings.Get(902667591);
		this.rbRange.UseVisualStyleBackColor = true;
		this.rbRange.CheckedChanged += new EventHandler(this.OptionChanged);
		this.chkAllowNull.AutoSize = true;
		this.chkAllowNull.Location = new Point(11, 35);
		this.chkAllowNull.Name = ResourceStrings.Get(902667923);
		this.chkAllowNull.Size = new Size(69, 17);
		this.chkAllowNull.TabIndex = 28;
		this.chkAllowNull.Text = ResourceStrings.Get(902667909);
		this.chkAllowNull.UseVisualStyleBackColor = true;
		this.pnlHeader.BackColor = SystemColors.ControlDark;
		this.pnlHeader.Controls.Add((Control)this.lblHeader);
		this.pnlHeader.Dock = DockStyle.Top;
		this.pnlHeader.Location = new Point(2, 2);
		this.pnlHeader.Name = ResourceStrings.Get(902663619);
		this.pnlHeader.Size = new Size(286, 21);
		this.pnlHeader.TabIndex = 41;
		this.lblHeader.AutoSize = true;
		this.lblHeader.Font = new Font(ResourceStrings.Get(902663260), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
		this.lblHeader.ForeColor = SystemColors.ButtonHighlight;
		this.lblHeader.Location = new Point(1, 2);
		this.lblHeader.Name = ResourceStrings.Get(902661739);
		this.lblHeader.Size = new Size(41, 16);
		this.lblHeader.TabIndex = 24;
		this.lblHeader.Text = ResourceStrings.Get(902666763);
		this.chkUnique.AutoSize = true;
		this.chkUnique.Location = new Point(99, 35);
		this.chkUnique.Name = ResourceStrings.Get(902667973);
		this.chkUnique.Size = new Size(60, 17);
		this.chkUnique.TabIndex = 42;
		this.chkUnique.Text = ResourceStrings.Get(902668021);
		this.chkUnique.UseVisualStyleBackColor = true;
		this.dtpFrom.Format = DateTimePickerFormat.Short;
		this.dtpFrom.Location = new Point(73, 93);
		this.dtpFrom.Name = ResourceStrings.Get(902666758);
		this.dtpFrom.Size = new Size(132, 20);
		this.dtpFrom.TabIndex = 51;
		this.dtpTo.Format = DateTimePickerFormat.Short;
		this.dtpTo.Location = new Point(73, 118);
		this.dtpTo.Name = ResourceStrings.Get(902666805);
		this.dtpTo.Size = new Size(132, 20);
		this.dtpTo.TabIndex = 52;
		this.btnSegmentHelp.SetToolTip(resources.GetString(ResourceStrings.Get(902667857)));
		this.btnSegmentHelp.Location = new Point(266, 168);
		this.btnSegmentHelp.Name = ResourceStrings.Get(902667900);
		this.btnSegmentHelp.Size = new Size(16, 16);
		this.btnSegmentHelp.TabIndex = 194;
		this.btnTableHelp.SetToolTip(resources.GetString(ResourceStrings.Get(902667778)));
		this.btnTableHelp.Location = new Point(266, 234);
		this.btnTableHelp.Name = ResourceStrings.Get(902667822);
		this.btnTableHelp.Size = new Size(16, 16);
		this.btnTableHelp.TabIndex = 195;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = Color.WhiteSmoke;
		this.Controls.Add((Control)this.btnTableHelp);
		this.Controls.Add((Control)this.btnSegmentHelp);
		this.Controls.Add((Control)this.dtpTo);
		this.Controls.Add((Control)this.dtpFrom);
		this.Controls.Add((Control)this.chkUnique);
		this.Controls.Add((Control)this.pnlHeader);
		this.Controls.Add((Control)this.lblTo);
		this.Controls.Add((Control)this.lblFrom);
		this.Controls.Add((Control)this.txtTable);
		this.Controls.Add((Control)this.txtSegment);
		this.Controls.Add((Control)this.rbTable);
		this.Controls.Add((Control)this.rbSegment);
		this.Controls.Add((Control)this.rbRange);
		this.Controls.Add((Control)this.chkAllowNull);
		this.Name = ResourceStrings.Get(902666788);
		this.Padding = new Padding(2);
		this.Size = new Size(290, 352);
		this.pnlHeader.ResumeLayout(false);
		this.pnlHeader.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
