/*
 * Builds a script from rows already in a SQL Server table and shows it in an embedded browser,
 * where a link can save it to a file. Picking a database fills the table combo, and picking a
 * table fills the checked field list together with fieldList and allFieldList; index i of all
 * three refers to the same column. The OK button checks the choices, selects the checked columns
 * with an optional condition, and writes one statement per row: a head built from resource text,
 * the table name and the column list, followed by the row's values in parentheses. Each value is
 * formatted through the editor that the column's name leads to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using SQLDog.DataGenerator.FieldTypes;

/// <summary>
/// Data generator display
/// </summary>
public sealed class DataGeneratorPanel : System.Windows.Forms.UserControl, IDataGeneratorView
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Splitter splitter1;
	private System.Windows.Forms.Panel panel3;
	private System.Windows.Forms.Panel panel7;
	private System.Windows.Forms.Label lblProg;
	private System.Windows.Forms.Panel panel11;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.TextBox tbPrefix;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.CheckBox chkDisableConstraints;
	private System.Windows.Forms.ComboBox cbxDatabaseList;
	private System.Windows.Forms.ComboBox cbxTableList;
	private System.Windows.Forms.Panel panel2;
	private System.Windows.Forms.Panel panel9;
	private System.Windows.Forms.Panel panel3a;
	private System.Windows.Forms.Button btnOk;
	private System.Windows.Forms.LinkLabel linkLabel1;
	private System.Windows.Forms.Label label3;
	private GrayedCheckedListBox chkListFields;
	private System.Windows.Forms.Panel pnlFieldsSelect;
	private System.Windows.Forms.CheckBox chkSelectAll;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.TextBox txtQueryCondition;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label lblDatabases;
	private System.Windows.Forms.WebBrowser webBrowser1;
	/// <summary>
	/// One editor per column of the selected table, in column order, so index i matches item i of
	/// chkListFields and of allFieldList; the ItemCheck handler reads it by item index.
	/// </summary>
	private System.Collections.Generic.List<IValueEditor> fieldList = new System.Collections.Generic.List<IValueEditor>();
	/// <summary>
	/// Column names in the same order as fieldList; btnOk_Click uses IndexOf on a checked name to
	/// find that column's editor.
	/// </summary>
	private System.Collections.Generic.List<string> allFieldList = new List<string>();

	/// <summary>
	/// Construction function
	/// </summary>
	public DataGeneratorPanel()
	{
		InitializeComponent();
		// Stays disabled until a real database (index above 0) is picked in cbxDatabaseList.
		cbxTableList.Enabled = false;
	}

	/// <summary>
	/// Public entry that refills the database list from the primary server.
	/// </summary>
	public void ReloadDatabases()
	{
		populateDBList();
	}

	/// <summary>
	/// Query database list
	/// </summary>
	private void populateDBList()
	{
		this.Cursor = Cursors.WaitCursor;
		cbxDatabaseList.Items.Clear();
		// Index 0 is a prompt entry, not a database, so every handler treats only indices above 0
		// as a real choice.
		cbxDatabaseList.Items.Add(Menees.Resources.GetString("Databases_DropDown_Text"));

		foreach (Database db in SqlHelpers.GetPrimaryServer().Databases)
		{
			// System databases are left out of the list.
			if (!db.IsSystemObject)
			{
				cbxDatabaseList.Items.Add(db.Name);
			}
		}

		// Items.Clear leaves the index at -1, so this assignment raises SelectedIndexChanged,
		// whose else branch empties and disables the table list.
		cbxDatabaseList.SelectedIndex = 0;

		this.Cursor = Cursors.Default;
	}

	/// <summary>
	/// Event to create execution scripts
	/// </summary>
	private void btnOk_Click(object sender, System.EventArgs e)
	{
		#region parameter validity check
		// Checks run in order and stop at the first failure; index 0 in either combo is the prompt
		// entry.
		if (this.cbxDatabaseList.SelectedIndex < 1)
		{
			SqlHelpers.ShowInfo(Menees.Resources.GetString("err_Select_DB"));
			return;
		}
		if (this.cbxTableList.SelectedIndex < 1)
		{
			SqlHelpers.ShowInfo(Menees.Resources.GetString("err_Select_Table"));
			return;
		}
		if (this.chkListFields.CheckedItems.Count == 0)
		{
			SqlHelpers.ShowInfo(Menees.Resources.GetString("err_Select_Fields"));
			return;
		}
		// The tbPrefix text must pass SqlHelpers.IsValidCultureName, and the same text is later
		// passed to FormatSqlValue for every non-null value.
		if (!SqlHelpers.IsValidCultureName(this.tbPrefix.Text))
		{
			SqlHelpers.ShowInfo(Menees.Resources.GetString("err_Int_RecordsToOutput"));
			return;
		}
		#endregion

		this.Cursor = Cursors.WaitCursor;

		Table table = SqlHelpers.GetPrimaryServer().Databases[cbxDatabaseList.Text].Tables[cbxTableList.Text];
		lblProg.Text = Menees.Resources.GetString("ShowGenerating");
		// Repaints the label before the query blocks the UI thread, as the per-row refresh below
		// does for progress. No input runs while the script is being built, so the lists it reads
		// stay as they are.
		lblProg.Refresh();
		StringBuilder strCols = new StringBuilder();
		foreach (Object col in this.chkListFields.CheckedItems)
		{
			// Closing brackets in a column name are doubled inside the brackets, so a column named
			// a]b becomes [a]]b].
			strCols.Append("[" + col.ToString().Replace("]", "]]") + "]");
			strCols.Append(",");
		}
		// Drops the trailing comma; at least one item is checked at this point, so the builder is
		// never empty. With a and b checked, [a],[b], becomes [a],[b].
		strCols.Remove(strCols.Length - 1, 1);
		string sqlWhere = string.Empty;

		if (this.txtQueryCondition.Text.Trim() != string.Empty)
		{
			sqlWhere = " WHERE " + this.txtQueryCondition.Text.Trim();
		}
		// The condition text goes after WHERE as typed; the table name gets the same bracket
		// doubling as the columns.
		string sql = string.Format("select {0} from [{1}] {2}", strCols.ToString(), cbxTableList.Text.Replace("]", "]]"), sqlWhere);
		DataTable col1 = DatabaseHelper.QueryTable(sql, cbxDatabaseList.Text, false, true);

		// A null result ends the click with only the cursor restored; no message is shown here.
		if (col1 == null)
		{
			this.Cursor = Cursors.Default;
			return;
		}

		// strCols is reused: the head, table name and column start go in front and a closing
		// parenthesis after, giving the prefix written before every row's values.
		strCols.Insert(0, ValueFormatter.FormatValueA(Menees.Resources.GetString("Gen_Script_InsertHead")) + ValueFormatter.FormatValueB(Menees.Resources.GetString("Gen_Script_NameStart") + cbxTableList.Text + Menees.Resources.GetString("Gen_Script_ColumnsStart")) + Environment.NewLine);
		strCols.Append(")");

		int rowCount = col1.Rows.Count;

		// With no rows, no script is built and the browser keeps its previous text.
		if (rowCount == 0)
		{
			this.Cursor = Cursors.Default;
			SqlHelpers.ShowInfo(Menees.Resources.GetString("err_No_DataToOutput"));
			return;
		}

		StringBuilder columnList = new StringBuilder();

		columnList.AppendLine();
		columnList.AppendLine(ValueFormatter.FormatValueA(Menees.Resources.GetString("Gen_Script_DatabaseHead")) + ValueFormatter.FormatValueB(Menees.Resources.GetString("Gen_Script_NameStart") + this.cbxDatabaseList.Text + Menees.Resources.GetString("Gen_Script_NameEnd")));
		columnList.AppendLine(ValueFormatter.FormatValueA(Menees.Resources.GetString("Gen_Script_ConvertExpression")));
		columnList.AppendLine();

		// The constraint block is written once, after the database block and before any row.
		if (chkDisableConstraints.Checked)
		{
			columnList.AppendLine(ValueFormatter.FormatValueA(Menees.Resources.GetString("Gen_Script_ConstraintHead")) + ValueFormatter.FormatValueB(Menees.Resources.GetString("Gen_Script_NameStart") + this.cbxTableList.Text + Menees.Resources.GetString("Gen_Script_NameEnd")));
			columnList.AppendLine(ValueFormatter.FormatValueA(Menees.Resources.GetString("Gen_Script_ConvertExpression")));
			columnList.AppendLine();
		}

		int count = 0;
		foreach (DataRow row in col1.Rows)
		{
			++count;
			columnList.Append(ValueFormatter.FormatValueB(strCols.ToString()));
			columnList.Append(ValueFormatter.FormatValueA(Menees.Resources.GetString("Gen_Format_ExecutionScript")));
			columnList.Append(Environment.NewLine);
			// Values are taken in checked-list order, the same order used for the column list, so
			// each value lines up with its column.
			for (int cpos = 0; cpos < this.chkListFields.CheckedItems.Count; ++cpos)
			{
				string strvalue = string.Empty;
				// Columns are read by name from the DataRow, which works because the query
				// selected exactly the checked names.
				if (row[this.chkListFields.CheckedItems[cpos].ToString()] == DBNull.Value)
				{
					strvalue = ValueFormatter.FormatValueC("NULL");
				}
				else
				{
					// The editor found through allFieldList.IndexOf supplies the column metadata
					// that FormatSqlValue uses to format the value.
					strvalue = ValueFormatter.FormatValueD(
						SqlHelpers.FormatSqlValue(fieldList[allFieldList.IndexOf(this.chkListFields.CheckedItems[cpos].ToString())].CurColumn, row[this.chkListFields.CheckedItems[cpos].ToString()], this.tbPrefix.Text).ToString());
				}
				columnList.Append(strvalue);
				columnList.Append(",");
			}

			// Removes the trailing comma before the row's closing parenthesis.
			columnList.Remove(columnList.Length - 1, 1);
			columnList.AppendLine(")");
			// Progress reads head, rows done, separator, total; the third of ten rows shows head +
			// 3 + separator + 10.
			lblProg.Text = Menees.Resources.GetString("Gen_Progress_Head") + count + Menees.Resources.GetString("Gen_Progress_Separator") + rowCount.ToString();
			lblProg.Refresh();
		}

		// Every "(," in the finished text becomes "(NULL," before the text is wrapped and shown.
		webBrowser1.DocumentText = ValueFormatter.FormatValueE(columnList.ToString().Replace("(,", "(NULL,"));
		this.Cursor = Cursors.Default;
	}

	private void cbxDatabaseList_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		this.Cursor = Cursors.WaitCursor;
		if (cbxDatabaseList.SelectedIndex > 0)
		{
			cbxTableList.Enabled = true;
			cbxTableList.Items.Clear();
			cbxTableList.Items.Add(Menees.Resources.GetString("Tables_DropDown_Text"));

			try
			{
				// Only non-system tables are listed; any failure while reading them shows an error
				// and returns, leaving just the prompt entry in the enabled list.
				TableCollection tables = SqlHelpers.GetPrimaryServer().Databases[cbxDatabaseList.Text].Tables;
				foreach (Table table in tables)
				{
					if (!table.IsSystemObject)
					{
						cbxTableList.Items.Add(table.Name);
					}
				}
			}
			catch (System.Exception)
			{
				this.Cursor = Cursors.Default;
				SqlHelpers.ShowError(Menees.Resources.GetString("Err_GetDbTable") + cbxDatabaseList.Text + Menees.Resources.GetString("Err_Getting_Failure"));
				return;
			}

			// Selecting the prompt raises cbxTableList's SelectedIndexChanged, which clears the
			// field list for the new database.
			cbxTableList.SelectedIndex = 0;
		}
		else
		{
			cbxTableList.Items.Clear();
			cbxTableList.Enabled = false;
		}
		this.Cursor = Cursors.Default;
	}

	private void cbxTableList_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		this.Cursor = Cursors.WaitCursor;
		// Clearing the select-all box first raises its CheckedChanged, which unchecks the current
		// non-grayed items before the list is rebuilt.
		chkSelectAll.Checked = false;
		bool haveKey = false;
		this.chkListFields.GrayedIndices.Clear();
		if (cbxTableList.SelectedIndex > 0)
		{
			// All three lists are cleared together so their indices stay aligned.
			fieldList.Clear();
			allFieldList.Clear();
			this.chkListFields.Items.Clear();

			ColumnCollection columns;
			try
			{
				columns = SqlHelpers.GetPrimaryServer().Databases[cbxDatabaseList.Text].Tables[cbxTableList.Text].Columns;
			}
			catch (System.Exception)
			{
				this.Cursor = Cursors.Default;
				SqlHelpers.ShowError(Menees.Resources.GetString("Err_GetTableColumns") + cbxTableList.Text + Menees.Resources.GetString("Err_GetTableColumns_Failure"));
				return;
			}

			foreach (Column column in columns)
			{
				allFieldList.Add(column.Name);
				// haveKey becomes true if any column belongs to the primary key; it drives the
				// notice at the end.
				if (column.InPrimaryKey)
				{
					haveKey = true;
				}

				IValueEditor field = null;
				// Picks an editor by SQL type; any type not listed falls to RangeNotSupported,
				// which cannot be checked.
				switch (column.DataType.SqlDataType)
				{
					case SqlDataType.Bit:
						field = new ColumnEditorControl(column);
						break;
					case SqlDataType.DateTime:
					case SqlDataType.SmallDateTime:
					case SqlDataType.Date:
					case SqlDataType.Time:
					case SqlDataType.DateTimeOffset:
					case SqlDataType.DateTime2:
						field = new ColumnDateEditor(column);
						break;
					case SqlDataType.BigInt:
					case SqlDataType.Int:
					case SqlDataType.SmallInt:
					case SqlDataType.TinyInt:
						field = new ColumnValueEditor(column);
						break;
					case SqlDataType.Char:
					case SqlDataType.NChar:
					case SqlDataType.NText:
					case SqlDataType.NVarChar:
					case SqlDataType.NVarCharMax:
					case SqlDataType.Text:
					case SqlDataType.VarChar:
					case SqlDataType.VarCharMax:
						field = new ColumnValueEditor2(column);
						break;
					case SqlDataType.UniqueIdentifier:
						field = new ColumnValueEditor3(column);
						break;
					case SqlDataType.Decimal:
					case SqlDataType.Float:
					case SqlDataType.Money:
					case SqlDataType.Real:
					case SqlDataType.SmallMoney:
					case SqlDataType.Numeric:
						field = new StringFieldControl(column);
						break;
					default:
						field = new RangeNotSupported(column);
						break;
				}
				fieldList.Add(field);
				// IsAccessible false makes chkListFields_ItemCheck skip its rules while the code
				// below sets check states; it is set back to true after each column.
				this.IsAccessible = false;
				((UserControl)field).Enabled = false;

				this.chkListFields.Items.Add(column.Name);
				// Identity columns are grayed and unchecked; non-nullable ones are checked, grayed
				// and get an enabled editor; nullable ones are unchecked and grayed only when
				// their type is unsupported.
				if (column.Identity)
				{
					this.chkListFields.GrayedIndices.Add(this.chkListFields.Items.Count - 1);
					this.chkListFields.SetItemChecked(this.chkListFields.Items.Count - 1, false);
				}
				else if (!column.Nullable)
				{
					this.chkListFields.SetItemChecked(this.chkListFields.Items.Count - 1, true);
					((UserControl)field).Enabled = true;
					this.chkListFields.GrayedIndices.Add(this.chkListFields.Items.Count - 1);
				}
				else
				{
					if (field.GetType() == typeof(RangeNotSupported))
					{
						this.chkListFields.GrayedIndices.Add(this.chkListFields.Items.Count - 1);
					}
					this.chkListFields.SetItemChecked(this.chkListFields.Items.Count - 1, false);
				}

				this.IsAccessible = true;
			}
		}
		else
		{
			this.chkListFields.Items.Clear();
		}
		// Selects the first field whenever the list has any.
		if (this.chkListFields.Items.Count > 0)
		{
			this.chkListFields.SelectedIndex = 0;
		}
		this.Cursor = Cursors.Default;
		// Shown after the cursor is reset, and only for a real table with no primary key column.
		if ((haveKey == false) && cbxTableList.SelectedIndex > 0)
		{
			SqlHelpers.ShowInfo(Menees.Resources.GetString("Info_NoPrimary"));
		}
	}

	/// <summary>
	/// ItemCheck fires before the state changes, so assigning e.NewValue overrides the user's
	/// click.
	/// </summary>
	private void chkListFields_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
	{
		if (IsAccessible)
		{
			IValueEditor field = fieldList[e.Index];
			// Identity columns are always forced back to unchecked.
			if (field.CurColumn.Identity)
			{
				e.NewValue = CheckState.Unchecked;
				SqlHelpers.ShowInfo(Menees.Resources.GetString("Info_Primary"));
				return;
			}

			Control ctrl = (Control)field;

			if (!field.CurColumn.Nullable)
			{
				// When it's not nullable then they must make sure it's checked.
				if ((e.NewValue != CheckState.Checked) && (SqlHelpers.AskYesNoCancel(Menees.Resources.GetString("Info_WhetherPrimary")) != DialogResult.Yes))
				{
					e.NewValue = CheckState.Checked; // YesNo dialog gave negative response
				}
			}
			else if (ctrl.GetType() == typeof(RangeNotSupported))
			{
				e.NewValue = CheckState.Unchecked;
				SqlHelpers.ShowInfo(Menees.Resources.GetString("err_not_Support"));
			}

			// The column's editor is enabled exactly when the item ends up checked.
			if (CheckState.Checked == e.NewValue)
			{
				ctrl.Enabled = true;
			}
			else
			{
				ctrl.Enabled = false;
			}
		}
	}

	private void linkLabel1_Click(object sender, System.EventArgs e)
	{
		// Nothing is saved while the browser holds no script.
		if (webBrowser1.DocumentText.Trim() == string.Empty)
		{
			return;
		}
		SaveFileDialog saveDialog = new SaveFileDialog();
		// For generator, customize the extension and file dialog filter
		saveDialog.DefaultExt = Menees.Resources.GetString("Gen_SaveFile_FileExtension");
		saveDialog.Filter = Menees.Resources.GetString("Gen_SaveFile_FilterFileDialog");
		saveDialog.AddExtension = true;
		saveDialog.RestoreDirectory = true;
		saveDialog.Title = Menees.Resources.GetString("Gen_SaveFile_Title");
		if (saveDialog.ShowDialog() == DialogResult.OK)
		{
			using (StreamWriter sw = new StreamWriter(saveDialog.FileName))
			{
				// Writes Body.InnerText, the shown text without its HTML markup, rather than
				// DocumentText.
				sw.Write(webBrowser1.Document.Body.InnerText);
				sw.Flush();
				sw.Close();
			}
		}

		saveDialog.Dispose();
		saveDialog = null;
	}

	#region IDataGeneratorView Members

	public string ViewName
	{
		get
		{
			return this.Name;
		}
		set
		{
			this.Name = value;
		}
	}

	public bool IsShown
	{
		get
		{
			return this.Visible;
		}
		set
		{
			// Docks to fill the parent before visibility changes.
			this.Dock = DockStyle.Fill;
			this.Visible = value;
		}
	}

	public void CloseContext()
	{
	}

	public string ToolStripBtnText() { return ViewName; }

	public void ToolStripBtnText(string tag) { ViewName = tag; }

	/// <summary>
	/// Selecting the view shows it and deselecting hides it.
	/// </summary>
	public void IsSelected(bool selected) { IsShown = selected; }
	#endregion

	private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
	{
		if (chkSelectAll.Checked)
		{
			// Grayed items keep their state; since identity, non-nullable and unsupported columns
			// are all grayed, only nullable columns of supported types are toggled.
			for (int i = 0; i < this.chkListFields.Items.Count; ++i)
			{
				if (!this.chkListFields.GrayedIndices.Contains(i))
				{
					this.chkListFields.SetItemChecked(i, true);
				}
			}
		}
		else
		{
			for (int i = 0; i < this.chkListFields.Items.Count; ++i)
			{
				if (!this.chkListFields.GrayedIndices.Contains(i))
				{
					this.chkListFields.SetItemChecked(i, false);
				}
			}
		}
	}

	/// <summary>
	/// Disposes the designer container, if any, then the base control.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Docking follows reverse add order: panel3a is docked to the top first, then panel2 on the
	/// left, the splitter beside it, and panel3 fills what remains; inside panel3 the progress
	/// strip takes the bottom and the browser fills the rest.
	/// </summary>
	private void InitializeComponent()
	{
		this.splitter1 = new System.Windows.Forms.Splitter();
		this.panel3 = new System.Windows.Forms.Panel();
		this.webBrowser1 = new System.Windows.Forms.WebBrowser();
		this.panel7 = new System.Windows.Forms.Panel();
		this.lblProg = new System.Windows.Forms.Label();
		this.panel11 = new System.Windows.Forms.Panel();
		this.linkLabel1 = new System.Windows.Forms.LinkLabel();
		this.label2 = new System.Windows.Forms.Label();
		this.tbPrefix = new System.Windows.Forms.TextBox();
		this.panel1 = new System.Windows.Forms.Panel();
		this.label1 = new System.Windows.Forms.Label();
		this.lblDatabases = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.txtQueryCondition = new System.Windows.Forms.TextBox();
		this.label3 = new System.Windows.Forms.Label();
		this.btnOk = new System.Windows.Forms.Button();
		this.chkDisableConstraints = new System.Windows.Forms.CheckBox();
		this.cbxDatabaseList = new System.Windows.Forms.ComboBox();
		this.cbxTableList = new System.Windows.Forms.ComboBox();
		this.panel2 = new System.Windows.Forms.Panel();
		this.panel9 = new System.Windows.Forms.Panel();
		this.chkListFields = new GrayedCheckedListBox();
		this.pnlFieldsSelect = new System.Windows.Forms.Panel();
		this.chkSelectAll = new System.Windows.Forms.CheckBox();
		this.panel3a = new System.Windows.Forms.Panel();
		this.panel3.SuspendLayout();
		this.panel7.SuspendLayout();
		this.panel1.SuspendLayout();
		this.panel2.SuspendLayout();
		this.panel9.SuspendLayout();
		this.pnlFieldsSelect.SuspendLayout();
		this.panel3a.SuspendLayout();
		this.SuspendLayout();
		// 
		// splitter1
		// 
		this.splitter1.Location = new System.Drawing.Point(169, 80);
		this.splitter1.Name = "splitter1";
		this.splitter1.Size = new System.Drawing.Size(3, 390);
		this.splitter1.TabIndex = 27;
		this.splitter1.TabStop = false;
		// 
		// panel3
		// 
		this.panel3.Controls.Add(this.webBrowser1);
		this.panel3.Controls.Add(this.panel7);
		this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel3.Location = new System.Drawing.Point(172, 80);
		this.panel3.Name = "panel3";
		this.panel3.Padding = new System.Windows.Forms.Padding(0, 0, 3, 3);
		this.panel3.Size = new System.Drawing.Size(727, 390);
		this.panel3.TabIndex = 28;
		// 
		// webBrowser1
		// 
		this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
		this.webBrowser1.Location = new System.Drawing.Point(0, 0);
		this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
		this.webBrowser1.Name = "webBrowser1";
		this.webBrowser1.Size = new System.Drawing.Size(724, 364);
		this.webBrowser1.TabIndex = 2;
		// 
		// panel7
		// 
		this.panel7.BackColor = System.Drawing.Color.WhiteSmoke;
		this.panel7.Controls.Add(this.lblProg);
		this.panel7.Controls.Add(this.panel11);
		this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel7.Location = new System.Drawing.Point(0, 364);
		this.panel7.Name = "panel7";
		this.panel7.Size = new System.Drawing.Size(724, 23);
		this.panel7.TabIndex = 1;
		// 
		// lblProg
		// 
		this.lblProg.AutoSize = true;
		this.lblProg.BackColor = System.Drawing.Color.White;
		this.lblProg.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblProg.ForeColor = System.Drawing.Color.DimGray;
		this.lblProg.Location = new System.Drawing.Point(2, 5);
		this.lblProg.Name = "lblProg";
		this.lblProg.Size = new System.Drawing.Size(0, 13);
		this.lblProg.TabIndex = 1;
		// 
		// panel11
		// 
		this.panel11.BackColor = System.Drawing.Color.Silver;
		this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
		this.panel11.Location = new System.Drawing.Point(0, 0);
		this.panel11.Name = "panel11";
		this.panel11.Size = new System.Drawing.Size(724, 1);
		this.panel11.TabIndex = 0;
		// 
		// linkLabel1
		// 
		this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.linkLabel1.AutoSize = true;
		this.linkLabel1.BackColor = System.Drawing.Color.White;
		this.linkLabel1.Location = new System.Drawing.Point(829, 58);
		this.linkLabel1.Name = "linkLabel1";
		this.linkLabel1.Size = new System.Drawing.Size(63, 13);
		this.linkLabel1.TabIndex = 47;
		this.linkLabel1.TabStop = true;
		this.linkLabel1.Text = Menees.Resources.GetString("Gen_linkLabel1_Text");
		this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
		// 
		// label2
		// 
		this.label2.AutoSize = true;
		this.label2.Location = new System.Drawing.Point(241, 18);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(63, 13);
		this.label2.TabIndex = 22;
		this.label2.Text = Menees.Resources.GetString("Gen_label2_Text");
		// 
		// tbPrefix
		// 
		this.tbPrefix.Location = new System.Drawing.Point(320, 16);
		this.tbPrefix.Name = "tbPrefix";
		this.tbPrefix.Size = new System.Drawing.Size(120, 20);
		this.tbPrefix.TabIndex = 19;
		this.tbPrefix.Text = Menees.Resources.GetString("Gen_tbPrefix_Text");
		// 
		// panel1
		// 
		this.panel1.BackColor = System.Drawing.Color.White;
		this.panel1.Controls.Add(this.label1);
		this.panel1.Controls.Add(this.lblDatabases);
		this.panel1.Controls.Add(this.label4);
		this.panel1.Controls.Add(this.txtQueryCondition);
		this.panel1.Controls.Add(this.linkLabel1);
		this.panel1.Controls.Add(this.label3);
		this.panel1.Controls.Add(this.btnOk);
		this.panel1.Controls.Add(this.tbPrefix);
		this.panel1.Controls.Add(this.label2);
		this.panel1.Controls.Add(this.chkDisableConstraints);
		this.panel1.Controls.Add(this.cbxDatabaseList);
		this.panel1.Controls.Add(this.cbxTableList);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel1.Location = new System.Drawing.Point(3, 3);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(893, 74);
		this.panel1.TabIndex = 0;
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(6, 42);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(34, 13);
		this.label1.TabIndex = 51;
		this.label1.Text = Menees.Resources.GetString("Gen_label1_Text");
		// 
		// lblDatabases
		// 
		this.lblDatabases.AutoSize = true;
		this.lblDatabases.Location = new System.Drawing.Point(6, 18);
		this.lblDatabases.Name = "lblDatabases";
		this.lblDatabases.Size = new System.Drawing.Size(53, 13);
		this.lblDatabases.TabIndex = 50;
		this.lblDatabases.Text = Menees.Resources.GetString("Gen_lblDatabases_Text");
		// 
		// label4
		// 
		this.label4.AutoSize = true;
		this.label4.Location = new System.Drawing.Point(446, 17);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(39, 13);
		this.label4.TabIndex = 49;
		this.label4.Text = Menees.Resources.GetString("Gen_label4_Text");
		// 
		// txtQueryCondition
		// 
		this.txtQueryCondition.Location = new System.Drawing.Point(487, 16);
		this.txtQueryCondition.Multiline = true;
		this.txtQueryCondition.Name = "txtQueryCondition";
		this.txtQueryCondition.Size = new System.Drawing.Size(160, 41);
		this.txtQueryCondition.TabIndex = 48;
		// 
		// label3
		// 
		this.label3.AutoSize = true;
		this.label3.Location = new System.Drawing.Point(241, 41);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(75, 13);
		this.label3.TabIndex = 46;
		this.label3.Text = Menees.Resources.GetString("Gen_label3_Text");
		// 
		// btnOk
		// 
		this.btnOk.BackColor = System.Drawing.Color.Lavender;
		this.btnOk.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.btnOk.ForeColor = System.Drawing.Color.Black;
		this.btnOk.Image = (System.Drawing.Image)ImageResources.GetBitmap13();
		this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.btnOk.Location = new System.Drawing.Point(654, 16);
		this.btnOk.Name = "btnOk";
		this.btnOk.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
		this.btnOk.Size = new System.Drawing.Size(212, 25);
		this.btnOk.TabIndex = 45;
		this.btnOk.Text = Menees.Resources.GetString("Gen_btnOk_Text");
		this.btnOk.UseVisualStyleBackColor = false;
		this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
		// 
		// chkDisableConstraints
		// 
		this.chkDisableConstraints.AutoSize = true;
		this.chkDisableConstraints.Location = new System.Drawing.Point(321, 42);
		this.chkDisableConstraints.Name = "chkDisableConstraints";
		this.chkDisableConstraints.Size = new System.Drawing.Size(15, 14);
		this.chkDisableConstraints.TabIndex = 21;
		this.chkDisableConstraints.UseVisualStyleBackColor = true;
		// 
		// cbxDatabaseList
		// 
		this.cbxDatabaseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbxDatabaseList.FormattingEnabled = true;
		this.cbxDatabaseList.Location = new System.Drawing.Point(67, 14);
		this.cbxDatabaseList.Name = "cbxDatabaseList";
		this.cbxDatabaseList.Size = new System.Drawing.Size(154, 21);
		this.cbxDatabaseList.TabIndex = 16;
		this.cbxDatabaseList.SelectedIndexChanged += new System.EventHandler(this.cbxDatabaseList_SelectedIndexChanged);
		// 
		// cbxTableList
		// 
		this.cbxTableList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbxTableList.FormattingEnabled = true;
		this.cbxTableList.Location = new System.Drawing.Point(67, 38);
		this.cbxTableList.Name = "cbxTableList";
		this.cbxTableList.Size = new System.Drawing.Size(154, 21);
		this.cbxTableList.TabIndex = 17;
		this.cbxTableList.SelectedIndexChanged += new System.EventHandler(this.cbxTableList_SelectedIndexChanged);
		// 
		// panel2
		// 
		this.panel2.Controls.Add(this.panel9);
		this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
		this.panel2.Location = new System.Drawing.Point(0, 80);
		this.panel2.Name = "panel2";
		this.panel2.Padding = new System.Windows.Forms.Padding(3, 0, 0, 3);
		this.panel2.Size = new System.Drawing.Size(169, 390);
		this.panel2.TabIndex = 25;
		// 
		// panel9
		// 
		this.panel9.BackColor = System.Drawing.Color.WhiteSmoke;
		this.panel9.Controls.Add(this.chkListFields);
		this.panel9.Controls.Add(this.pnlFieldsSelect);
		this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel9.Location = new System.Drawing.Point(3, 0);
		this.panel9.Name = "panel9";
		this.panel9.Padding = new System.Windows.Forms.Padding(2);
		this.panel9.Size = new System.Drawing.Size(166, 387);
		this.panel9.TabIndex = 23;
		// 
		// chkListFields
		// 
		this.chkListFields.BackColor = System.Drawing.Color.WhiteSmoke;
		this.chkListFields.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.chkListFields.Dock = System.Windows.Forms.DockStyle.Fill;
		this.chkListFields.FormattingEnabled = true;
		this.chkListFields.Location = new System.Drawing.Point(2, 27);
		this.chkListFields.Name = "chkListFields";
		this.chkListFields.Size = new System.Drawing.Size(162, 358);
		this.chkListFields.TabIndex = 42;
		this.chkListFields.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkListFields_ItemCheck);
		// 
		// pnlFieldsSelect
		// 
		this.pnlFieldsSelect.Controls.Add(this.chkSelectAll);
		this.pnlFieldsSelect.Dock = System.Windows.Forms.DockStyle.Top;
		this.pnlFieldsSelect.Location = new System.Drawing.Point(2, 2);
		this.pnlFieldsSelect.Name = "pnlFieldsSelect";
		this.pnlFieldsSelect.Size = new System.Drawing.Size(162, 25);
		this.pnlFieldsSelect.TabIndex = 43;
		// 
		// chkSelectAll
		// 
		this.chkSelectAll.AutoSize = true;
		this.chkSelectAll.Location = new System.Drawing.Point(1, 3);
		this.chkSelectAll.Name = "chkSelectAll";
		this.chkSelectAll.Size = new System.Drawing.Size(73, 17);
		this.chkSelectAll.TabIndex = 37;
		this.chkSelectAll.Text = Menees.Resources.GetString("Gen_chkSelectAll_Text");
		this.chkSelectAll.UseVisualStyleBackColor = true;
		this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
		// 
		// panel3a
		// 
		this.panel3a.Controls.Add(this.panel1);
		this.panel3a.Dock = System.Windows.Forms.DockStyle.Top;
		this.panel3a.Location = new System.Drawing.Point(0, 0);
		this.panel3a.Name = "panel3a";
		this.panel3a.Padding = new System.Windows.Forms.Padding(3);
		this.panel3a.Size = new System.Drawing.Size(899, 80);
		this.panel3a.TabIndex = 26;
		// 
		// DataGeneratorPanel
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.Silver;
		this.Controls.Add(this.panel3);
		this.Controls.Add(this.splitter1);
		this.Controls.Add(this.panel2);
		this.Controls.Add(this.panel3a);
		this.Name = "DataGeneratorPanel";
		this.Size = new System.Drawing.Size(899, 470);
		this.panel3.ResumeLayout(false);
		this.panel7.ResumeLayout(false);
		this.panel7.PerformLayout();
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		this.panel2.ResumeLayout(false);
		this.panel9.ResumeLayout(false);
		this.pnlFieldsSelect.ResumeLayout(false);
		this.pnlFieldsSelect.PerformLayout();
		this.panel3a.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
