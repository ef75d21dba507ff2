/*
 * Builds a small panel for one SMO column, where the user picks how random values for that column
 * are produced, and then produces those values on request. The constructor lays out the controls
 * and writes the column's name and SQL type into the header label. It also locks the Allow Null
 * box off for columns that are not nullable. It then runs rb_CheckChanged once so the text boxes
 * match the default SQL Variable choice. GetValue reads the radio buttons and passes the matching
 * text box and the Allow Null state to one of three RandomValueGenerator methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using System.Windows.Forms.VisualStyles;

public sealed class ColumnValueEditor3 : UserControl, IValueEditor
{
    #region Fiels
    /// <summary>
    /// IContainer对象限定对象容器的定义。可以使用Component类中的Site属性和Container属性显示组件及其容器的关系及属性。
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private TextBox txbRegex;
    private TextBox txbList;
    private RadioButton rbList;
    private RadioButton rbDefine;
    private RadioButton rbSQLVariable;
    private CheckBox ckbAllowNull;
    private Panel panel0;
    private Label lb1;
    /// <summary>
    /// The SMO column this editor was built for, exposed through CurColumn so callers can tell
    /// which column a generated value belongs to.
    /// </summary>
    private Microsoft.SqlServer.Management.Smo.Column currentColumn;
    #endregion

    #region 动态处理数据的控件;动态生成数据值
    public ColumnValueEditor3(Microsoft.SqlServer.Management.Smo.Column currentColumn)
    {
        InitializeComponent();
        this.currentColumn = currentColumn;

        lb1.Text = currentColumn.Name + Strings.Z_rs26 + currentColumn.DataType.SqlDataType.ToString();
        // A column that is not nullable has Allow Null cleared and disabled, so the user can't
        // turn it on. A nullable column starts with it checked but still editable.
        if (!currentColumn.Nullable)
        {
            ckbAllowNull.Checked = false;
            ckbAllowNull.Enabled = false;
        }
        else
        {
            ckbAllowNull.Checked = true;
        }
        // InitializeComponent sets rbSQLVariable.Checked before it attaches that button's handler,
        // so no event fires at that point. This explicit call disables both text boxes for the
        // starting mode. Passing nulls is fine because the handler reads only the radio buttons.
        rb_CheckChanged(null, null);

    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// 生成选中列的值
    /// </summary>
    /// <param name="md"></param>
    /// <param name="isNullableStated"></param>
    /// <returns></returns>
    public object GetValue(RandomValueGenerator md, string isNullableStated)
    {
        //generate Data,according to input value
        object generateValue;

        #region 根据数据规则生成数据 generateValue
        // All three radios share this control as parent, so only one can be checked at a time. SQL
        // Variable ignores both text boxes. Define passes txbList. The remaining Table List mode
        // passes txbRegex together with the caller's isNullableStated.
        if (rbSQLVariable.Checked == true)
        {
            generateValue = md.RandomGuid(ckbAllowNull.Checked);
        }
        else if (rbDefine.Checked)
        {
            generateValue = md.RandomSegment(txbList.Text, ckbAllowNull.Checked, false, null);
        }
        else
        {
            generateValue = md.RandomTableValue(txbRegex.Text, isNullableStated, ckbAllowNull.Checked, false, null);
        }
        #endregion

        if (generateValue != null)
        {
            return generateValue;
        }
        else
        {
            return null;
        }
    }

    public Microsoft.SqlServer.Management.Smo.Column CurColumn
    {
        get
        {
            return currentColumn;
        }
    }

    public void ClearControl()
    {
    }
    #endregion

    #region 界面组件相关方法集合
    private void InitializeComponent()
    {
        this.txbRegex = new System.Windows.Forms.TextBox();
        this.txbList = new System.Windows.Forms.TextBox();
        this.rbList = new System.Windows.Forms.RadioButton();
        this.rbDefine = new System.Windows.Forms.RadioButton();
        this.rbSQLVariable = new System.Windows.Forms.RadioButton();
        this.ckbAllowNull = new System.Windows.Forms.CheckBox();
        this.panel0 = new System.Windows.Forms.Panel();
        this.lb1 = new System.Windows.Forms.Label();
        this.panel0.SuspendLayout();
        this.SuspendLayout();
        // 
        // txbRegex
        // 
        this.txbRegex.Location = new System.Drawing.Point(27, 192);
        this.txbRegex.Multiline = true;
        this.txbRegex.Name = "txbRegex";
        this.txbRegex.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.txbRegex.Size = new System.Drawing.Size(246, 37);
        this.txbRegex.TabIndex = 36;
        // 
        // txbList
        // 
        this.txbList.Location = new System.Drawing.Point(27, 126);
        this.txbList.Multiline = true;
        this.txbList.Name = "txbList";
        this.txbList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.txbList.Size = new System.Drawing.Size(246, 37);
        this.txbList.TabIndex = 35;
        // 
        // rbList
        // 
        this.rbList.AutoSize = true;
        this.rbList.Location = new System.Drawing.Point(10, 169);
        this.rbList.Name = "rbList";
        this.rbList.Size = new System.Drawing.Size(79, 17);
        this.rbList.TabIndex = 33;
        this.rbList.Text = "Table List";
        this.rbList.UseVisualStyleBackColor = true;
        this.rbList.CheckedChanged += new System.EventHandler(this.rb_CheckChanged);
        // 
        // rbDefine
        // 
        this.rbDefine.AutoSize = true;
        this.rbDefine.Location = new System.Drawing.Point(10, 103);
        this.rbDefine.Name = "rbDefine";
        this.rbDefine.Size = new System.Drawing.Size(67, 17);
        this.rbDefine.TabIndex = 32;
        this.rbDefine.Text = "Define：";
        this.rbDefine.UseVisualStyleBackColor = true;
        this.rbDefine.CheckedChanged += new System.EventHandler(this.rb_CheckChanged);
        // 
        // rbSQLVariable
        // 
        this.rbSQLVariable.AutoSize = true;
        this.rbSQLVariable.Checked = true;
        this.rbSQLVariable.Location = new System.Drawing.Point(10, 77);
        this.rbSQLVariable.Name = "rbSQLVariable";
        this.rbSQLVariable.Size = new System.Drawing.Size(91, 17);
        this.rbSQLVariable.TabIndex = 31;
        this.rbSQLVariable.TabStop = true;
        this.rbSQLVariable.Text = "SQL Variable";
        this.rbSQLVariable.UseVisualStyleBackColor = true;
        this.rbSQLVariable.CheckedChanged += new System.EventHandler(this.rb_CheckChanged);
        // 
        // ckbAllowNull
        // 
        this.ckbAllowNull.AutoSize = true;
        this.ckbAllowNull.Location = new System.Drawing.Point(10, 39);
        this.ckbAllowNull.Name = "ckbAllowNull";
        this.ckbAllowNull.Size = new System.Drawing.Size(69, 17);
        this.ckbAllowNull.TabIndex = 28;
        this.ckbAllowNull.Text = "Allow Null";
        this.ckbAllowNull.UseVisualStyleBackColor = true;
        // 
        // panel0
        // 
        this.panel0.BackColor = System.Drawing.SystemColors.ControlDark;
        this.panel0.Controls.Add(this.lb1);
        this.panel0.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel0.Location = new System.Drawing.Point(0, 0);
        this.panel0.Name = "panel0";
        this.panel0.Size = new System.Drawing.Size(280, 21);
        this.panel0.TabIndex = 37;
        // 
        // lb1
        // 
        this.lb1.AutoSize = true;
        this.lb1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lb1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
        this.lb1.Location = new System.Drawing.Point(1, 2);
        this.lb1.Name = "lb1";
        this.lb1.Size = new System.Drawing.Size(40, 16);
        this.lb1.TabIndex = 24;
        this.lb1.Text = "label0";
        // 
        // ColumnValueEditor3
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panel0);
        this.Controls.Add(this.txbRegex);
        this.Controls.Add(this.txbList);
        this.Controls.Add(this.rbList);
        this.Controls.Add(this.rbDefine);
        this.Controls.Add(this.rbSQLVariable);
        this.Controls.Add(this.ckbAllowNull);
        this.Name = "DD";
        this.Size = new System.Drawing.Size(280, 275);
        this.panel0.ResumeLayout(false);
        this.panel0.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    /// <summary>
    /// Enables only the text box that feeds the chosen mode: none for SQL Variable, txbList for
    /// Define, txbRegex for Table List. All three radios raise this handler, both for the button
    /// being cleared and for the one being set, but the result depends only on the final checked
    /// state.
    /// </summary>
    private void rb_CheckChanged(object sender, EventArgs e)
    {

        if (rbSQLVariable.Checked)
        {
            txbList.Enabled = false;
            txbRegex.Enabled = false;
        }
        else
        {
            if (rbDefine.Checked)
            {
                txbList.Enabled = true;
                txbRegex.Enabled = false;
            }
            else
            {
                txbList.Enabled = false;
                txbRegex.Enabled = true;
            }
        }
    }
    #endregion
}
