/*
 * Compares two SQL Server databases, or one pair of tables, using SMO objects from the primary and
 * secondary connections that SqlHelpers holds, and shows what differs. ComparerServer checks the
 * user's selections and then takes one of two paths. In database mode it walks every checked
 * object type through ComparedBaseData and ComparerTables. In table mode it checks the two tables'
 * structure first and compares row data through ShowDifferences only when no structural finding
 * was listed. Each finding becomes a results-list row whose tag holds a new Guid, and the same
 * Guid keys a ServerRegistration in compareResults, so SelectListItem can later fetch the stored
 * texts for the diff view and the HTML report. Option checkbox states and the browser height are
 * loaded from MySettings in the constructor and saved by CloseContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SQLDog.Global;
using Microsoft.SqlServer.Management.Smo;

/// <summary>
/// A user control that hosts the comparison UI. DisplayName, PanelVisible, ToolStripBtnText and
/// IsSelected map the host's text and visibility requests onto the control's own Name, Dock and
/// Visible.
/// </summary>
public sealed class SchemaComparer : System.Windows.Forms.UserControl, IDataGeneratorView
{
    /// <summary>
    /// Source-side rows of each row pair whose values differ, filled by CompareRowValues and bound
    /// to the left grid on the Changes tab. Row i here pairs with row i of DataTableResultadoB, and
    /// the cell formatting handler depends on that.
    /// </summary>
    private DataTable DataTableResultadoA;
    /// <summary>
    /// Target-side rows of the differing pairs, bound to the right Changes grid. They are imported
    /// in the same call as their partners in DataTableResultadoA, so the two tables stay
    /// row-aligned.
    /// </summary>
    private DataTable DataTableResultadoB;
    /// <summary>
    /// Rows whose values matched on every column. ComparerServer compares its count with the source
    /// row count to decide whether the data is equal.
    /// </summary>
    private DataTable DataTableResultadoC;
    private IContainer components;
    private ComboBox cboSourceDatabase;
    private ComboBox cboTargetDatabase;
    private ComboBox cboDirection;
    private Panel pnlMain;
    private WebBrowser webBrowserResult;
    private Label lblDirection;
    private Label lblTargetDatabase;
    private Label lblSourceDatabase;
    private Panel pnlTop;
    private Button btnCompare;
    private Panel pnlSpacer;
    private Panel pnlStatus;
    private Button btnConnectTarget;
    private Panel pnlStatusLine;
    private Button btnConnectSource;
    private Label lblTargetServer;
    private Label lblSourceServer;
    private TextBox txtSourceServer;
    private TextBox txtTargetServer;
    private Splitter splitterResults;
    private ListView lvResults;
    private ColumnHeader colTitle;
    private ColumnHeader colDescription;
    private Splitter splitterOptions;
    private Panel pnlOptions;
    private Panel pnlMode;
    private CheckBox chkAll;
    private Panel pnlOptionsHeader;
    private Label lblOptionsHeader;
    private Panel pnlObjects;
    private CheckBox chkRoles;
    private CheckBox chkUsers;
    private CheckBox chkTableTriggers;
    private CheckBox chkDatabaseTriggers;
    private CheckBox chkProcedures;
    private CheckBox chkFunctions;
    private CheckBox chkViews;
    private CheckBox chkColumns;
    private CheckBox chkTables;
    private PictureBox picRightArrow;
    private PictureBox picLeftArrow;
    private Label lblTargetTable;
    private ComboBox cboTargetTable;
    private Label lblSourceTable;
    private ComboBox cboSourceTable;
    private RadioButton rbDatabase;
    private RadioButton rbTable;
    private TabControl tabData;
    private TabPage tabNewRows;
    private DataGridView gridNewRows;
    private TabPage tabDeletedRows;
    private DataGridView gridDeletedRows;
    private TabPage tabChanges;
    private DataGridView gridChanged;
    private DataGridView gridOriginal;
    private TabPage tabIdentical;
    private DataGridView gridIdentical;
    private Splitter splitterChanges;
    private TabControl tabScript;
    private TabPage tabReport;
    private TabPage tabDiff;
    private Menees.DiffUtils.Controls.DiffControl diffControl;
    private Label lblStatus;
    /// <summary>
    /// One entry per finding, looked up by the Guid stored in the matching list item's Tag.
    /// ComparerServer replaces the list at the start of every run, so only findings from the latest
    /// run can be selected.
    /// </summary>
    private List<ServerRegistration> compareResults = new List<ServerRegistration>();

    public SchemaComparer()
    {
        // This must run first, because every control field is null until InitializeComponent
        // creates it.
        InitializeComponent();
        // Each checkbox reads the same settings key that CloseContext writes for it. Keep the two
        // lists in step, or a preference will load into a different box.
        chkTables.Checked = Convert.ToBoolean(MySettings.GetValue("Tablas", "Controls", typeof(bool)));
        chkColumns.Checked = Convert.ToBoolean(MySettings.GetValue("Vistas", "Controls", typeof(bool)));
        chkViews.Checked = Convert.ToBoolean(MySettings.GetValue("Procedimientos", "Controls", typeof(bool)));
        chkProcedures.Checked = Convert.ToBoolean(MySettings.GetValue("Funciones", "Controls", typeof(bool)));
        chkFunctions.Checked = Convert.ToBoolean(MySettings.GetValue("Changes", "Controls", typeof(bool)));
        chkDatabaseTriggers.Checked = Convert.ToBoolean(MySettings.GetValue("Roles", "Controls", typeof(bool)));
        chkTableTriggers.Checked = Convert.ToBoolean(MySettings.GetValue("Triggers", "Controls", typeof(bool)));
        chkUsers.Checked = Convert.ToBoolean(MySettings.GetValue("Users", "Controls", typeof(bool)));
        chkRoles.Checked = Convert.ToBoolean(MySettings.GetValue("Perfiles", "Controls", typeof(bool)));

        // Reads the stored browser height, the last value written by CloseContext.
        webBrowserResult.Height = Convert.ToInt32(MySettings.GetValue("Webrowser1", "Controls", typeof(int)));

        // Sizes the left Changes grid once at startup. Otherwise the handler only runs when the
        // Changes tab page resizes.
        paginaComparacionTabla_Resize(null, null);
    }

    /// <summary>
    /// Save user preferences
    /// </summary>
    public void CloseContext()
    {
        //  Save the user preferences (settings)
        MySettings.SetValue("Tablas", chkTables.Checked.ToString());
        // Each checkbox state is saved as the text of bool.ToString, "True" or "False", which
        // Convert.ToBoolean in the constructor reads back.
        MySettings.SetValue("Vistas", chkColumns.Checked.ToString());
        MySettings.SetValue("Procedimientos", chkViews.Checked.ToString());
        MySettings.SetValue("Funciones", chkProcedures.Checked.ToString());
        MySettings.SetValue("Changes", chkFunctions.Checked.ToString());
        MySettings.SetValue("Roles", chkDatabaseTriggers.Checked.ToString());
        MySettings.SetValue("Triggers", chkTableTriggers.Checked.ToString());
        MySettings.SetValue("Users", chkUsers.Checked.ToString());
        MySettings.SetValue("Perfiles", chkRoles.Checked.ToString());
        MySettings.SetValue("Webrowser1", webBrowserResult.Height.ToString());
    }

    /// <summary>
    /// Load the databases of both servers
    /// </summary>
    public void ReloadDatabases()
    {
        // Findings from an earlier run are cleared so they don't stay on screen against newly
        // chosen servers.
        lvResults.Items.Clear();
        cboSourceDatabase.Items.Clear();
        cboTargetDatabase.Items.Clear();
        // Resets the direction to its first entry, source to target. If the index changes, this
        // raises EnableObjectRbo, which shows only the right arrow.
        cboDirection.SelectedIndex = 0;

        // Index 0 of each database list is this placeholder. ComparerServer, DataBaseLock and
        // SelectDataBaseLock all treat index 0 as no database chosen.
        cboSourceDatabase.Items.Add("Seleccionar...");
        cboTargetDatabase.Items.Add("Seleccionar...");

        // A side with no connection keeps only the placeholder, and its server box is left
        // unchanged.
        if (SqlHelpers.GetPrimaryServer() != null)
        {
            foreach (Database db in SqlHelpers.GetPrimaryServer().Databases)
                cboSourceDatabase.Items.Add(db.Name);

            // Selecting the placeholder raises DataBaseLock. With index 0, that handler empties
            // and disables the source table list, so a reload never leaves a stale table choice.
            cboSourceDatabase.SelectedIndex = 0;
        }
        if (SqlHelpers.GetSecondaryServer() != null)
        {
            foreach (Database db in SqlHelpers.GetSecondaryServer().Databases)
                cboTargetDatabase.Items.Add(db.Name);

            // The same reset for the target side, through SelectDataBaseLock.
            cboTargetDatabase.SelectedIndex = 0;
        }

        // The read-only server box shows the connection's ServerInstance name.
        if (SqlHelpers.GetPrimaryServer() != null)
            txtSourceServer.Text = string.Format("{0}", SqlHelpers.GetPrimaryServer().ConnectionContext.ServerInstance);

        if (SqlHelpers.GetSecondaryServer() != null)
            txtTargetServer.Text = string.Format("{0}", SqlHelpers.GetSecondaryServer().ConnectionContext.ServerInstance);
    }

    /// <summary>
    /// Click handler of the Compare button. It validates the selections, runs either the table path
    /// or the database path, shows a summary message, and finally selects the first finding so its
    /// details appear.
    /// </summary>
    private void ComparerServer(object sender, EventArgs e)
    {
        // Clearing the report and starting a new compareResults list means Guids from an earlier
        // run no longer resolve in SelectListItem.
        webBrowserResult.DocumentText = string.Empty;
        compareResults = new List<ServerRegistration>();

        // Index 0 is the placeholder, so a database must be chosen on both sides before anything
        // else is checked.
        if (cboSourceDatabase.SelectedIndex == 0)
        {
            SqlHelpers.ShowInfo("Please select a database.");
            return;
        }
        if (cboTargetDatabase.SelectedIndex == 0)
        {
            SqlHelpers.ShowInfo("Please select a database.");
            return;
        }
        if (rbTable.Checked)
        {
            // Testing for less than 1 rejects both the placeholder at index 0 and -1, which the
            // list has when it is empty or nothing is selected.
            if (cboSourceTable.SelectedIndex < 1)
            {
                SqlHelpers.ShowInfo("Please select a table first.");
                return;
            }

            if (cboTargetTable.SelectedIndex < 1)
            {
                SqlHelpers.ShowInfo("Please select a table second.");
                return;
            }
        }
        else
        {
            // Database mode needs at least one object type. When none is ticked, the object panel
            // turns red as a hint and the compare stops; when one is ticked, the panel colour is
            // reset.
            if (!chkColumns.Checked && !chkTables.Checked && !chkDatabaseTriggers.Checked && !chkFunctions.Checked && !chkRoles.Checked && !chkProcedures.Checked && !chkTableTriggers.Checked && !chkUsers.Checked && !chkViews.Checked)
            {
                pnlObjects.BackColor = Color.Red;
                SqlHelpers.ShowInfo("Please select an object to compare.");
                return;
            }
            else
                pnlObjects.BackColor = Color.Transparent;


            // When the license check fails, views, functions, procedures, users, roles and
            // database triggers are unticked with a message. The compare still goes on with
            // whichever of tables, columns and table triggers remain ticked.
            if (!LicenseValidator.VerifyLicense())
            {
                if (chkViews.Checked || chkFunctions.Checked || chkProcedures.Checked || chkUsers.Checked || chkRoles.Checked || chkDatabaseTriggers.Checked)
                {
                    SqlHelpers.ShowInfo("This object is not available in this version of SQL.");
                    chkViews.Checked = false;
                    chkFunctions.Checked = false;
                    chkProcedures.Checked = false;
                    chkUsers.Checked = false;
                    chkRoles.Checked = false;
                    chkDatabaseTriggers.Checked = false;
                }
            }
        }

        // If SqlHelpers.RefreshServer returns false, the compare ends before the cursor or the
        // visible tabs change.
        if (!SqlHelpers.RefreshServer())
            return;

        // The wait cursor, the tab switch and DoEvents let the screen repaint before the long,
        // blocking work runs on the UI thread.
        SqlHelpers.ParentForm.Cursor = Cursors.WaitCursor;
        tabScript.Visible = true;
        tabData.Visible = false;
        Application.DoEvents();
        lvResults.Items.Clear();
        if (rbTable.Checked)
        {
            // The tables are looked up by the names shown in the combos. A null result is treated
            // as not found: the cursor and status are reset, an error is shown, and the compare
            // ends.
            Table source = SqlHelpers.GetPrimaryServer().Databases[cboSourceDatabase.Text].Tables[cboSourceTable.Text];
            if (source == null)
            {
                SqlHelpers.ParentForm.Cursor = Cursors.Default;
                lblStatus.Text = string.Empty;
                SqlHelpers.ShowError("table not found. " + cboSourceTable.Text + ".");
                return;
            }

            Table target = SqlHelpers.GetSecondaryServer().Databases[cboTargetDatabase.Text].Tables[cboTargetTable.Text];
            if (target == null)
            {
                SqlHelpers.ParentForm.Cursor = Cursors.Default;
                lblStatus.Text = string.Empty;
                SqlHelpers.ShowError("table not found. " + cboTargetTable.Text + ".");
                return;
            }

            // The structure pass runs first. In table mode, ComparerTables skips the table-level
            // flags and the triggers and compares a reduced set of column properties, so only
            // those differences block the data compare.
            ComparerTables(source, target);

            // Rows are compared only when the structure pass listed nothing. The data tabs then
            // replace the script tabs and fill the results area.
            if (lvResults.Items.Count == 0)
            {
                tabData.Dock = DockStyle.Fill;
                tabScript.Visible = false;
                tabData.Visible = true;
                Application.DoEvents();

                // This first query is used only through Clone, which copies the columns without
                // any rows, so the primary key can be set on an empty table before rows go in.
                // Doubling closing brackets keeps a name inside its brackets: a]b becomes [a]]b].
                DataTable sourceData = DatabaseHelper.QueryTable(string.Format("SELECT   * FROM   [{0}]", cboSourceTable.Text.Replace("]", "]]")), cboSourceDatabase.Text, false, true).Clone();
                sourceData.TableName = cboSourceTable.Text;
                List<DataColumn> list = new List<DataColumn>();
                // The key columns come from SMO's InPrimaryKey flag and are matched by name to the
                // DataTable's columns.
                foreach (Column table in source.Columns)
                {
                    if (table.InPrimaryKey)
                        list.Add(sourceData.Columns[table.Name]);
                }

                // Without a key, ShowDifferences has nothing to pair the two tables' rows by, so
                // the compare ends here with a message.
                if (list.Count == 0)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    lblStatus.Text = string.Empty;
                    SqlHelpers.ShowInfo("The table to compare does not have a primary key and could not be compared.");
                    return;
                }

                sourceData.PrimaryKey = list.ToArray();
                // The rows come from a second query and are copied in by ItemArray, so each row is
                // checked against the key as it is added.
                foreach (DataRow row in DatabaseHelper.QueryTable(string.Format("SELECT    * FROM   [{0}]", cboSourceTable.Text.Replace("]", "]]")), cboSourceDatabase.Text, false, true).Rows)
                    sourceData.Rows.Add(row.ItemArray);

                // The same steps run for the target table with its own key columns. The relation
                // built in ShowDifferences pairs the two keys column by column.
                DataTable targetData = DatabaseHelper.QueryTable(string.Format("SELECT   * FROM   [{0}]", cboTargetTable.Text.Replace("]", "]]")), cboTargetDatabase.Text, false, false).Clone();
                targetData.TableName = cboTargetTable.Text;
                List<DataColumn> list1 = new List<DataColumn>();
                foreach (Column column in target.Columns)
                {
                    if (column.InPrimaryKey)
                        list1.Add(targetData.Columns[column.Name]);
                }

                if (list1.Count == 0)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    lblStatus.Text = string.Empty;
                    SqlHelpers.ShowInfo("The table to compare does not have a primary key and could not be compared.");
                    return;
                }

                targetData.PrimaryKey = list1.ToArray();
                foreach (DataRow dataRow in DatabaseHelper.QueryTable(string.Format("SELECT    * FROM   [{0}]", cboTargetTable.Text.Replace("]", "]]")), cboTargetDatabase.Text, false, false).Rows)
                    targetData.Rows.Add(dataRow.ItemArray);

                // ShowDifferences binds the grids and fills the three shared result tables that
                // the equality test below reads.
                ShowDifferences(sourceData, targetData);

                SqlHelpers.ParentForm.Cursor = Cursors.Default;
                lblStatus.Text = string.Empty;
                // The data counts as equal only when both sides have the same row count and every
                // source row landed in the identical rows, whether or not their grid is shown.
                if (sourceData.Rows.Count != targetData.Rows.Count || DataTableResultadoC.Rows.Count != sourceData.Rows.Count)
                    SqlHelpers.ShowInfo("Data is different between tables .");
                else
                    SqlHelpers.ShowInfo("Data on the tables is equal.");
            }
            else
                SqlHelpers.ShowInfo("Tables are not equal.");

        }
        else
        {
            // Index 0 compares the source database against the target. Index 1 swaps the databases
            // and the servers. Any other index runs both directions one after the other into one
            // list, and because ComparedBaseData only walks objects in its first database, the
            // second pass also lists objects found only on the target.
            if (cboDirection.SelectedIndex == 0)
                ComparedBaseData(cboSourceDatabase.SelectedItem.ToString(), cboTargetDatabase.SelectedItem.ToString(), SqlHelpers.GetPrimaryServer(), SqlHelpers.GetSecondaryServer());
            else if (cboDirection.SelectedIndex == 1)
                ComparedBaseData(cboTargetDatabase.SelectedItem.ToString(), cboSourceDatabase.SelectedItem.ToString(), SqlHelpers.GetSecondaryServer(), SqlHelpers.GetPrimaryServer());
            else
            {
                ComparedBaseData(cboSourceDatabase.SelectedItem.ToString(), cboTargetDatabase.SelectedItem.ToString(), SqlHelpers.GetPrimaryServer(), SqlHelpers.GetSecondaryServer());
                ComparedBaseData(cboTargetDatabase.SelectedItem.ToString(), cboSourceDatabase.SelectedItem.ToString(), SqlHelpers.GetSecondaryServer(), SqlHelpers.GetPrimaryServer());
            }

            // The summary depends only on whether any row reached the list, and error rows count
            // too.
            if (lvResults.Items.Count > 0)
                SqlHelpers.ShowInfo("Databases are not equal.");
            else
                SqlHelpers.ShowInfo("Databases are equal.");
        }

        // Every path that gets here resets the cursor and clears the status label, including the
        // table path after its own messages.
        SqlHelpers.ParentForm.Cursor = Cursors.Default;
        lblStatus.Text = string.Empty;

        if (lvResults.Items.Count > 0)
        {
            // Selecting the first item raises SelectListItem, which fills the diff and report for
            // it. The list sorts by title, so this is the first row in title order, not the first
            // finding.
            lvResults.Items[0].Selected = true;
            lvResults.Focus();
        }
    }

    /// <summary>
    /// Compares the checked object types of database sBase on sourceServer against sBase1 on
    /// targetServer. Only objects present in sBase are walked, so objects that exist only
    /// in sBase1 are not reported in this direction. Any refresh failure stops the method.
    /// </summary>
    private void ComparedBaseData(string sBase, string sBase1, Server sourceServer, Server targetServer)
    {
        // Any exception not handled by the per-collection blocks below ends up as one error row
        // and message, and the categories after the failing one are not processed.
        try
        {
            // Every category follows the same steps: refresh the source collection and then the
            // target's, leave the whole method if either refresh throws, and then walk only the
            // source objects.
            if (chkTables.Checked)
            {
                try
                {
                    // Refresh reloads the SMO collection from the server, so objects created or
                    // changed since the last load are seen.
                    sourceServer.Databases[sBase].Tables.Refresh();
                }
                catch (Exception)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    // Error rows carry an empty tag. SelectListItem can't parse it as a Guid, so
                    // selecting such a row shows nothing.
                    checkResults1("Se producido un error", "Hubo un error al buscar las tablas de la base " + sBase + ".", string.Empty);
                    SqlHelpers.ShowError("Hubo un error al buscar las tablas de la base " + sBase + ".");
                    return;
                }
                try
                {
                    targetServer.Databases[sBase1].Tables.Refresh();
                }
                catch (Exception)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    checkResults1("Se producido un error", "Hubo un error al buscar las tablas de la base " + sBase1 + ".", string.Empty);
                    SqlHelpers.ShowError("Hubo un error al buscar las tablas de la base " + sBase1 + ".");
                    return;
                }
                // A table present on both sides goes to ComparerTables, which adds its own
                // findings. A table missing from the target is listed with the source table's
                // script as its stored text.
                foreach (Table sourceprobj in sourceServer.Databases[sBase].Tables)
                {
                    // DoEvents after each status update lets the label repaint and keeps the
                    // window responding during the walk.
                    lblStatus.Text = "Comparando tabla:" + sourceprobj.Name + "...";
                    Application.DoEvents();
                    if (!sourceprobj.IsSystemObject)
                    {
                        if (targetServer.Databases[sBase1].Tables.Contains(sourceprobj.Name))
                        {
                            Table targetobj = targetServer.Databases[sBase1].Tables[sourceprobj.Name];
                            ComparerTables(sourceprobj, targetobj);
                        }
                        else
                        {
                            // One Guid links the list row, through its tag, to the result stored
                            // just below.
                            Guid guid2 = Guid.NewGuid();
                            checkResults1("Se excluye Tabla", string.Format("La tabla [{0}] existe en la base de origen [{1}], pero no así en la base de destino [{2}]", sourceprobj.Name, sBase, sBase1), guid2.ToString());
                            compareResults.Add(new ServerRegistration(guid2, string.Empty, ScriptTable(sourceprobj.Script()), string.Empty, string.Empty));
                        }
                    }
                }
            }
            if (chkProcedures.Checked)
            {
                try
                {
                    sourceServer.Databases[sBase].StoredProcedures.Refresh();
                }
                catch (Exception)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    checkResults1("Se producido un error", "Hubo un error al buscar definciones en la base " + sBase + ".", string.Empty);
                    SqlHelpers.ShowError("Hubo un error al buscar definciones en la base " + sBase + ".");
                    return;
                }
                try
                {
                    targetServer.Databases[sBase1].StoredProcedures.Refresh();
                }
                catch (Exception)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    checkResults1("Se producido un error", "Hubo un error al buscar definciones en la base " + sBase1 + ".", string.Empty);
                    SqlHelpers.ShowError("Hubo un error al buscar definciones en la base " + sBase1 + ".");
                    return;
                }
                // A procedure present on both sides is compared by its TextHeader and TextBody
                // joined and trimmed. A differing one stores both texts for the diff view, and a
                // missing one stores the source script with an empty second text.
                foreach (StoredProcedure sp in sourceServer.Databases[sBase].StoredProcedures)
                {
                    lblStatus.Text = "Comparando Stored Procedure:" + sp.Name + "...";
                    Application.DoEvents();
                    if (!sp.IsSystemObject)
                    {
                        if (targetServer.Databases[sBase1].StoredProcedures.Contains(sp.Name))
                        {
                            StoredProcedure targetobj = targetServer.Databases[sBase1].StoredProcedures[sp.Name];
                            // Trim drops only leading and trailing whitespace. Two procedures that
                            // differ by a trailing newline compare equal, while a change in the
                            // spacing inside the body still counts as a difference.
                            string textorigen = string.Format("{0}{1}", sp.TextHeader, sp.TextBody).Trim();
                            string texttarget = string.Format("{0}{1}", targetobj.TextHeader, targetobj.TextBody).Trim();

                            if (textorigen != texttarget)
                            {
                                Guid guid = Guid.NewGuid();
                                checkResults1("Se excluye Store Procedure", string.Format("El store procedure [{0}] difiere de [{1}]", sp.Name, targetobj.Name), guid.ToString());
                                compareResults.Add(new ServerRegistration(guid, string.Empty, textorigen, texttarget, string.Empty));
                            }
                        }
                        else
                        {
                            Guid guid4 = Guid.NewGuid();
                            checkResults1("Se excluye Store Procedure", string.Format("El store procedure [{0}] existe en la base de origen [{1}], pero no así en la base de destino [{2}]", sp.Name, sBase, sBase1), guid4.ToString());
                            compareResults.Add(new ServerRegistration(guid4, string.Empty, ScriptTable(sp.Script()), string.Empty, string.Empty));
                        }
                    }
                }
            }
            if (chkViews.Checked)
            {
                try
                {
                    sourceServer.Databases[sBase].Views.Refresh();
                }
                catch (Exception)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    checkResults1("Se producido un error", "Hubo un error al buscar definciones en la base " + sBase + ".", string.Empty);
                    SqlHelpers.ShowError("Hubo un error al buscar definciones en la base " + sBase + ".");
                    return;
                }
                try
                {
                    targetServer.Databases[sBase1].Views.Refresh();
                }
                catch (Exception)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    checkResults1("Se producido un error", "Hubo un error al buscar definciones en la base " + sBase1 + ".", string.Empty);
                    SqlHelpers.ShowError("Hubo un error al buscar definciones en la base " + sBase1 + ".");
                    return;
                }
                // Views go through the same steps: text comparison when both sides have the view,
                // and the source script when the target lacks it.
                foreach (Microsoft.SqlServer.Management.Smo.View view in sourceServer.Databases[sBase].Views)
                {
                    lblStatus.Text = "Comparando View:" + view.Name + "...";
                    Application.DoEvents();
                    if (!view.IsSystemObject)
                    {
                        if (targetServer.Databases[sBase1].Views.Contains(view.Name))
                        {
                            Microsoft.SqlServer.Management.Smo.View targetobj = targetServer.Databases[sBase1].Views[view.Name];
                            string textorigen = string.Format("{0}{1}", view.TextHeader, view.TextBody).Trim();
                            string texttarget = string.Format("{0}{1}", targetobj.TextHeader, targetobj.TextBody).Trim();

                            if (textorigen != texttarget)
                            {
                                Guid guid = Guid.NewGuid();
                                checkResults1("Se excluye Vista", string.Format("La vista [{0}] difiere de [{1}]", view.Name, view.Name), guid.ToString());
                                compareResults.Add(new ServerRegistration(guid, string.Empty, textorigen, texttarget, string.Empty));
                            }
                        }
                        else
                        {
                            Guid guid4 = Guid.NewGuid();
                            checkResults1("Se excluye Vista", string.Format("La vista [{0}] existe en la base de origen [{1}], pero no así en la base de destino [{2}]", view.Name, sBase, sBase1), guid4.ToString());
                            compareResults.Add(new ServerRegistration(guid4, string.Empty, ScriptTable(view.Script()), string.Empty, string.Empty));
                        }
                    }
                }
            }
            if (chkFunctions.Checked)
            {
                try
                {
                    sourceServer.Databases[sBase].UserDefinedFunctions.Refresh();
                }
                catch (Exception)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    checkResults1("Se producido un error", "Hubo un error al buscar definciones en la base " + sBase + ".", string.Empty);
                    SqlHelpers.ShowError("Hubo un error al buscar definciones en la base " + sBase + ".");
                    return;
                }
                try
                {
                    targetServer.Databases[sBase1].UserDefinedFunctions.Refresh();
                }
                catch (Exception)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    checkResults1("Se producido un error", "Hubo un error al buscar definciones en la base " + sBase1 + ".", string.Empty);
                    SqlHelpers.ShowError("Hubo un error al buscar definciones en la base " + sBase1 + ".");
                    return;
                }
                // User-defined functions are handled the same way as procedures and views.
                foreach (UserDefinedFunction function in sourceServer.Databases[sBase].UserDefinedFunctions)
                {
                    lblStatus.Text = "Comparando stored procedure::" + function.Name + "...";
                    Application.DoEvents();
                    if (!function.IsSystemObject)
                    {
                        if (targetServer.Databases[sBase1].UserDefinedFunctions.Contains(function.Name))
                        {
                            UserDefinedFunction targetobj = targetServer.Databases[sBase1].UserDefinedFunctions[function.Name];
                            string textorigen = string.Format("{0}{1}", function.TextHeader, function.TextBody).Trim();
                            string texttarget = string.Format("{0}{1}", targetobj.TextHeader, targetobj.TextBody).Trim();

                            if (textorigen != texttarget)
                            {
                                Guid guid = Guid.NewGuid();
                                checkResults1("Se excluye Stored Function", string.Format("La función [{0}] difiere de [{1}]", function.Name, targetobj.Name), guid.ToString());
                                compareResults.Add(new ServerRegistration(guid, string.Empty, textorigen, texttarget, string.Empty));
                            }
                        }
                        else
                        {
                            Guid guid4 = Guid.NewGuid();
                            checkResults1("Se excluye Stored Function", string.Format("La función [{0}] existe en la base de origen [{1}], pero no así en la base de destino [{2}]", function.Name, sBase, sBase1), guid4.ToString());
                            compareResults.Add(new ServerRegistration(guid4, string.Empty, ScriptTable(function.Script()), string.Empty, string.Empty));
                        }
                    }
                }
            }
            if (chkUsers.Checked)
            {
                try
                {
                    sourceServer.Databases[sBase].Users.Refresh();
                }
                catch (Exception)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    checkResults1("Se producido un error", "Hubo un error al buscar definciones en la base " + sBase + ".", string.Empty);
                    SqlHelpers.ShowError("Hubo un error al buscar definciones en la base " + sBase + ".");
                    return;
                }
                try
                {
                    targetServer.Databases[sBase1].Users.Refresh();
                }
                catch (Exception)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    checkResults1("Se producido un error", "Hubo un error al buscar definciones en la base " + sBase1 + ".", string.Empty);
                    SqlHelpers.ShowError("Hubo un error al buscar definciones en la base " + sBase1 + ".");
                    return;
                }
                // Users are checked only for presence. A user found on both sides is not compared
                // further, and system users are skipped.
                foreach (User user in sourceServer.Databases[sBase].Users)
                {
                    lblStatus.Text = "Comparando User:" + user.Name + "...";
                    Application.DoEvents();

                    if (!user.IsSystemObject && !targetServer.Databases[sBase1].Users.Contains(user.Name))
                    {
                        Guid guid2 = Guid.NewGuid();
                        checkResults1("Se excluye Usuario", string.Format("El usuario [{0}] existe en la base de origen [{1}], pero no así en la base de destino [{2}]", user.Name, sBase, sBase1), guid2.ToString());
                        compareResults.Add(new ServerRegistration(guid2, string.Empty, ScriptTable(user.Script()), string.Empty, string.Empty));
                    }
                }
            }
            if (chkRoles.Checked)
            {
                try
                {
                    sourceServer.Databases[sBase].Roles.Refresh();
                }
                catch (Exception)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    checkResults1("Se producido un error", "Hubo un error al buscar definciones en la base " + sBase + ".", string.Empty);
                    SqlHelpers.ShowError("Hubo un error al buscar definciones en la base " + sBase + ".");
                    return;
                }
                try
                {
                    targetServer.Databases[sBase1].Roles.Refresh();
                }
                catch (Exception)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    checkResults1("Se producido un error", "Hubo un error al buscar definciones en la base " + sBase1 + ".", string.Empty);
                    SqlHelpers.ShowError("Hubo un error al buscar definciones en la base " + sBase1 + ".");
                    return;
                }
                // Roles are checked by name only and have no IsSystemObject filter, so every role
                // in the source collection is looked up in the target.
                foreach (DatabaseRole role in sourceServer.Databases[sBase].Roles)
                {
                    lblStatus.Text = "Comparando rol:" + role.Name + "...";
                    Application.DoEvents();
                    if (!targetServer.Databases[sBase1].Roles.Contains(role.Name))
                    {
                        Guid guid = Guid.NewGuid();
                        checkResults1("Se excluye Rol", string.Format("El rol [{0}] existe en la base de origen [{1}], pero no así en la base de destino [{2}]", role.Name, sBase, sBase1), guid.ToString());
                        compareResults.Add(new ServerRegistration(guid, string.Empty, ScriptTable(role.Script()), string.Empty, string.Empty));
                    }
                }
            }
            if (chkDatabaseTriggers.Checked)
            {
                try
                {
                    sourceServer.Databases[sBase].Triggers.Refresh();
                }
                catch (Exception)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    checkResults1("Se producido un error", "Hubo un error al buscar definciones en la base " + sBase + ".", string.Empty);
                    SqlHelpers.ShowError("Hubo un error al buscar definciones en la base " + sBase + ".");
                    return;
                }
                try
                {
                    targetServer.Databases[sBase1].Triggers.Refresh();
                }
                catch (Exception)
                {
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    checkResults1("Se producido un error", "Hubo un error al buscar definciones en la base " + sBase1 + ".", string.Empty);
                    SqlHelpers.ShowError("Hubo un error al buscar definciones en la base " + sBase1 + ".");
                    return;
                }
                // Database-level DDL triggers have no system-object filter. Their text is compared
                // when both sides have the trigger, and the source script is stored when the
                // target lacks it.
                foreach (DdlTriggerBase rolesobj in sourceServer.Databases[sBase].Triggers)
                {
                    lblStatus.Text = "Comparando trigger:" + rolesobj.Name + "...";
                    Application.DoEvents();
                    if (targetServer.Databases[sBase1].Triggers.Contains(rolesobj.Name))
                    {
                        DdlTriggerBase targetobj = targetServer.Databases[sBase1].Triggers[rolesobj.Name];
                        string textorigen = string.Format("{0}{1}", rolesobj.TextHeader, rolesobj.TextBody).Trim();
                        string texttarget = string.Format("{0}{1}", targetobj.TextHeader, targetobj.TextBody).Trim();

                        if (textorigen != texttarget)
                        {
                            Guid guid = Guid.NewGuid();
                            checkResults1("Se excluye Trigger", string.Format("El trigger [{0}] difiere de [{1}] definicion.", rolesobj.Name, targetobj.Name), guid.ToString());
                            compareResults.Add(new ServerRegistration(guid, string.Empty, textorigen, texttarget, string.Empty));
                        }
                    }
                    else
                    {
                        Guid guid2 = Guid.NewGuid();
                        checkResults1("Trigger excluido", string.Format("El trigger [{0}] existe en la base de origen [{1}], pero no así en la base de destino [{2}]", rolesobj.Name, sBase, sBase1), guid2.ToString());
                        compareResults.Add(new ServerRegistration(guid2, string.Empty, ScriptTable(rolesobj.Script()), string.Empty, string.Empty));
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The catch-all shows the exception message both as a list row and in a dialog.
            checkResults1("Se producido un error", ex.Message, string.Empty);
            SqlHelpers.ShowError(ex.Message);
        }
    }

    //  Checkin for a specific table
    private void ComparerTables(Table sourceTable, Table targetTable)
    {
        // Both tables are refreshed first so their properties reflect the server. A failure on
        // either ends the method after logging an error row that has an empty tag.
        try
        {
            sourceTable.Refresh();
        }
        catch (Exception)
        {
            SqlHelpers.ParentForm.Cursor = Cursors.Default;
            checkResults1("Se producido un error", "Hubo un error al buscar definciones en la tabla ", string.Empty);
            SqlHelpers.ShowError("Hubo un error al buscar definciones en la tabla ");
            return;
        }
        try
        {
            targetTable.Refresh();
        }
        catch (Exception)
        {
            SqlHelpers.ParentForm.Cursor = Cursors.Default;
            checkResults1("Se producido un error", "Hubo un error al buscar definciones en la tabla ", string.Empty);
            SqlHelpers.ShowError("Hubo un error al buscar definciones en la tabla ");
            return;
        }

        // This collects HTML table rows built by DifferentString, one row for each table-level
        // property that differs.
        string differentText = string.Empty;

        // Table-level flags are compared only in database mode. In table mode this block is
        // skipped, so these flags never block a data compare.
        if (!rbTable.Checked)
        {
            try
            {
                // Each property is read in its own try block, so an exception while reading one
                // property skips only that property and the remaining ones are still compared.
                if (sourceTable.HasAfterTrigger != targetTable.HasAfterTrigger)
                    differentText += DifferentString("Dispara despues", sourceTable.HasAfterTrigger.ToString(), targetTable.HasAfterTrigger.ToString());
            }
            catch
            {
            }

            try
            {
                if (sourceTable.HasClusteredIndex != targetTable.HasClusteredIndex)
                    differentText += DifferentString("Dispara despues", sourceTable.HasClusteredIndex.ToString(), targetTable.HasClusteredIndex.ToString());
            }
            catch
            {
            }

            try
            {
                if (sourceTable.HasCompressedPartitions != targetTable.HasCompressedPartitions)
                    differentText += DifferentString("Dispara despues", sourceTable.HasCompressedPartitions.ToString(), targetTable.HasCompressedPartitions.ToString());
            }
            catch
            {
            }

            try
            {
                if (sourceTable.HasDeleteTrigger != targetTable.HasDeleteTrigger)
                    differentText += DifferentString("Disparar no index", sourceTable.HasDeleteTrigger.ToString(), targetTable.HasDeleteTrigger.ToString());
            }
            catch
            {
            }

            try
            {
                if (sourceTable.HasIndex != targetTable.HasIndex)
                    differentText += DifferentString("Dispara despues", sourceTable.HasIndex.ToString(), targetTable.HasIndex.ToString());
            }
            catch
            {
            }

            try
            {
                if (sourceTable.HasInsertTrigger != targetTable.HasInsertTrigger)
                    differentText += DifferentString("Dispara despues", sourceTable.HasInsertTrigger.ToString(), targetTable.HasInsertTrigger.ToString());
            }
            catch
            {
            }

            try
            {
                if (sourceTable.HasInsteadOfTrigger != targetTable.HasInsteadOfTrigger)
                    differentText += DifferentString("No Dispara despues", sourceTable.HasInsteadOfTrigger.ToString(), targetTable.HasInsteadOfTrigger.ToString());
            }
            catch
            {
            }

            try
            {
                if (sourceTable.HasUpdateTrigger != targetTable.HasUpdateTrigger)
                    differentText += DifferentString("Dispara después", sourceTable.HasUpdateTrigger.ToString(), targetTable.HasUpdateTrigger.ToString());
            }
            catch
            {
            }

            try
            {
                if (sourceTable.IsIndexable != targetTable.IsIndexable)
                    differentText += DifferentString("Indexable", sourceTable.IsIndexable.ToString(), targetTable.IsIndexable.ToString());
            }
            catch
            {
            }

            try
            {
                if (sourceTable.State != targetTable.State)
                    differentText += DifferentString("Estado", sourceTable.State.ToString(), targetTable.State.ToString());
            }
            catch
            {
            }

            // When any flag differs, a header row built from the two tables' parent databases is
            // put first, and the finding is stored with only the HTML text, with no scripts.
            if (differentText != string.Empty)
            {
                differentText = DifferentString1("tabla", sourceTable.Parent.Name, targetTable.Parent.Name) + differentText;

                Guid apparence = Guid.NewGuid();
                checkResults1("Diferencia en codificación.", string.Format("La codificación de las tablas {0} y {1} son diferentes", sourceTable.Name, targetTable.Name), apparence.ToString());
                compareResults.Add(new ServerRegistration(apparence, differentText, string.Empty, string.Empty, string.Empty));
            }
        }

        //  Checking the columns of the table for any changes (name, type, size)
        //  ================================================================
        if (chkColumns.Checked || rbTable.Checked)
        {
            // Columns are compared when the Columns box is ticked, and always in table mode. A
            // refresh failure on either table ends the method with that table named in the
            // message.
            try
            {
                sourceTable.Columns.Refresh();
            }
            catch (Exception)
            {
                SqlHelpers.ParentForm.Cursor = Cursors.Default;
                checkResults1("Se producido un error", "Hubo un error al buscar definciones en la tabla " + sourceTable + ".", string.Empty);
                SqlHelpers.ShowError("Hubo un error al buscar definciones en la tabla " + sourceTable + ".");
                return;
            }
            try
            {
                targetTable.Columns.Refresh();
            }
            catch (Exception)
            {
                SqlHelpers.ParentForm.Cursor = Cursors.Default;
                checkResults1("Se producido un error", "Hubo un error al buscar definciones en la tabla " + targetTable + ".", string.Empty);
                SqlHelpers.ShowError("Hubo un error al buscar definciones en la tabla " + targetTable + ".");
                return;
            }

            // Only source columns are walked and matched by name, so a column that exists only in
            // the target is not reported here.
            foreach (Column column in sourceTable.Columns)
            {
                if (targetTable.Columns.Contains(column.Name))
                {
                    Column column2 = targetTable.Columns[column.Name];
                    string differentText2 = string.Empty;

                    // Settings such as ANSI padding and computed text are compared only in
                    // database mode.
                    if (!rbTable.Checked)
                    {
                        if (column.AnsiPaddingStatus != column2.AnsiPaddingStatus)
                            differentText2 += DifferentString("EstadoAnsiPadding", column.AnsiPaddingStatus.ToString(), column2.AnsiPaddingStatus.ToString());
                        if (column.Computed != column2.Computed)
                            differentText2 += DifferentString("Computado", column.Computed.ToString(), column2.Computed.ToString());
                        if (column.ComputedText != column2.ComputedText)
                            differentText2 += DifferentString("TextoComputado", column.ComputedText.ToString(), column2.ComputedText.ToString());
                    }
                    // The data type parts, default, identity, primary key, name and nullability
                    // checks run in both modes, and together they form the whole table-mode check.
                    // For example, nvarchar(50) against nvarchar(100) leaves the type name equal
                    // but adds one row showing 50 --> 100 for the maximum length.
                    if (column.DataType.Name != column2.DataType.Name)
                        differentText2 += DifferentString("DataTipo", column.DataType.Name.ToString(), column2.DataType.Name.ToString());
                    if (column.DataType.MaximumLength != column2.DataType.MaximumLength)
                        differentText2 += DifferentString("DataMaximoLargo", column.DataType.MaximumLength.ToString(), column2.DataType.MaximumLength.ToString());
                    if (column.DataType.NumericPrecision != column2.DataType.NumericPrecision)
                        differentText2 += DifferentString("DataNumericoPrecision", column.DataType.NumericPrecision.ToString(), column2.DataType.NumericPrecision.ToString());
                    if (column.DataType.NumericScale != column2.DataType.NumericScale)
                        differentText2 += DifferentString("DataNumericoEscala", column.DataType.NumericScale.ToString(), column2.DataType.NumericScale.ToString());
                    if (column.DataType.Schema != column2.DataType.Schema)
                        differentText2 += DifferentString("DataTipoEsquema", column.DataType.Schema.ToString(), column2.DataType.Schema.ToString());
                    if (column.DataType.SqlDataType != column2.DataType.SqlDataType)
                        differentText2 += DifferentString("DataTipoSqlTipo", column.DataType.SqlDataType.ToString(), column2.DataType.SqlDataType.ToString());
                    if (column.Default != column2.Default)
                        differentText2 += DifferentString("Default", column.Default.ToString(), column2.Default.ToString());
                    if (column.DefaultSchema != column2.DefaultSchema)
                        differentText2 += DifferentString("DefaultEsquema", column.DefaultSchema.ToString(), column2.DefaultSchema.ToString());
                    if (column.Identity != column2.Identity)
                        differentText2 += DifferentString("Ident", column.Identity.ToString(), column2.Identity.ToString());
                    if (column.IdentityIncrement != column2.IdentityIncrement)
                        differentText2 += DifferentString("IdentIncremento", column.IdentityIncrement.ToString(), column2.IdentityIncrement.ToString());
                    if (column.IdentitySeed != column2.IdentitySeed)
                        differentText2 += DifferentString("IdentSemilla", column.IdentitySeed.ToString(), column2.IdentitySeed.ToString());
                    if (column.InPrimaryKey != column2.InPrimaryKey)
                        differentText2 += DifferentString("EnPrimaryKey", column.InPrimaryKey.ToString(), column2.InPrimaryKey.ToString());

                    // Additional column flags compared only in database mode, each in its own try
                    // block, so an exception while reading one flag skips just that flag.
                    if (!rbTable.Checked)
                    {
                        try
                        {
                            if (column.IsColumnSet != column2.IsColumnSet)
                                differentText2 += DifferentString("Es Columna Conjunto", column.IsColumnSet.ToString(), column2.IsColumnSet.ToString());
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (column.IsDeterministic != column2.IsDeterministic)
                                differentText2 += DifferentString("Es Determinista", column.IsDeterministic.ToString(), column2.IsDeterministic.ToString());
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (column.IsFileStream != column2.IsFileStream)
                                differentText2 += DifferentString("Es Chequeo Archivo", column.IsFileStream.ToString(), column2.IsFileStream.ToString());
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (column.IsForeignKey != column2.IsForeignKey)
                                differentText2 += DifferentString("Es Llave Extranjera", column.IsForeignKey.ToString(), column2.IsForeignKey.ToString());
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (column.IsFullTextIndexed != column2.IsFullTextIndexed)
                                differentText2 += DifferentString("Es Indexado en Texto Completo", column.IsFullTextIndexed.ToString(), column2.IsFullTextIndexed.ToString());
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (column.IsPersisted != column2.IsPersisted)
                                differentText2 += DifferentString("Es Persistido", column.IsPersisted.ToString(), column2.IsPersisted.ToString());
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (column.IsPrecise != column2.IsPrecise)
                                differentText2 += DifferentString("Es Preciso", column.IsPrecise.ToString(), column2.IsPrecise.ToString());
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (column.IsSparse != column2.IsSparse)
                                differentText2 += DifferentString("Es Disperso", column.IsSparse.ToString(), column2.IsSparse.ToString());
                        }
                        catch
                        {
                        }
                    }
                    try
                    {
                        if (column.Name != column2.Name)
                            differentText2 += DifferentString("Nombre", column.Name.ToString(), column2.Name.ToString());
                    }
                    catch
                    {
                    }

                    if (!rbTable.Checked)
                    {
                        try
                        {
                            if (column.NotForReplication != column2.NotForReplication)
                                differentText2 += DifferentString("No Para Replicar", column.NotForReplication.ToString(), column2.NotForReplication.ToString());
                        }
                        catch
                        {
                        }
                    }
                    try
                    {
                        if (column.Nullable != column2.Nullable)
                            differentText2 += DifferentString("Nulable", column.Nullable.ToString(), column2.Nullable.ToString());
                    }
                    catch
                    {
                    }

                    if (!rbTable.Checked)
                    {
                        try
                        {
                            if (column.RowGuidCol != column2.RowGuidCol)
                                differentText2 += DifferentString("RowGuidCol", column.RowGuidCol.ToString(), column2.RowGuidCol.ToString());
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (column.Rule != column2.Rule)
                                differentText2 += DifferentString("Regla", column.Rule.ToString(), column2.Rule.ToString());
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (column.RuleSchema != column2.RuleSchema)
                                differentText2 += DifferentString("Regla Esquema", column.RuleSchema.ToString(), column2.RuleSchema.ToString());
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (column.State != column2.State)
                                differentText2 += DifferentString("Estado", column.State.ToString(), column2.State.ToString());
                        }
                        catch
                        {
                        }
                    }

                    // When a column differs, the header row is put first and the rows are wrapped
                    // in a paragraph and a table element. Both tables' scripts are stored with it,
                    // so the diff view can show them side by side.
                    if (differentText2 != string.Empty)
                    {
                        differentText2 = DifferentString1("tabla", sourceTable.Parent.Name, targetTable.Parent.Name) + differentText2;
                        differentText2 = "<p>La columna de tabla tiene diferentes propiedades durante la codificación.</p><hr /><table style=\"font:13px Courier New;\">" + differentText2 + "</table>";

                        Guid guid5 = Guid.NewGuid();
                        checkResults1("Encode different", string.Format("La columna de destino: {0} --> {1}. {2}.", column.Name, column2.Name, sourceTable.Name), guid5.ToString());
                        compareResults.Add(new ServerRegistration(guid5, differentText2, ScriptTable(sourceTable.Script()), ScriptTable(targetTable.Script()), string.Empty));
                    }
                }
                else
                {
                    // The target lacks this column, so the finding carries only the source table's
                    // script.
                    Guid guid4 = Guid.NewGuid();
                    checkResults1("Se excluye ColumnatTabla", string.Format("La columna de destino {0} es eliminiada en la tabla: {1} ({2})", column.Name, targetTable.Name, targetTable.Parent.Name), guid4.ToString());
                    compareResults.Add(new ServerRegistration(guid4, string.Empty, ScriptTable(sourceTable.Script()), string.Empty, string.Empty));
                }
            }
        }

        //  Checking the triggers of the table
        //  ================================================================
        if (!rbTable.Checked && chkTableTriggers.Checked)
        {
            // Table triggers are walked only in database mode with their box ticked. They use the
            // same trimmed header and body text comparison as procedures.
            try
            {
                sourceTable.Triggers.Refresh();
            }
            catch (Exception)
            {
                SqlHelpers.ParentForm.Cursor = Cursors.Default;
                checkResults1("Se producido un error", "Hubo un error al buscar definciones en la tabla " + targetTable + ".", string.Empty);
                SqlHelpers.ShowError("Hubo un error al buscar definciones en la tabla " + targetTable + ".");
                return;
            }
            try
            {
                targetTable.Triggers.Refresh();
            }
            catch (Exception)
            {
                SqlHelpers.ParentForm.Cursor = Cursors.Default;
                checkResults1("Se producido un error", "Hubo un error al buscar definciones en la tabla " + targetTable + ".", string.Empty);
                SqlHelpers.ShowError("Hubo un error al buscar definciones en la tabla " + targetTable + ".");
                return;
            }
            foreach (Trigger trigger in sourceTable.Triggers)
            {
                if (!trigger.IsSystemObject)
                {
                    if (targetTable.Triggers.Contains(trigger.Name))
                    {
                        Trigger trigger2 = targetTable.Triggers[trigger.Name];
                        string textorigen = string.Format("{0}{1}", trigger.TextHeader, trigger.TextBody).Trim();
                        string texttarget = string.Format("{0}{1}", trigger2.TextHeader, trigger2.TextBody).Trim();

                        if (textorigen != texttarget)
                        {
                            Guid guid = Guid.NewGuid();
                            checkResults1("Se excluye Trigger", string.Format("El Trigger [{0}] difiere de [{1}] de definicion.", trigger.Name, trigger2.Name), guid.ToString());
                            compareResults.Add(new ServerRegistration(guid, string.Empty, textorigen, texttarget, string.Empty));
                        }
                    }
                    else
                    {
                        Guid guid4 = Guid.NewGuid();
                        checkResults1("Se excluye Trigger", string.Format("El Trigger [{0}] en la tabla [{1}]existe en la base de origen [{2}], pero no así en la base de destino [{3}]", new object[] { trigger.Name, sourceTable.Name, sourceTable.Parent.Name, targetTable.Parent.Name }), guid4.ToString());
                        compareResults.Add(new ServerRegistration(guid4, string.Empty, ScriptTable(trigger.Script()), string.Empty, string.Empty));
                    }
                }
            }
        }
    }

    private string ScriptTable(StringCollection scriptblecollection)
    {
        // Joins the script lines with AppendLine, so each line ends with a newline. Two script
        // lines give two terminated lines, and an empty collection gives an empty string.
        StringBuilder builder = new StringBuilder();
        foreach (string text in scriptblecollection)
            builder.AppendLine(text);

        return builder.ToString();
    }

    /// <summary>
    /// Maps the display name straight onto the control's Name, so changing it renames the control.
    /// </summary>
    public string DisplayName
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

    /// <summary>
    /// The setter docks the control to Fill before changing its visibility, so a panel that is
    /// shown fills its parent.
    /// </summary>
    public bool PanelVisible
    {
        get
        {
            return this.Visible;
        }
        set
        {
            this.Dock = DockStyle.Fill;
            this.Visible = value;
        }
    }

    /// <summary>
    /// These members read and write DisplayName and show or hide the control through PanelVisible.
    /// </summary>
    public string ToolStripBtnText() { return DisplayName; }

    public void ToolStripBtnText(string tag) { DisplayName = tag; }

    public void IsSelected(bool selected) { PanelVisible = selected; }

    //  Shows a colored string
    private string DifferentString(string reference, string sourceTable, string targetTable)
    {
        // Builds one report row with the property label and both values joined by an arrow. For
        // example, ("Nulable", "True", "False") gives a row whose second cell reads True -->
        // False.
        return string.Format("<tr><td>{0}</td><td style=\"color:green;width:150px;padding-left:10px;padding-right:10px;border:1px solid silver;\">{1} --> {2}</td></tr>", reference, sourceTable, targetTable);
    }

    //  Shows a string
    private string DifferentString1(string reference, string sourceTable, string targetTable)
    {
        // Builds a row in the same style holding the two names passed in. Callers pass the two
        // tables' parent databases and put this row before the property rows.
        return string.Format("<tr><td>{0}</td><td style=\"color:green;width:150px;padding-left:10px;padding-right:10px;border:1px solid silver;\">The table:{1} or {2} is null</td></tr>", reference, sourceTable, targetTable);
    }

    //  Adds a string to the list of results texts
    private void checkResults1(string title, string description, string tagObject)
    {
        // The title becomes the item text and also its group header, so every finding with the
        // same title sits in one group.
        ListViewItem listViewItem = new ListViewItem(title);
        listViewItem.SubItems.Add(description);
        // The tag holds either a Guid string that keys compareResults or an empty string for error
        // rows.
        listViewItem.Tag = tagObject;
        ListViewGroup listViewGroup = null;
        // Groups are added only by this method and only when none matches, so at most one group
        // has a given header.
        for (int i = 0; i < lvResults.Groups.Count; i++)
        {
            if (lvResults.Groups[i].Header == title)
                listViewGroup = lvResults.Groups[i];
        }
        if (listViewGroup == null)
        {
            listViewGroup = new ListViewGroup();
            listViewGroup.Header = title;
            lvResults.Groups.Add(listViewGroup);
        }
        listViewItem.Group = listViewGroup;
        listViewItem.Group.Header = title;
        lvResults.Items.Add(listViewItem);
        // DoEvents paints each row as it is added during a long compare.
        Application.DoEvents();
    }

    private void SelectListItem(object sender, EventArgs e)
    {
        // SelectedIndexChanged also fires when the selection is cleared, so an empty selection is
        // ignored.
        if (lvResults.SelectedItems.Count > 0)
        {
            Guid selectedId;
            // Error rows have an empty tag, which fails to parse, so nothing is shown for them.
            if (!Guid.TryParse(Convert.ToString(lvResults.SelectedItems[0].Tag), out selectedId))
                return;
            // A linear search of compareResults for the entry with the tag's Guid. A Guid from an
            // earlier run isn't found, and the method returns.
            ServerRegistration scriptResults = compareResults.FirstOrDefault(delegate(ServerRegistration t)
            {
                return t.Id == selectedId;
            });
            if (scriptResults == null)
                return;
            // With the first direction, the two stored texts go to the diff panes in one order.
            // Any other direction swaps them between the panes.
            if (cboDirection.SelectedIndex == 0)
            {
                ShowTextDiff(scriptResults.Server, scriptResults.Login);
            }
            else
            {
                ShowTextDiff(scriptResults.Login, scriptResults.Server);
            }
            // The report page is a fixed style block, then the description column text inserted as
            // HTML, then the stored Name inside a highlighted paragraph.
            webBrowserResult.DocumentText = string.Concat(new string[]
            {
                "<style type=\"text/css\">body{font:15px Arial;}pre{font:13px Courier New;}</style>",
                lvResults.SelectedItems[0].SubItems[1].Text,
                "<p style=\"border:1px solid grey;background-color:lightyellow;font-size:11px;padding:3px\"> A=",
                scriptResults.Name,
                "</p><hr />"
            });
        }
    }

    private void inithinkUknow(object sender, EventArgs e)
    {
    }

    private void checkbox2_CheckedChanged(object sender, EventArgs e)
    {
        if (chkColumns.Checked)
        {
            SqlHelpers.ShowInfo("Sólo está disponible para tablas");
            chkColumns.Checked = false;
        }
    }

    private void initnewUknow(object sender, EventArgs e)
    {
        if (chkColumns.Checked)
            chkTables.Checked = true;
    }

    private void SelectConnectDB1(object sender, EventArgs e)
    {
        ServerConnectionForm form = new ServerConnectionForm(2);
        if (form.ShowDialog() == DialogResult.OK)
        {
            ReloadDatabases();
            // ReloadDatabases has already reloaded both database lists. This refreshes the target
            // server name and its table list.
            txtTargetServer.Text = string.Format("{0}", SqlHelpers.GetSecondaryServer().ConnectionContext.ServerInstance);
            SelectDataBaseLock(null, null);
        }
    }

    private void HidethinkUknow(object sender, EventArgs e)
    {
    }

    private void flowLayoutPanel2_Paint(object sender, PaintEventArgs e)
    {
    }

    private void flowLayoutPanel3_Paint(object sender, PaintEventArgs e)
    {
    }

    private void checkBox9_CheckedChanged(object sender, EventArgs e)
    {
        // The order matters when the boxes are cleared: Tables is cleared after Columns and Table
        // triggers. Otherwise the Tables handler would see those boxes still ticked, tick Tables
        // again and show its message.
        chkColumns.Checked = chkAll.Checked;
        chkDatabaseTriggers.Checked = chkAll.Checked;
        chkFunctions.Checked = chkAll.Checked;
        chkRoles.Checked = chkAll.Checked;
        chkTableTriggers.Checked = chkAll.Checked;
        chkTables.Checked = chkAll.Checked;
        chkProcedures.Checked = chkAll.Checked;
        chkUsers.Checked = chkAll.Checked;
        chkViews.Checked = chkAll.Checked;
    }

    private void EnableObjectRbo(object sender, EventArgs e)
    {
        // The arrow images show the direction: index 0 shows the right arrow, index 1 the left
        // arrow, index 2 both. Any other index, such as -1, leaves the arrows as they are.
        switch (cboDirection.SelectedIndex)
        {
            case 0:
                picLeftArrow.Visible = false;
                picRightArrow.Visible = true;
                return;
            case 1:
                picLeftArrow.Visible = true;
                picRightArrow.Visible = false;
                return;
            case 2:
                picLeftArrow.Visible = true;
                picRightArrow.Visible = true;
                return;
            default:
                return;
        }
    }

    private void checkBox4_CheckedChanged(object sender, EventArgs e)
    {
        // Also raised when Table becomes unticked, so it acts only when Table mode is being turned
        // on. The Database radio button's handler covers the other case.
        if (rbTable.Checked)
        {
            cboSourceTable.Enabled = true;
            cboTargetTable.Enabled = true;
            cboDirection.Visible = false;
            lblDirection.Visible = false;
            picLeftArrow.Visible = false;
            picRightArrow.Visible = false;
            pnlObjects.Enabled = false;
            // Table lists are filled only in table mode, so both are loaded now for whichever
            // databases are already selected.
            DataBaseLock(null, null);
            SelectDataBaseLock(null, null);
            pnlObjects.BackColor = Color.Transparent;

            // The data-row tabs take the place of the script tabs for table comparisons.
            tabScript.Visible = false;
            tabData.Visible = true;
        }
    }

    private void radioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (rbDatabase.Checked)
        {
            cboSourceTable.Enabled = false;
            cboTargetTable.Enabled = false;
            cboDirection.Visible = true;
            lblDirection.Visible = true;
            
            // Table mode hid both arrows, so they are set again from the current direction.
            EnableObjectRbo(null, null);

            // Table selections go back to the placeholder so that a later switch back to table
            // mode starts unselected.
            if (cboTargetTable.Items.Count > 0)
                cboTargetTable.SelectedIndex = 0;

            if (cboSourceTable.Items.Count > 0)
                cboSourceTable.SelectedIndex = 0;

            pnlObjects.Enabled = true;

            tabScript.Visible = true;
        }
    }

    /// <summary>
    /// Handles changes to the source database list. It fills the source table list only in table
    /// mode with a real database picked, and otherwise empties and disables it.
    /// </summary>
    private void DataBaseLock(object sender, EventArgs e)
    {
        // DoEvents lets pending paints finish before the wait cursor appears.
        Application.DoEvents();
        SqlHelpers.ParentForm.Cursor = Cursors.WaitCursor;
        if (cboSourceDatabase.SelectedIndex > 0 && rbTable.Checked)
        {
            cboSourceTable.Enabled = true;
            cboSourceTable.Items.Clear();
            // The placeholder sits at index 0, so ComparerServer rejects a compare until a real
            // table is picked.
            cboSourceTable.Items.Add("Seleccionar...");
            try
            {
                SqlHelpers.GetPrimaryServer().Databases[cboSourceDatabase.Text].Tables.Refresh();
                foreach (Table table in SqlHelpers.GetPrimaryServer().Databases[cboSourceDatabase.Text].Tables)
                {
                    if (!table.IsSystemObject)
                        cboSourceTable.Items.Add(table.Name);
                }
            }
            catch (Exception)
            {
                // The placeholder was added before the try, so index 0 exists even when loading
                // the tables fails.
                cboSourceTable.SelectedIndex = 0;
                SqlHelpers.ParentForm.Cursor = Cursors.Default;
                SqlHelpers.ShowError("Hubo un error al buscar las tablas de la base " + cboSourceDatabase.Text + ".");
                return;
            }
            cboSourceTable.SelectedIndex = 0;
        }
        else
        {
            cboSourceTable.Items.Clear();
            cboSourceTable.Enabled = false;
        }
        SqlHelpers.ParentForm.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Mirrors DataBaseLock for the target database list, reading tables from the secondary server
    /// into the target table list.
    /// </summary>
    private void SelectDataBaseLock(object sender, EventArgs e)
    {
        Application.DoEvents();
        SqlHelpers.ParentForm.Cursor = Cursors.WaitCursor;
        if (cboTargetDatabase.SelectedIndex > 0 && rbTable.Checked)
        {
            cboTargetTable.Enabled = true;
            cboTargetTable.Items.Clear();
            cboTargetTable.Items.Add("Seleccionar...");
            try
            {
                SqlHelpers.GetSecondaryServer().Databases[cboTargetDatabase.Text].Tables.Refresh();
                foreach (Table table in SqlHelpers.GetSecondaryServer().Databases[cboTargetDatabase.Text].Tables)
                {
                    if (!table.IsSystemObject)
                        cboTargetTable.Items.Add(table.Name);
                }
            }
            catch (Exception)
            {
                cboTargetTable.SelectedIndex = 0;
                SqlHelpers.ParentForm.Cursor = Cursors.Default;
                SqlHelpers.ShowError("Hubo un error al buscar las tablas de la base " + cboTargetDatabase.Text + ".");
                return;
            }
            cboTargetTable.SelectedIndex = 0;
        }
        else
        {
            cboTargetTable.Items.Clear();
            cboTargetTable.Enabled = false;
        }
        SqlHelpers.ParentForm.Cursor = Cursors.Default;
    }

    public void ShowDifferences(DataTable dataSource1, DataTable dataSouce2)
    {
        // Each call gets fresh copies because GetChangedRows merges into its first argument.
        // Merging the target into the source copy and keeping Added rows yields the keys found
        // only in the target, which fill the New rows grid.
        DataTable newGridFinalNuevos = GetChangedRows(dataSource1.Copy(), dataSouce2.Copy(), DataRowState.Added);
        // With the arguments reversed, the Added rows are the keys found only in the source, which
        // fill the Deleted rows grid.
        DataTable newGridFinalEliminados = GetChangedRows(dataSouce2.Copy(), dataSource1.Copy(), DataRowState.Added);
        // Modified rows come from keys present on both sides. A merged row holds the other table's
        // values, so this table carries target values and the next one carries source values.
        DataTable newGridFinalCambios_Original = GetChangedRows(dataSource1.Copy(), dataSouce2.Copy(), DataRowState.Modified);
        DataTable newGridFinalCambios_Compare = GetChangedRows(dataSouce2.Copy(), dataSource1.Copy(), DataRowState.Modified);

        // GetChanges returns null when no row has the requested state, which is why every result
        // here is checked for null.
        if (newGridFinalCambios_Original != null)
            newGridFinalCambios_Original.TableName = newGridFinalCambios_Original.TableName + " Original";

        // A DataSet refuses two tables with the same name. If the source table is named Orders,
        // the two tables become "Orders Original" and "Orders Original Compare".
        if (newGridFinalCambios_Compare != null)
            newGridFinalCambios_Compare.TableName = newGridFinalCambios_Original.TableName + " Compare";

        DataSet dataSet = new DataSet();

        if (newGridFinalCambios_Original != null && newGridFinalCambios_Compare != null)
        {
            dataSet.Tables.Add(newGridFinalCambios_Original);
            dataSet.Tables.Add(newGridFinalCambios_Compare);
            // The relation links rows of the two Modified tables that have equal primary key
            // values, so each row in one table can find its partner in the other.
            dataSet.Relations.Add(newGridFinalCambios_Original.PrimaryKey, newGridFinalCambios_Compare.PrimaryKey);
        }
    
        // Clone copies only the columns, so the three result tables start empty with the source
        // and target structure.
        DataTableResultadoA = dataSource1.Clone();
        DataTableResultadoB = dataSouce2.Clone();
        DataTableResultadoC = dataSource1.Clone();

        if (newGridFinalCambios_Original != null)
        {
            foreach (DataRow dataOriginal in newGridFinalCambios_Original.Rows)
            {
                // Takes the first child only, which relies on both Modified tables holding the
                // same keys. A merged row holds the other side's values, so the child row carries
                // the source's values and goes first, to the left grid.
                DataRow dataChanges = dataOriginal.GetChildRows(dataSet.Relations[0])[0];
                CompareRowValues(dataChanges, dataOriginal);
            }
        }

        // The grids are bound after the pairing loop, so each grid shows its table already filled.
        gridNewRows.DataSource = newGridFinalNuevos;
        gridDeletedRows.DataSource = newGridFinalEliminados;
        gridOriginal.DataSource = DataTableResultadoA;
        gridChanged.DataSource = DataTableResultadoB;
        gridIdentical.DataSource = DataTableResultadoC;

        int numRegistrosNuevos = 0;
        if (newGridFinalNuevos != null)
            numRegistrosNuevos = newGridFinalNuevos.Rows.Count;

        int numRegistrosEliminados = 0;
        if (newGridFinalEliminados != null)
            numRegistrosEliminados = newGridFinalEliminados.Rows.Count;

        int numRegistrosOrigen = 0;
        if (DataTableResultadoA != null)
            numRegistrosOrigen = DataTableResultadoA.Rows.Count;

        int numRegistrosIdenticos = 0;
        if (DataTableResultadoC != null)
            numRegistrosIdenticos = DataTableResultadoC.Rows.Count;

        string str1 = string.Empty;
        string str2 = string.Empty;

        str1 = cboSourceDatabase.Text;
        str2 = cboTargetDatabase.Text;
        // Each tab caption carries a row count. The Changes tab counts rows in
        // DataTableResultadoA, which is the number of differing pairs.
        tabNewRows.Text = string.Format("Nuevos registros ({0}) {1} = {2}", dataSource1.TableName, str1, numRegistrosNuevos);
        tabDeletedRows.Text = string.Format("Nuevos registros ({0}) {1} = {2}", dataSouce2.TableName, str2, numRegistrosEliminados);
        tabChanges.Text = string.Format("Modificaciones = {0}", numRegistrosOrigen);
        tabIdentical.Text = string.Format("Registros Idénticos = {0}", numRegistrosIdenticos);
    }

    /// <summary>
    /// Compares the two rows column by column as strings, using the first row's column count and
    /// position indexing on both. At the first difference both rows go into the two differing
    /// tables and the loop stops. Otherwise the first row goes into the identical table.
    /// </summary>
    public bool CompareRowValues(DataRow dataOriginal, DataRow dataChange)
    {
        bool flag = true;
        for (int index = 0; index < dataOriginal.Table.Columns.Count; ++index)
        {
            // DBNull turns into an empty string, so a null and an empty string compare equal here.
            // Values (1, "x") against (1, "y") differ at index 1.
            if (dataOriginal[index].ToString() != dataChange[index].ToString())
            {
                DataTableResultadoA.ImportRow(dataOriginal);
                DataTableResultadoB.ImportRow(dataChange);
                flag = false;
                break;
            }
        }
        if (flag)
            DataTableResultadoC.ImportRow(dataOriginal);
        return flag;
    }

    /// <summary>
    /// Merges compare into source by primary key and returns a copy of the rows left in the
    /// requested state. For source keys {1, 2, 3} and compare keys {2, 3, 4}, Added returns key 4,
    /// and keys 2 and 3 are the candidates for Modified.
    /// </summary>
    public static DataTable GetChangedRows(DataTable source, DataTable compare, DataRowState dataRow)
    {
        DataTable dataTable = null;
        // The rows were put in with Rows.Add and would all show as Added. AcceptChanges marks them
        // Unchanged so that only the merge's effects remain visible.
        source.AcceptChanges();
        source.Merge(compare);
        dataTable = source.GetChanges(dataRow);
        // RejectChanges undoes the merge on source. The returned table is a separate copy made by
        // GetChanges.
        source.RejectChanges();
        return dataTable;
    }

    private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        // Handles cell formatting on the right Changes grid. Each cell is compared with the same
        // row and column of DataTableResultadoA, which lines up because each pair was imported in
        // one call. For example, "x" on the left against "y" on the right turns the cell red.
        if (DataTableResultadoA.Rows[e.RowIndex][e.ColumnIndex].ToString() != e.Value.ToString())
            e.CellStyle.BackColor = Color.Red;
    }

    private void DGCambios_Scroll(object sender, ScrollEventArgs e)
    {
        // Handles scrolling on the left grid and copies its horizontal offset to the right grid.
        gridChanged.HorizontalScrollingOffset = gridOriginal.HorizontalScrollingOffset;
    }

    private void DGDatosOriginales_Scroll(object sender, ScrollEventArgs e)
    {
        // Handles scrolling on the right grid and copies its offset back to the left grid, so
        // whichever grid is scrolled drives the other.
        gridOriginal.HorizontalScrollingOffset = gridChanged.HorizontalScrollingOffset;
    }

    private void paginaComparacionTabla_Resize(object sender, EventArgs e)
    {
        // Gives the left grid half the tab width minus the 3-pixel splitter. A 765-pixel tab gives
        // 765 / 2 = 382 in integer division, then 379.
        gridOriginal.Width = (tabChanges.Width / 2) - 3;
    }

    private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
    }

    private void checkBox2_CheckedChanged_1(object sender, EventArgs e)
    {
        // Table triggers are compared only inside ComparerTables, which the database path reaches
        // only from the Tables loop, so ticking them also ticks Tables.
        if (chkTableTriggers.Checked)
            chkTables.Checked = true;
    }

    private void checkBox1_CheckedChanged(object sender, EventArgs e)
    {
        // Columns are compared inside ComparerTables too, so Tables is ticked with them.
        if (chkColumns.Checked)
            chkTables.Checked = true;
    }

    private void checkBox3_CheckedChanged(object sender, EventArgs e)
    {

        // Unticking Tables while Columns or Table triggers is ticked ticks it again with a
        // message. That raises this handler once more, and the second time the condition is false.
        if ((chkTables.Checked == false) && (chkColumns.Checked == true || chkTableTriggers.Checked == true))
        {
            chkTables.Checked = true;
            SqlHelpers.ShowInfo("Las tablas son necesarias");
            
        }
    }

    private void SelectConnectDB(object sender, EventArgs e)
    {
        // The connection form is built with 1 here and 2 in SelectConnectDB1. After OK, the
        // databases and the source server name are reloaded, and then the source table list.
        ServerConnectionForm form = new ServerConnectionForm(1);
        if (form.ShowDialog() == DialogResult.OK)
        {
            ReloadDatabases();
            txtSourceServer.Text = string.Format("{0}", SqlHelpers.GetPrimaryServer().ConnectionContext.ServerInstance);
            DataBaseLock(null, null);
        }
    }

    public void ShowTextDiff(string text1, string text2)
    {
        string setTextA = text1;
        string setTextB = text2;
        // With the scope fixed at Line, the trailing-whitespace flag below evaluates to false, and
        // the control's Text gets the fixed script caption.
        CompareScope displayEndType = CompareScope.Line;
        IList<string> linesA;
        IList<string> linesB;
        int context = 0;
        bool ignoreTrailingWhitespace = displayEndType == CompareScope.Side;
        // Both texts are split into line lists before the diff runs.
        this.GetTextLines(setTextA, setTextB, out linesA, out linesB);

        // TextDiff compares the lines by hash code with zero lines of context. Execute returns the
        // edit script that the diff control draws.
        var diff = new Menees.DiffUtils.TextDiff(Menees.DiffUtils.HashType.HashCode, ignoreTrailingWhitespace, false, context, true);
        Menees.DiffUtils.EditScript es = diff.Execute(linesA, linesB);

        string nameFileA = string.Empty;
        string nameFileB = string.Empty;
        if (displayEndType == CompareScope.Side)
        {
            nameFileA = setTextA;
            nameFileB = setTextB;
            Menees.FileName aa = new Menees.FileName(setTextA);
            Menees.FileName bb = new Menees.FileName(setTextB);
            this.Text = String.Format("{1} --> {0} comparar.", aa.Name, bb.Name);
        }
        else
        {
            this.Text = "Ficheros de script diferentes.";
        }

        // The lines, the edit script and the empty names go to the diff control. The final flag is
        // false because the context is 0.
        diffControl.SetData(linesA, linesB, es, nameFileA, nameFileB, ignoreTrailingWhitespace, false, context > 0);
        this.Show();
    }

    private void GetTextLines(string setTextA, string setTextB, out IList<string> linesA, out IList<string> linesB)
    {
        linesA = null;
        linesB = null;
        if (linesA == null || linesB == null)
        {
            // Both output lists come from the DiffUtils line splitter, one for each input string.
            linesA = Menees.DiffUtils.Functions.GetStringTextLines(setTextA);
            linesB = Menees.DiffUtils.Functions.GetStringTextLines(setTextB);
        }
    }

    protected override void Dispose(bool disposing)
    {
        // The usual disposal of the component container, done only on an explicit Dispose.
        if (disposing && (this.components != null))
            this.components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates every control, lays them out and wires the handlers, among them Compare to
    /// ComparerServer, the database lists to the table loaders, the direction list to
    /// EnableObjectRbo and the results list to SelectListItem. The direction list gets two entries,
    /// the results list sorts by title, and the data tabs start hidden with Database mode ticked.
    /// Fill-docked tabs are added to the main panel first, and WinForms docks the last-added
    /// controls first, so the status bar, options panel and list claim their edges before the tabs
    /// fill what remains.
    /// </summary>
    private void InitializeComponent()
    {
        cboSourceDatabase = new ComboBox();
        cboTargetDatabase = new ComboBox();
        cboDirection = new ComboBox();
        lblTargetDatabase = new Label();
        lblSourceDatabase = new Label();
        lblDirection = new Label();
        pnlMain = new Panel();
        tabScript = new TabControl();
        tabReport = new TabPage();
        webBrowserResult = new WebBrowser();
        tabDiff = new TabPage();
        diffControl = new Menees.DiffUtils.Controls.DiffControl();
        tabData = new TabControl();
        tabNewRows = new TabPage();
        gridNewRows = new DataGridView();
        tabDeletedRows = new TabPage();
        gridDeletedRows = new DataGridView();
        tabChanges = new TabPage();
        gridChanged = new DataGridView();
        splitterChanges = new Splitter();
        gridOriginal = new DataGridView();
        tabIdentical = new TabPage();
        gridIdentical = new DataGridView();
        splitterResults = new Splitter();
        lvResults = new ListView();
        colTitle = new ColumnHeader();
        colDescription = new ColumnHeader();
        splitterOptions = new Splitter();
        pnlOptions = new Panel();
        pnlMode = new Panel();
        rbTable = new RadioButton();
        rbDatabase = new RadioButton();
        pnlOptionsHeader = new Panel();
        lblOptionsHeader = new Label();
        pnlObjects = new Panel();
        chkAll = new CheckBox();
        chkRoles = new CheckBox();
        chkUsers = new CheckBox();
        chkTableTriggers = new CheckBox();
        chkDatabaseTriggers = new CheckBox();
        chkProcedures = new CheckBox();
        chkFunctions = new CheckBox();
        chkViews = new CheckBox();
        chkColumns = new CheckBox();
        chkTables = new CheckBox();
        pnlStatus = new Panel();
        lblStatus = new Label();
        pnlStatusLine = new Panel();
        btnConnectTarget = new Button();
        btnConnectSource = new Button();
        pnlTop = new Panel();
        lblTargetTable = new Label();
        cboTargetTable = new ComboBox();
        lblSourceTable = new Label();
        cboSourceTable = new ComboBox();
        txtTargetServer = new TextBox();
        txtSourceServer = new TextBox();
        lblTargetServer = new Label();
        lblSourceServer = new Label();
        btnCompare = new Button();
        picRightArrow = new PictureBox();
        picLeftArrow = new PictureBox();
        pnlSpacer = new Panel();
        pnlMain.SuspendLayout();
        tabScript.SuspendLayout();
        tabReport.SuspendLayout();
        tabDiff.SuspendLayout();
        tabData.SuspendLayout();
        tabNewRows.SuspendLayout();
        ((ISupportInitialize)gridNewRows).BeginInit();
        tabDeletedRows.SuspendLayout();
        ((ISupportInitialize)gridDeletedRows).BeginInit();
        tabChanges.SuspendLayout();
        ((ISupportInitialize)gridChanged).BeginInit();
        ((ISupportInitialize)gridOriginal).BeginInit();
        tabIdentical.SuspendLayout();
        ((ISupportInitialize)gridIdentical).BeginInit();
        pnlOptions.SuspendLayout();
        pnlMode.SuspendLayout();
        pnlOptionsHeader.SuspendLayout();
        pnlObjects.SuspendLayout();
        pnlStatus.SuspendLayout();
        pnlTop.SuspendLayout();
        ((ISupportInitialize)picRightArrow).BeginInit();
        ((ISupportInitialize)picLeftArrow).BeginInit();
        this.SuspendLayout();
        // cboSourceDatabase
        cboSourceDatabase.DropDownStyle = ComboBoxStyle.DropDownList;
        cboSourceDatabase.FormattingEnabled = true;
        cboSourceDatabase.Location = new Point(96, 40);
        cboSourceDatabase.Name = "cboSourceDatabase";
        cboSourceDatabase.Size = new Size(191, 21);
        cboSourceDatabase.TabIndex = 15;
        cboSourceDatabase.SelectedIndexChanged += new EventHandler(DataBaseLock);
        // cboTargetDatabase
        cboTargetDatabase.DropDownStyle = ComboBoxStyle.DropDownList;
        cboTargetDatabase.FormattingEnabled = true;
        cboTargetDatabase.Location = new Point(681, 40);
        cboTargetDatabase.Name = "cboTargetDatabase";
        cboTargetDatabase.Size = new Size(191, 21);
        cboTargetDatabase.TabIndex = 16;
        cboTargetDatabase.SelectedIndexChanged += new EventHandler(SelectDataBaseLock);
        // cboDirection
        cboDirection.DropDownStyle = ComboBoxStyle.DropDownList;
        cboDirection.FormattingEnabled = true;
        cboDirection.Items.AddRange(new object[] { "-->", "<--" });
        cboDirection.Location = new Point(451, 27);
        cboDirection.Name = "cboDirection";
        cboDirection.Size = new Size(64, 21);
        cboDirection.TabIndex = 17;
        cboDirection.SelectedIndexChanged += new EventHandler(EnableObjectRbo);
        // lblTargetDatabase
        lblTargetDatabase.AutoSize = true;
        lblTargetDatabase.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        lblTargetDatabase.Location = new Point(878, 43);
        lblTargetDatabase.Name = "lblTargetDatabase";
        lblTargetDatabase.Size = new Size(59, 13);
        lblTargetDatabase.TabIndex = 41;
        lblTargetDatabase.Text = "Database";
        // lblSourceDatabase
        lblSourceDatabase.AutoSize = true;
        lblSourceDatabase.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        lblSourceDatabase.Location = new Point(31, 44);
        lblSourceDatabase.Name = "lblSourceDatabase";
        lblSourceDatabase.Size = new Size(59, 13);
        lblSourceDatabase.TabIndex = 40;
        lblSourceDatabase.Text = "Database";
        // lblDirection
        lblDirection.AutoSize = true;
        lblDirection.BackColor = Color.Transparent;
        lblDirection.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        lblDirection.Location = new Point(438, 12);
        lblDirection.Name = "lblDirection";
        lblDirection.Size = new Size(94, 13);
        lblDirection.TabIndex = 39;
        lblDirection.Text = "Compare direction";
        lblDirection.Click += new EventHandler(inithinkUknow);
        // pnlMain
        pnlMain.Controls.Add(tabScript);
        pnlMain.Controls.Add(tabData);
        pnlMain.Controls.Add(splitterResults);
        pnlMain.Controls.Add(lvResults);
        pnlMain.Controls.Add(splitterOptions);
        pnlMain.Controls.Add(pnlOptions);
        pnlMain.Controls.Add(pnlStatus);
        pnlMain.Dock = DockStyle.Fill;
        pnlMain.Location = new Point(3, 116);
        pnlMain.Name = "pnlMain";
        pnlMain.Size = new Size(987, 368);
        pnlMain.TabIndex = 43;
        pnlMain.Paint += new PaintEventHandler(flowLayoutPanel3_Paint);
        // tabScript
        tabScript.Controls.Add(tabDiff);
        tabScript.Controls.Add(tabReport);
        tabScript.Dock = DockStyle.Fill;
        tabScript.Location = new Point(214, 203);
        tabScript.Name = "tabScript";
        tabScript.SelectedIndex = 0;
        tabScript.Size = new Size(773, 138);
        tabScript.TabIndex = 67;
        // tabReport
        tabReport.Controls.Add(webBrowserResult);
        tabReport.Location = new Point(4, 22);
        tabReport.Name = "tabReport";
        tabReport.Padding = new Padding(3);
        tabReport.Size = new Size(765, 112);
        tabReport.TabIndex = 0;
        tabReport.Text = "Report";
        tabReport.UseVisualStyleBackColor = true;
        // webBrowserResult
        webBrowserResult.Dock = DockStyle.Fill;
        webBrowserResult.Location = new Point(3, 3);
        webBrowserResult.MinimumSize = new Size(20, 20);
        webBrowserResult.Name = "webBrowserResult";
        webBrowserResult.Size = new Size(759, 106);
        webBrowserResult.TabIndex = 41;
        // tabDiff
        tabDiff.Controls.Add(diffControl);
        tabDiff.Location = new Point(4, 22);
        tabDiff.Name = "tabDiff";
        tabDiff.Padding = new Padding(3);
        tabDiff.Size = new Size(765, 112);
        tabDiff.TabIndex = 1;
        tabDiff.Text = "Script";
        tabDiff.UseVisualStyleBackColor = true;
        // diffControl
        diffControl.Dock = DockStyle.Fill;
        diffControl.Location = new Point(3, 3);
        diffControl.Name = "diffControl";
        diffControl.ShowWhitespaceInLineDiff = true;
        diffControl.Size = new Size(759, 106);
        diffControl.TabIndex = 1;
        diffControl.ViewFont = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        // tabData
        tabData.Controls.Add(tabNewRows);
        tabData.Controls.Add(tabDeletedRows);
        tabData.Controls.Add(tabChanges);
        tabData.Controls.Add(tabIdentical);
        tabData.Dock = DockStyle.Fill;
        tabData.Location = new Point(214, 203);
        tabData.Name = "tabData";
        tabData.SelectedIndex = 0;
        tabData.Size = new Size(773, 138);
        tabData.TabIndex = 66;
        tabData.Visible = false;
        // tabNewRows
        tabNewRows.Controls.Add(gridNewRows);
        tabNewRows.Location = new Point(4, 22);
        tabNewRows.Name = "tabNewRows";
        tabNewRows.Padding = new Padding(3);
        tabNewRows.Size = new Size(765, 112);
        tabNewRows.TabIndex = 0;
        tabNewRows.Text = "New rows";
        tabNewRows.UseVisualStyleBackColor = true;
        // gridNewRows
        gridNewRows.AllowUserToAddRows = false;
        gridNewRows.AllowUserToDeleteRows = false;
        gridNewRows.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        gridNewRows.Dock = DockStyle.Fill;
        gridNewRows.Location = new Point(3, 3);
        gridNewRows.Name = "gridNewRows";
        gridNewRows.ReadOnly = true;
        gridNewRows.Size = new Size(759, 106);
        gridNewRows.TabIndex = 0;
        // tabDeletedRows
        tabDeletedRows.Controls.Add(gridDeletedRows);
        tabDeletedRows.Location = new Point(4, 22);
        tabDeletedRows.Name = "tabDeletedRows";
        tabDeletedRows.Padding = new Padding(3);
        tabDeletedRows.Size = new Size(765, 112);
        tabDeletedRows.TabIndex = 1;
        tabDeletedRows.Text = "Deleted rows";
        tabDeletedRows.UseVisualStyleBackColor = true;
        // gridDeletedRows
        gridDeletedRows.AllowUserToAddRows = false;
        gridDeletedRows.AllowUserToDeleteRows = false;
        gridDeletedRows.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        gridDeletedRows.Dock = DockStyle.Fill;
        gridDeletedRows.Location = new Point(3, 3);
        gridDeletedRows.Name = "gridDeletedRows";
        gridDeletedRows.ReadOnly = true;
        gridDeletedRows.Size = new Size(529, 69);
        gridDeletedRows.TabIndex = 1;
        // tabChanges
        tabChanges.Controls.Add(gridChanged);
        tabChanges.Controls.Add(splitterChanges);
        tabChanges.Controls.Add(gridOriginal);
        tabChanges.Location = new Point(4, 22);
        tabChanges.Name = "tabChanges";
        tabChanges.Padding = new Padding(3);
        tabChanges.Size = new Size(765, 112);
        tabChanges.TabIndex = 2;
        tabChanges.Text = "Changes";
        tabChanges.UseVisualStyleBackColor = true;
        tabChanges.Resize += new EventHandler(paginaComparacionTabla_Resize);
        // gridChanged
        gridChanged.AllowUserToAddRows = false;
        gridChanged.AllowUserToDeleteRows = false;
        gridChanged.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        gridChanged.Dock = DockStyle.Fill;
        gridChanged.Location = new Point(280, 3);
        gridChanged.Name = "gridChanged";
        gridChanged.ReadOnly = true;
        gridChanged.ShowCellErrors = false;
        gridChanged.ShowRowErrors = false;
        gridChanged.Size = new Size(482, 106);
        gridChanged.TabIndex = 3;
        gridChanged.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick);
        gridChanged.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridView1_CellFormatting);
        gridChanged.Scroll += new ScrollEventHandler(DGDatosOriginales_Scroll);
        // splitterChanges
        splitterChanges.Location = new Point(277, 3);
        splitterChanges.Name = "splitterChanges";
        splitterChanges.Size = new Size(3, 106);
        splitterChanges.TabIndex = 4;
        splitterChanges.TabStop = false;
        // gridOriginal
        gridOriginal.AllowUserToAddRows = false;
        gridOriginal.AllowUserToDeleteRows = false;
        gridOriginal.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        gridOriginal.Dock = DockStyle.Left;
        gridOriginal.Location = new Point(3, 3);
        gridOriginal.Name = "gridOriginal";
        gridOriginal.ReadOnly = true;
        gridOriginal.Size = new Size(274, 106);
        gridOriginal.TabIndex = 2;
        gridOriginal.Scroll += new ScrollEventHandler(DGCambios_Scroll);
        // tabIdentical
        tabIdentical.Controls.Add(gridIdentical);
        tabIdentical.Location = new Point(4, 22);
        tabIdentical.Name = "tabIdentical";
        tabIdentical.Padding = new Padding(3);
        tabIdentical.Size = new Size(765, 112);
        tabIdentical.TabIndex = 3;
        tabIdentical.Text = "Identical";
        tabIdentical.UseVisualStyleBackColor = true;
        // gridIdentical
        gridIdentical.AllowUserToAddRows = false;
        gridIdentical.AllowUserToDeleteRows = false;
        gridIdentical.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        gridIdentical.Dock = DockStyle.Fill;
        gridIdentical.Location = new Point(3, 3);
        gridIdentical.Name = "gridIdentical";
        gridIdentical.ReadOnly = true;
        gridIdentical.Size = new Size(529, 69);
        gridIdentical.TabIndex = 1;
        // splitterResults
        splitterResults.Dock = DockStyle.Top;
        splitterResults.Location = new Point(214, 200);
        splitterResults.Name = "splitterResults";
        splitterResults.Size = new Size(773, 3);
        splitterResults.TabIndex = 65;
        splitterResults.TabStop = false;
        // lvResults
        lvResults.BorderStyle = BorderStyle.None;
        lvResults.Columns.AddRange(new ColumnHeader[] { colTitle, colDescription });
        lvResults.Dock = DockStyle.Top;
        lvResults.FullRowSelect = true;
        lvResults.Location = new Point(214, 0);
        lvResults.Name = "lvResults";
        lvResults.Size = new Size(773, 200);
        lvResults.Sorting = System.Windows.Forms.SortOrder.Ascending;
        lvResults.TabIndex = 64;
        lvResults.UseCompatibleStateImageBehavior = false;
        lvResults.View = System.Windows.Forms.View.Details;
        lvResults.SelectedIndexChanged += new EventHandler(SelectListItem);
        // colTitle
        colTitle.Text = "Object";
        colTitle.Width = 163;
        // colDescription
        colDescription.Text = "Description";
        colDescription.Width = 600;
        // splitterOptions
        splitterOptions.Location = new Point(211, 0);
        splitterOptions.Name = "splitterOptions";
        splitterOptions.Size = new Size(3, 341);
        splitterOptions.TabIndex = 63;
        splitterOptions.TabStop = false;
        // pnlOptions
        pnlOptions.AutoScroll = true;
        pnlOptions.BackColor = Color.WhiteSmoke;
        pnlOptions.Controls.Add(pnlMode);
        pnlOptions.Controls.Add(pnlOptionsHeader);
        pnlOptions.Controls.Add(pnlObjects);
        pnlOptions.Dock = DockStyle.Left;
        pnlOptions.Location = new Point(0, 0);
        pnlOptions.Name = "pnlOptions";
        pnlOptions.Padding = new Padding(2);
        pnlOptions.Size = new Size(211, 341);
        pnlOptions.TabIndex = 61;
        // pnlMode
        pnlMode.Controls.Add(rbTable);
        pnlMode.Controls.Add(rbDatabase);
        pnlMode.Dock = DockStyle.Top;
        pnlMode.Location = new Point(2, 23);
        pnlMode.Name = "pnlMode";
        pnlMode.Size = new Size(207, 46);
        pnlMode.TabIndex = 46;
        // rbTable
        rbTable.AutoSize = true;
        rbTable.Location = new Point(6, 6);
        rbTable.Name = "rbTable";
        rbTable.Size = new Size(62, 17);
        rbTable.TabIndex = 29;
        rbTable.Text = "Table";
        rbTable.UseVisualStyleBackColor = true;
        rbTable.CheckedChanged += new EventHandler(checkBox4_CheckedChanged);
        // rbDatabase
        rbDatabase.AutoSize = true;
        rbDatabase.Checked = true;
        rbDatabase.Location = new Point(6, 30);
        rbDatabase.Name = "rbDatabase";
        rbDatabase.Size = new Size(64, 17);
        rbDatabase.TabIndex = 30;
        rbDatabase.TabStop = true;
        rbDatabase.Text = "Database";
        rbDatabase.UseVisualStyleBackColor = true;
        rbDatabase.CheckedChanged += new EventHandler(radioButton1_CheckedChanged);
        // pnlOptionsHeader
        pnlOptionsHeader.BackColor = Color.DarkGray;
        pnlOptionsHeader.Controls.Add(lblOptionsHeader);
        pnlOptionsHeader.Dock = DockStyle.Top;
        pnlOptionsHeader.Location = new Point(2, 2);
        pnlOptionsHeader.Name = "pnlOptionsHeader";
        pnlOptionsHeader.Size = new Size(207, 21);
        pnlOptionsHeader.TabIndex = 45;
        // lblOptionsHeader
        lblOptionsHeader.AutoSize = true;
        lblOptionsHeader.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        lblOptionsHeader.ForeColor = SystemColors.ButtonHighlight;
        lblOptionsHeader.Location = new Point(1, 2);
        lblOptionsHeader.Name = "lblOptionsHeader";
        lblOptionsHeader.Size = new Size(43, 16);
        lblOptionsHeader.TabIndex = 24;
        lblOptionsHeader.Text = "Options";
        // pnlObjects
        pnlObjects.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        pnlObjects.Controls.Add(chkAll);
        pnlObjects.Controls.Add(chkRoles);
        pnlObjects.Controls.Add(chkUsers);
        pnlObjects.Controls.Add(chkTableTriggers);
        pnlObjects.Controls.Add(chkDatabaseTriggers);
        pnlObjects.Controls.Add(chkProcedures);
        pnlObjects.Controls.Add(chkFunctions);
        pnlObjects.Controls.Add(chkViews);
        pnlObjects.Controls.Add(chkColumns);
        pnlObjects.Controls.Add(chkTables);
        pnlObjects.Location = new Point(49, 72);
        pnlObjects.Name = "pnlObjects";
        pnlObjects.Size = new Size(128, 264);
        pnlObjects.TabIndex = 53;
        // chkAll
        chkAll.AutoSize = true;
        chkAll.Location = new Point(5, 3);
        chkAll.Name = "chkAll";
        chkAll.Size = new Size(73, 17);
        chkAll.TabIndex = 37;
        chkAll.Text = "Select all";
        chkAll.UseVisualStyleBackColor = true;
        chkAll.CheckedChanged += new EventHandler(checkBox9_CheckedChanged);
        // chkRoles
        chkRoles.AutoSize = true;
        chkRoles.Location = new Point(5, 179);
        chkRoles.Name = "chkRoles";
        chkRoles.Size = new Size(102, 17);
        chkRoles.TabIndex = 28;
        chkRoles.Text = "Roles";
        chkRoles.UseVisualStyleBackColor = true;
        // chkUsers
        chkUsers.AutoSize = true;
        chkUsers.Location = new Point(5, 202);
        chkUsers.Name = "chkUsers";
        chkUsers.Size = new Size(102, 17);
        chkUsers.TabIndex = 27;
        chkUsers.Text = "Users";
        chkUsers.UseVisualStyleBackColor = true;
        // chkTableTriggers
        chkTableTriggers.AutoSize = true;
        chkTableTriggers.Location = new Point(5, 157);
        chkTableTriggers.Name = "chkTableTriggers";
        chkTableTriggers.Size = new Size(94, 17);
        chkTableTriggers.TabIndex = 26;
        chkTableTriggers.Text = "Table triggers";
        chkTableTriggers.UseVisualStyleBackColor = true;
        chkTableTriggers.CheckedChanged += new EventHandler(checkBox2_CheckedChanged_1);
        // chkDatabaseTriggers
        chkDatabaseTriggers.AutoSize = true;
        chkDatabaseTriggers.Location = new Point(5, 135);
        chkDatabaseTriggers.Name = "chkDatabaseTriggers";
        chkDatabaseTriggers.Size = new Size(89, 17);
        chkDatabaseTriggers.TabIndex = 25;
        chkDatabaseTriggers.Text = "DB triggers";
        chkDatabaseTriggers.UseVisualStyleBackColor = true;
        // chkProcedures
        chkProcedures.AutoSize = true;
        chkProcedures.Location = new Point(5, 113);
        chkProcedures.Name = "chkProcedures";
        chkProcedures.Size = new Size(114, 17);
        chkProcedures.TabIndex = 24;
        chkProcedures.Text = "Stored procedures";
        chkProcedures.UseVisualStyleBackColor = true;
        // chkFunctions
        chkFunctions.AutoSize = true;
        chkFunctions.Location = new Point(5, 91);
        chkFunctions.Name = "chkFunctions";
        chkFunctions.Size = new Size(72, 17);
        chkFunctions.TabIndex = 23;
        chkFunctions.Text = "Functions";
        chkFunctions.UseVisualStyleBackColor = true;
        // chkViews
        chkViews.AutoSize = true;
        chkViews.Location = new Point(5, 69);
        chkViews.Name = "chkViews";
        chkViews.Size = new Size(54, 17);
        chkViews.TabIndex = 21;
        chkViews.Text = "Views";
        chkViews.UseVisualStyleBackColor = true;
        // chkColumns
        chkColumns.AutoSize = true;
        chkColumns.Location = new Point(5, 47);
        chkColumns.Name = "chkColumns";
        chkColumns.Size = new Size(66, 17);
        chkColumns.TabIndex = 20;
        chkColumns.Text = "Columns";
        chkColumns.UseVisualStyleBackColor = true;
        chkColumns.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
        // chkTables
        chkTables.AutoSize = true;
        chkTables.Location = new Point(5, 25);
        chkTables.Name = "chkTables";
        chkTables.Size = new Size(58, 17);
        chkTables.TabIndex = 19;
        chkTables.Text = "Tables";
        chkTables.UseVisualStyleBackColor = true;
        chkTables.CheckedChanged += new EventHandler(checkBox3_CheckedChanged);
        // pnlStatus
        pnlStatus.BackColor = Color.WhiteSmoke;
        pnlStatus.Controls.Add(lblStatus);
        pnlStatus.Controls.Add(pnlStatusLine);
        pnlStatus.Dock = DockStyle.Bottom;
        pnlStatus.Location = new Point(0, 341);
        pnlStatus.Name = "pnlStatus";
        pnlStatus.Size = new Size(987, 27);
        pnlStatus.TabIndex = 57;
        // lblStatus
        lblStatus.AutoSize = true;
        lblStatus.BackColor = Color.DarkRed;
        lblStatus.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        lblStatus.ForeColor = Color.White;
        lblStatus.Location = new Point(2, 6);
        lblStatus.Name = "lblStatus";
        lblStatus.Size = new Size(0, 13);
        lblStatus.TabIndex = 2;
        // pnlStatusLine
        pnlStatusLine.BackColor = Color.Silver;
        pnlStatusLine.Dock = DockStyle.Top;
        pnlStatusLine.Location = new Point(0, 0);
        pnlStatusLine.Name = "pnlStatusLine";
        pnlStatusLine.Size = new Size(987, 1);
        pnlStatusLine.TabIndex = 0;
        // btnConnectTarget
        btnConnectTarget.BackColor = Color.Lavender;
        btnConnectTarget.ImageAlign = ContentAlignment.MiddleLeft;
        btnConnectTarget.Location = new Point(834, 15);
        btnConnectTarget.Name = "btnConnectTarget";
        btnConnectTarget.Padding = new Padding(3, 0, 0, 0);
        btnConnectTarget.Size = new Size(38, 22);
        btnConnectTarget.TabIndex = 54;
        btnConnectTarget.Text = "...";
        btnConnectTarget.UseVisualStyleBackColor = false;
        btnConnectTarget.Click += new EventHandler(SelectConnectDB1);
        // btnConnectSource
        btnConnectSource.BackColor = Color.Lavender;
        btnConnectSource.ImageAlign = ContentAlignment.MiddleLeft;
        btnConnectSource.Location = new Point(249, 15);
        btnConnectSource.Name = "btnConnectSource";
        btnConnectSource.Padding = new Padding(3, 0, 0, 0);
        btnConnectSource.Size = new Size(38, 22);
        btnConnectSource.TabIndex = 55;
        btnConnectSource.Text = "...";
        btnConnectSource.UseVisualStyleBackColor = false;
        btnConnectSource.Click += new EventHandler(SelectConnectDB);
        // pnlTop
        pnlTop.BackColor = Color.White;
        pnlTop.Controls.Add(lblTargetTable);
        pnlTop.Controls.Add(cboTargetTable);
        pnlTop.Controls.Add(lblSourceTable);
        pnlTop.Controls.Add(cboSourceTable);
        pnlTop.Controls.Add(txtTargetServer);
        pnlTop.Controls.Add(txtSourceServer);
        pnlTop.Controls.Add(lblTargetServer);
        pnlTop.Controls.Add(lblSourceServer);
        pnlTop.Controls.Add(btnConnectTarget);
        pnlTop.Controls.Add(btnCompare);
        pnlTop.Controls.Add(cboDirection);
        pnlTop.Controls.Add(btnConnectSource);
        pnlTop.Controls.Add(lblTargetDatabase);
        pnlTop.Controls.Add(cboTargetDatabase);
        pnlTop.Controls.Add(lblSourceDatabase);
        pnlTop.Controls.Add(cboSourceDatabase);
        pnlTop.Controls.Add(lblDirection);
        pnlTop.Controls.Add(picRightArrow);
        pnlTop.Controls.Add(picLeftArrow);
        pnlTop.Dock = DockStyle.Top;
        pnlTop.Location = new Point(3, 3);
        pnlTop.Name = "pnlTop";
        pnlTop.Size = new Size(987, 110);
        pnlTop.TabIndex = 44;
        // lblTargetTable
        lblTargetTable.AutoSize = true;
        lblTargetTable.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        lblTargetTable.Location = new Point(878, 68);
        lblTargetTable.Name = "lblTargetTable";
        lblTargetTable.Size = new Size(40, 13);
        lblTargetTable.TabIndex = 66;
        lblTargetTable.Text = "Table";
        // cboTargetTable
        cboTargetTable.DropDownStyle = ComboBoxStyle.DropDownList;
        cboTargetTable.Enabled = false;
        cboTargetTable.FormattingEnabled = true;
        cboTargetTable.Location = new Point(681, 65);
        cboTargetTable.Name = "cboTargetTable";
        cboTargetTable.Size = new Size(191, 21);
        cboTargetTable.TabIndex = 65;
        // lblSourceTable
        lblSourceTable.AutoSize = true;
        lblSourceTable.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        lblSourceTable.Location = new Point(50, 69);
        lblSourceTable.Name = "lblSourceTable";
        lblSourceTable.Size = new Size(40, 13);
        lblSourceTable.TabIndex = 64;
        lblSourceTable.Text = "Table";
        // cboSourceTable
        cboSourceTable.DropDownStyle = ComboBoxStyle.DropDownList;
        cboSourceTable.Enabled = false;
        cboSourceTable.FormattingEnabled = true;
        cboSourceTable.Location = new Point(96, 65);
        cboSourceTable.Name = "cboSourceTable";
        cboSourceTable.Size = new Size(191, 21);
        cboSourceTable.TabIndex = 63;
        // txtTargetServer
        txtTargetServer.Location = new Point(681, 16);
        txtTargetServer.Name = "txtTargetServer";
        txtTargetServer.ReadOnly = true;
        txtTargetServer.Size = new Size(151, 20);
        txtTargetServer.TabIndex = 58;
        // txtSourceServer
        txtSourceServer.Location = new Point(96, 16);
        txtSourceServer.Name = "txtSourceServer";
        txtSourceServer.ReadOnly = true;
        txtSourceServer.Size = new Size(151, 20);
        txtSourceServer.TabIndex = 58;
        // lblTargetServer
        lblTargetServer.AutoSize = true;
        lblTargetServer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        lblTargetServer.Location = new Point(878, 19);
        lblTargetServer.Name = "lblTargetServer";
        lblTargetServer.Size = new Size(44, 13);
        lblTargetServer.TabIndex = 57;
        lblTargetServer.Text = "Server";
        // lblSourceServer
        lblSourceServer.AutoSize = true;
        lblSourceServer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        lblSourceServer.Location = new Point(46, 19);
        lblSourceServer.Name = "lblSourceServer";
        lblSourceServer.Size = new Size(44, 13);
        lblSourceServer.TabIndex = 56;
        lblSourceServer.Text = "Server";
        // btnCompare
        btnCompare.BackColor = Color.Lavender;
        btnCompare.Image = ImageResources.GetBitmap08();
        btnCompare.ImageAlign = ContentAlignment.MiddleLeft;
        btnCompare.Location = new Point(420, 54);
        btnCompare.Name = "btnCompare";
        btnCompare.Padding = new Padding(3, 0, 0, 0);
        btnCompare.Size = new Size(128, 25);
        btnCompare.TabIndex = 18;
        btnCompare.Text = "Compare";
        btnCompare.UseVisualStyleBackColor = false;
        btnCompare.Click += new EventHandler(ComparerServer);
        // picRightArrow
        picRightArrow.Image = ImageResources.GetBitmap37();
        picRightArrow.Location = new Point(498, 56);
        picRightArrow.Name = "picRightArrow";
        picRightArrow.Size = new Size(162, 21);
        picRightArrow.TabIndex = 61;
        picRightArrow.TabStop = false;
        // picLeftArrow
        picLeftArrow.Image = ImageResources.GetBitmap22();
        picLeftArrow.Location = new Point(307, 56);
        picLeftArrow.Name = "picLeftArrow";
        picLeftArrow.Size = new Size(117, 21);
        picLeftArrow.TabIndex = 62;
        picLeftArrow.TabStop = false;
        // pnlSpacer
        pnlSpacer.Dock = DockStyle.Top;
        pnlSpacer.Location = new Point(3, 113);
        pnlSpacer.Name = "pnlSpacer";
        pnlSpacer.Size = new Size(987, 3);
        pnlSpacer.TabIndex = 45;
        // SchemaComparer
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.Silver;
        this.Controls.Add(pnlMain);
        this.Controls.Add(pnlSpacer);
        this.Controls.Add(pnlTop);
        this.Name = "SchemaComparer";
        this.Padding = new Padding(3);
        this.Size = new Size(993, 487);
        pnlMain.ResumeLayout(false);
        tabScript.ResumeLayout(false);
        tabReport.ResumeLayout(false);
        tabDiff.ResumeLayout(false);
        tabData.ResumeLayout(false);
        tabNewRows.ResumeLayout(false);
        ((ISupportInitialize)gridNewRows).EndInit();
        tabDeletedRows.ResumeLayout(false);
        ((ISupportInitialize)gridDeletedRows).EndInit();
        tabChanges.ResumeLayout(false);
        ((ISupportInitialize)gridChanged).EndInit();
        ((ISupportInitialize)gridOriginal).EndInit();
        tabIdentical.ResumeLayout(false);
        ((ISupportInitialize)gridIdentical).EndInit();
        pnlOptions.ResumeLayout(false);
        pnlMode.ResumeLayout(false);
        pnlMode.PerformLayout();
        pnlOptionsHeader.ResumeLayout(false);
        pnlOptionsHeader.PerformLayout();
        pnlObjects.ResumeLayout(false);
        pnlObjects.PerformLayout();
        pnlStatus.ResumeLayout(false);
        pnlStatus.PerformLayout();
        pnlTop.ResumeLayout(false);
        pnlTop.PerformLayout();
        ((ISupportInitialize)picRightArrow).EndInit();
        ((ISupportInitialize)picLeftArrow).EndInit();
        this.ResumeLayout(false);
    }
}
