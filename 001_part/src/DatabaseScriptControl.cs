/// <summary>
/// Lets the user pick a database, browse its user objects filtered by type and by whether they
/// carry a named extended property, and edit that property. It can also turn a template file into
/// an HTML report of the database. Choosing a database sets the shared database field and rebuilds
/// the list through RefreshObjectList, and each list row keeps the object's
/// ExtendedPropertyCollection in its Tag for the edit dialog. GenerateButton_Click reads the
/// selected template, fills placeholder tokens, expands repeated sections with ExtractSection and
/// ReplaceSection, and shows the result in a preview form. ReloadDatabases fills the boxes and
/// restores saved choices, and CloseContext stores them back.
/// </summary>
public sealed class DatabaseScriptControl : System.Windows.Forms.UserControl, IDataGeneratorView
{
    /// <summary>
    /// Full paths of the template files, in the same order as the items of templateComboBox, so the
    /// box's SelectedIndex indexes this list. LoadTemplates clears and refills both together, and
    /// GenerateButton_Click and EditTemplateLinkLabel_LinkClicked read it by that index.
    /// </summary>
    private System.Collections.Generic.List<string> templateFiles;
    /// <summary>
    /// The SMO database now chosen in databaseComboBox, looked up by name in
    /// DatabaseComboBox_SelectedIndexChanged. RefreshObjectList and GenerateButton_Click both read
    /// it. If the lookup throws, the field keeps whatever value it held before.
    /// </summary>
    private Microsoft.SqlServer.Management.Smo.Database database;
    /// <summary>
    /// Designer container, disposed in Dispose when it is not null; InitializeComponent as shown
    /// does not assign it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel optionsPanel;
    /// <summary>
    /// The three filter buttons all route to FilterRadioButton_Click. RefreshObjectList reads their
    /// Checked states to keep every object, only objects lacking the named property, or only
    /// objects having it.
    /// </summary>
    private System.Windows.Forms.RadioButton withoutPropertyRadioButton;
    private System.Windows.Forms.RadioButton withPropertyRadioButton;
    private System.Windows.Forms.RadioButton allRadioButton;
    /// <summary>
    /// Item 0 stands for every type. The other items are matched by their text against the same
    /// resource strings that RefreshObjectList compares with, so the item list and those
    /// comparisons must stay in step.
    /// </summary>
    private System.Windows.Forms.ComboBox objectTypeComboBox;
    private System.Windows.Forms.ComboBox templateComboBox;
    /// <summary>
    /// Item 0 is a placeholder that LoadDatabases adds. An index below 1 means no real database is
    /// chosen, and both GenerateButton_Click and RefreshObjectList check for it.
    /// </summary>
    private System.Windows.Forms.ComboBox databaseComboBox;
    private System.Windows.Forms.ColumnHeader typeColumnHeader;
    private System.Windows.Forms.ColumnHeader nameColumnHeader;
    /// <summary>
    /// Three columns: type, name and parent. Each item's Tag holds the ExtendedPropertyCollection
    /// of the object shown on that row.
    /// </summary>
    private System.Windows.Forms.ListView objectListView;
    private System.Windows.Forms.ColumnHeader parentColumnHeader;
    private System.Windows.Forms.Panel spacerPanel;
    private System.Windows.Forms.Button generateButton;
    private System.Windows.Forms.Panel statusPanel;
    /// <summary>
    /// Shows the current stage of a long run and is set back to empty when a run ends normally.
    /// </summary>
    private System.Windows.Forms.Label statusLabel;
    private System.Windows.Forms.Panel statusLinePanel;
    private System.Windows.Forms.Label generateHintLabel;
    private System.Windows.Forms.Label templateHintLabel;
    private System.Windows.Forms.Label filterHintLabel;
    private System.Windows.Forms.LinkLabel openFolderLinkLabel;
    private System.Windows.Forms.LinkLabel editTemplateLinkLabel;
    private System.Windows.Forms.Label typeLabel;
    private System.Windows.Forms.Label databaseLabel;
    private System.Windows.Forms.Label encodingLabel;
    /// <summary>
    /// Its index, 0 to 6, is mapped to an Encoding by the switch in GenerateButton_Click. The index
    /// is saved as a setting and restored by ReloadDatabases.
    /// </summary>
    private System.Windows.Forms.ComboBox encodingComboBox;
    private System.Windows.Forms.Label templateLabel;
    private System.Windows.Forms.Label propertyLabel;
    /// <summary>
    /// Holds the name of the extended property used for filtering, editing and report output.
    /// GetPropertyName refills it with a default when it is blank.
    /// </summary>
    private System.Windows.Forms.TextBox propertyNameTextBox;

    /// <summary>
    /// Creates the template path list before the designer controls are built. No data is loaded
    /// until ReloadDatabases runs.
    /// </summary>
    public DatabaseScriptControl()
    {
        this.templateFiles = new System.Collections.Generic.List<string>();
        this.InitializeComponent();
    }

    /// <summary>
    /// Saves the template name, the encoding index as text and the property name under the three
    /// settings keys that ReloadDatabases reads. Nothing is written while the options panel is
    /// disabled. Any exception is shown as an error message rather than passed to the caller.
    /// </summary>
    public void CloseContext()
    {
        try
        {
            if (this.optionsPanel.Enabled)
            {
                SQLDog.Global.MySettings.SetValue(ResourceStrings.GetString(902666836), this.templateComboBox.Text);
                SQLDog.Global.MySettings.SetValue(ResourceStrings.GetString(902666874), this.encodingComboBox.SelectedIndex.ToString());
                // GetPropertyName may first reset a blank text box to the default name, so a blank
                // box is saved as that default.
                SQLDog.Global.MySettings.SetValue(ResourceStrings.GetString(902666848), this.GetPropertyName());
            }
        }
        catch (System.Exception ex)
        {
            SqlHelpers.ShowError(ex.Message);
        }
    }

    /// <summary>
    /// Rebuilds the database and template boxes and then restores the saved template, encoding and
    /// property name. Order matters here. LoadDatabases selects the placeholder, whose change
    /// handler leaves the object list empty. LoadTemplates has to run before the saved template
    /// name is applied, because a drop-down-list box can only select text that matches an item
    /// already present.
    /// </summary>
    public void ReloadDatabases()
    {
        this.LoadDatabases();
        this.LoadTemplates();
        // Resets the type filter to every type. If this changes the index, the change handler
        // rebuilds the list, which stays empty while the placeholder database is chosen.
        this.objectTypeComboBox.SelectedIndex = 0;
        // With no saved template name the default is an empty string, which leads to the fallback
        // below.
        this.templateComboBox.Text = System.Convert.ToString(SQLDog.Global.MySettings.GetValue(ResourceStrings.GetString(902666836), string.Empty, typeof(string)));
        // The saved encoding index is converted back to int. With no saved value, the default
        // resource string is converted the same way.
        this.encodingComboBox.SelectedIndex = System.Convert.ToInt32(SQLDog.Global.MySettings.GetValue(ResourceStrings.GetString(902666874), ResourceStrings.GetString(902667153), typeof(int)));
        // The property name falls back to the same default resource string that GetPropertyName
        // writes into a blank box.
        this.propertyNameTextBox.Text = System.Convert.ToString(SQLDog.Global.MySettings.GetValue(ResourceStrings.GetString(902666848), ResourceStrings.GetString(902667145), typeof(string)));
        // When the restored template text is blank and templates exist, the first one is selected
        // so generating always has a template index. With no templates, nothing is selected.
        if (this.templateComboBox.Text.Trim() == string.Empty && this.templateComboBox.Items.Count > 0)
        {
            this.templateComboBox.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Fills the template box from files in the application folder that match the resource pattern,
    /// top level only. With no match the options panel is disabled, which also stops CloseContext
    /// from writing.
    /// </summary>
    void LoadTemplates()
    {
        // Both lists are cleared together so their indices stay aligned.
        this.templateComboBox.Items.Clear();
        this.templateFiles.Clear();
        var directoryInfo = new System.IO.DirectoryInfo(System.Windows.Forms.Application.StartupPath);
        // Only the application's own folder is searched, not its subfolders. GetFiles gives no
        // guaranteed order, so which template ends up first depends on the file system.
        var files = directoryInfo.GetFiles(ResourceStrings.GetString(902667140), System.IO.SearchOption.TopDirectoryOnly);
        if (files.Length == 0)
        {
            // The message is shown after the panel is disabled, and the template box stays empty.
            this.optionsPanel.Enabled = false;
            SqlHelpers.ShowError(ResourceStrings.GetString(902667184));
        }
        else
        {
            foreach (var fileInfo in files)
            {
                // The full path goes to templateFiles and the bare file name to the box, at the
                // same index.
                this.templateFiles.Add(fileInfo.FullName);
                this.templateComboBox.Items.Add(fileInfo.Name);
            }
            // Selecting the first item means a template is chosen even before any saved name is
            // applied.
            this.templateComboBox.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Puts a placeholder entry at index 0, then one entry for each name in SqlHelpers.MessageLog,
    /// and selects the placeholder. The wait cursor covers only this fill.
    /// </summary>
    void LoadDatabases()
    {
        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        this.databaseComboBox.Items.Clear();
        this.databaseComboBox.Items.Add(ResourceStrings.GetString(902667056));
        foreach (string databaseName in SqlHelpers.MessageLog)
        {
            this.databaseComboBox.Items.Add(databaseName);
        }
        // Items.Clear left no selection, so setting index 0 raises SelectedIndexChanged, and the
        // object list is rebuilt here as well (and left empty).
        this.databaseComboBox.SelectedIndex = 0;
        this.Cursor = System.Windows.Forms.Cursors.Default;
    }

    /// <summary>
    /// Turns a size into text by dividing it by 1024 and rounding with Convert.ToInt32, which
    /// rounds halves to the even number. For example, 2048 gives 2 and returns "2"; 1536 gives 1.5,
    /// rounded to 2; 2560 gives 2.5, rounded to 2. A result of 1000 or more, such as 5000 from
    /// 5,120,000, goes through a resource format string instead. Any value below 1024, zero
    /// included, returns one fixed resource string.
    /// </summary>
    string FormatSize(double size)
    {
        if (size >= 1024.0)
        {
            var num = System.Convert.ToInt32(size / 1024.0);
            // Results from 1 to 999 are returned as the bare number with no format string.
            if (num < 1000)
            {
                return num.ToString();
            }
            return string.Format(ResourceStrings.GetString(902667098), num);
        }
        return ResourceStrings.GetString(902667080);
    }

    /// <summary>
    /// Builds the report for the chosen database from the selected template and shows it in
    /// HtmlPreviewForm. Database-wide tokens are replaced across the whole text first. Then each
    /// repeated section is cut out with ExtractSection, filled once per object and written back
    /// with ReplaceSection. The sections are files, tables (with nested columns, triggers and
    /// indexes), views, synonyms, procedures, functions, database triggers, types, users and roles.
    /// Any exception resets the cursor and shows the inner exception's message when there is one.
    /// </summary>
    void GenerateButton_Click(
        object sender,
        System.EventArgs e)
    {
        // The parent form's status text is set even when the check below stops the run.
        SqlHelpers.ParentForm.SetStatusText(ResourceStrings.GetString(902667073));
        // Index 0 is the placeholder and -1 means nothing is selected; both stop here with a
        // message.
        if (this.databaseComboBox.SelectedIndex < 1)
        {
            SqlHelpers.ShowInfo(ResourceStrings.GetString(902667130));
        }
        else
        {
            try
            {
                SqlHelpers.ParentForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Each stage sets a status message and then calls DoEvents so the label repaints
                // before the long SMO reads that follow.
                this.statusLabel.Text = ResourceStrings.GetString(902667110);
                System.Windows.Forms.Application.DoEvents();
                // The real table count is turned into text before any cap is applied, so the
                // table-count token shows the full number even when fewer tables are rendered.
                var tableCount = this.database.Tables.Count;
                var tableCountText = tableCount.ToString();
                // Without a valid license and with more than two tables, the loop below is limited
                // to three positions. With 10 tables, tableCount becomes 3 and only Tables[0] to
                // Tables[2] are visited. System tables among those are skipped, so fewer than
                // three may appear.
                if (!LicenseValidator.VerifyLicense() && tableCount > 2)
                {
                    SqlHelpers.ShowInfo(ResourceStrings.GetString(902665407));
                    tableCount = 3;
                }
                // The template is read whole into memory. The reader is disposed only near the end
                // of the success path, after every section is filled.
                System.IO.TextReader textReader = new System.IO.StreamReader(this.templateFiles[this.templateComboBox.SelectedIndex]);
                var text = textReader.ReadToEnd();
                // string.Replace changes every occurrence, so each database-wide token takes its
                // value everywhere in the template, inside section templates too, because the
                // sections are extracted only afterwards.
                text = text.Replace(ResourceStrings.GetString(902665416), this.databaseComboBox.Text);
                // GetPropertyValue gives the value of the property named in the text box, or an
                // empty string when the database lacks that property.
                text = text.Replace(ResourceStrings.GetString(902665415), this.GetPropertyValue(this.database.ExtendedProperties));
                text = text.Replace(ResourceStrings.GetString(902665462), this.database.Collation);
                // The dates are formatted by DateTime.ToString with the current culture.
                text = text.Replace(ResourceStrings.GetString(902665242), this.database.CreateDate.ToString());
                text = text.Replace(ResourceStrings.GetString(902665216), this.database.LastBackupDate.ToString());
                text = text.Replace(ResourceStrings.GetString(902665269), this.database.Owner);
                text = text.Replace(ResourceStrings.GetString(902665253), this.database.Size.ToString());
                text = text.Replace(ResourceStrings.GetString(902665300), this.database.Status.ToString());
                // Uses the text captured before the license cap, not the capped count.
                text = text.Replace(ResourceStrings.GetString(902665285), tableCountText);
                // The view, procedure, function, trigger, user and role counts exclude system
                // objects through the CountUserObjects overloads. Synonyms and user-defined types
                // are counted in full.
                text = text.Replace(ResourceStrings.GetString(902665321), this.CountUserObjects(this.database.Views).ToString());
                text = text.Replace(ResourceStrings.GetString(902665628), this.database.Synonyms.Count.ToString());
                text = text.Replace(ResourceStrings.GetString(902665602), this.CountUserObjects(this.database.StoredProcedures).ToString());
                text = text.Replace(ResourceStrings.GetString(902665651), this.CountUserObjects(this.database.UserDefinedFunctions).ToString());
                text = text.Replace(ResourceStrings.GetString(902665690), this.CountUserObjects(this.database.Triggers).ToString());
                text = text.Replace(ResourceStrings.GetString(902665667), this.database.UserDefinedTypes.Count.ToString());
                text = text.Replace(ResourceStrings.GetString(902665709), this.CountUserObjects(this.database.Users).ToString());
                text = text.Replace(ResourceStrings.GetString(902665488), this.CountUserObjects(this.database.Roles).ToString());
                // The file section template lies between its start and end tags. It is copied once
                // for each data file and once for each log file below.
                var fileTemplate = this.ExtractSection(text, ResourceStrings.GetString(902665475), ResourceStrings.GetString(902665515));
                var filesText = string.Empty;
                // Data files are visited file group by file group, in collection order, with log
                // files after them, so every file of the database appears in the section.
                foreach (Microsoft.SqlServer.Management.Smo.FileGroup fileGroup in this.database.FileGroups)
                {
                    foreach (Microsoft.SqlServer.Management.Smo.DataFile dataFile in fileGroup.Files)
                    {
                        // The template copy is appended first, and then the growth token is
                        // replaced across all of filesText. Only the newest copy changes, because
                        // earlier copies already had that token replaced.
                        filesText += fileTemplate.Replace(ResourceStrings.GetString(902665556), this.DisplayText(dataFile.FileName));
                        var growthText = string.Empty;
                        // A growth type the switch does not handle leaves growthText empty, so the
                        // growth token is simply removed for that file.
                        switch (dataFile.GrowthType)
                        {
                            case Microsoft.SqlServer.Management.Smo.FileGrowthType.None:
                                growthText = ResourceStrings.GetString(902665543);
                                break;
                            case Microsoft.SqlServer.Management.Smo.FileGrowthType.KB:
                                // A MaxSize of -1 takes the shorter form with no maximum;
                                // otherwise both growth and maximum go through FormatSize. For
                                // example, Growth 1024 with MaxSize 2048 gives the prefix, "1",
                                // the middle text, "2" and the closing text.
                                growthText = ((dataFile.MaxSize > -1.0) ? string.Concat(new string[]
                                {
                                    ResourceStrings.GetString(902665586),
                                    this.FormatSize(dataFile.Growth),
                                    ResourceStrings.GetString(902665574),
                                    this.FormatSize(dataFile.MaxSize),
                                    ResourceStrings.GetString(902665861)
                                }) : (ResourceStrings.GetString(902665586) + this.FormatSize(dataFile.Growth) + ResourceStrings.GetString(902665919)));
                                break;
                            case Microsoft.SqlServer.Management.Smo.FileGrowthType.Percent:
                                // For percentage growth the Growth number is printed as it is
                                // rather than through FormatSize, while the maximum still goes
                                // through FormatSize.
                                growthText = ((dataFile.MaxSize > -1.0) ? (ResourceStrings.GetString(902665586) + dataFile.Growth.ToString() + ResourceStrings.GetString(902665930) + this.FormatSize(dataFile.MaxSize) + ResourceStrings.GetString(902665861)) : (ResourceStrings.GetString(902665586) + dataFile.Growth.ToString() + ResourceStrings.GetString(902665975)));
                                break;
                        }
                        filesText = filesText.Replace(ResourceStrings.GetString(902665728), growthText);
                    }
                }
                // Log files use the same template and the same growth wording as data files.
                foreach (Microsoft.SqlServer.Management.Smo.LogFile logFile in this.database.LogFiles)
                {
                    filesText += fileTemplate.Replace(ResourceStrings.GetString(902665556), this.DisplayText(logFile.FileName));
                    var growthText = string.Empty;
                    switch (logFile.GrowthType)
                    {
                        case Microsoft.SqlServer.Management.Smo.FileGrowthType.None:
                            growthText = ResourceStrings.GetString(902665543);
                            break;
                        case Microsoft.SqlServer.Management.Smo.FileGrowthType.KB:
                            growthText = ((logFile.MaxSize > -1.0) ? string.Concat(new string[]
                            {
                                ResourceStrings.GetString(902665586),
                                this.FormatSize(logFile.Growth),
                                ResourceStrings.GetString(902665574),
                                this.FormatSize(logFile.MaxSize),
                                ResourceStrings.GetString(902665861)
                            }) : (ResourceStrings.GetString(902665586) + this.FormatSize(logFile.Growth) + ResourceStrings.GetString(902665919)));
                            break;
                        case Microsoft.SqlServer.Management.Smo.FileGrowthType.Percent:
                            growthText = ((logFile.MaxSize > -1.0) ? (ResourceStrings.GetString(902665586) + logFile.Growth.ToString() + ResourceStrings.GetString(902665930) + this.FormatSize(logFile.MaxSize) + ResourceStrings.GetString(902665861)) : (ResourceStrings.GetString(902665586) + logFile.Growth.ToString() + ResourceStrings.GetString(902665975)));
                            break;
                    }
                    filesText = filesText.Replace(ResourceStrings.GetString(902665728), growthText);
                }
                // The whole file section, tags included, is swapped for the filled copies; with no
                // files the section and its tags disappear.
                text = this.ReplaceSection(text, filesText, ResourceStrings.GetString(902665475), ResourceStrings.GetString(902665515));
                this.statusLabel.Text = ResourceStrings.GetString(902665782);
                System.Windows.Forms.Application.DoEvents();
                // The table section is extracted from text, and text keeps that section, with its
                // nested column, trigger and index sections, until after the loop. That is what
                // lets the nested templates be extracted from text again on every pass.
                var tableTemplate = this.ExtractSection(text, ResourceStrings.GetString(902665805), ResourceStrings.GetString(902665843));
                var tablesText = string.Empty;
                // Tables are read by position rather than with foreach so that the capped
                // tableCount controls how many are visited.
                for (var i = 0; i < tableCount; i++)
                {
                    var table = this.database.Tables[i];
                    // System tables get no block in the report at all, nested sections included.
                    if (!table.IsSystemObject)
                    {
                        // As with files, each table's copy is appended first and its tokens are
                        // replaced across tablesText. Earlier tables have no tokens left, so only
                        // the new copy changes.
                        tablesText += tableTemplate.Replace(ResourceStrings.GetString(902666138), table.Name);
                        tablesText = tablesText.Replace(ResourceStrings.GetString(902666124), this.GetPropertyValue(table.ExtendedProperties));
                        tablesText = tablesText.Replace(ResourceStrings.GetString(902666174), table.CreateDate.ToString());
                        tablesText = tablesText.Replace(ResourceStrings.GetString(902666151), table.Columns.Count.ToString());
                        // RowCount comes from the SMO table object, not from counting rows with a
                        // query.
                        tablesText = tablesText.Replace(ResourceStrings.GetString(902666177), table.RowCount.ToString());
                        tablesText = tablesText.Replace(ResourceStrings.GetString(902666216), this.CountUserObjects(table.Triggers).ToString());
                        tablesText = tablesText.Replace(ResourceStrings.GetString(902666003), this.CountUserObjects(table.Indexes).ToString());
                        // The column template is taken from text, not tablesText: text still holds
                        // the untouched nested section, while the copies in tablesText are filled
                        // as they are added.
                        var columnTemplate = this.ExtractSection(text, ResourceStrings.GetString(902666045), ResourceStrings.GetString(902666020));
                        var columnsText = string.Empty;
                        foreach (Microsoft.SqlServer.Management.Smo.Column column in table.Columns)
                        {
                            // DisplayText trims each name and swaps an all-blank name for a fixed
                            // resource string.
                            columnsText += columnTemplate.Replace(ResourceStrings.GetString(902666060), this.DisplayText(column.Name));
                            columnsText = columnsText.Replace(ResourceStrings.GetString(902666111), this.GetPropertyValue(column.ExtendedProperties));
                            // Only a MaximumLength above -1 is shown. It is placed between two
                            // resource strings after the type name, so a type with length 50
                            // becomes the name, the opening text, 50 and the closing text.
                            if (column.DataType.MaximumLength > -1)
                            {
                                columnsText = columnsText.Replace(ResourceStrings.GetString(902666082), this.DisplayText(column.DataType.Name + ResourceStrings.GetString(902666291) + column.DataType.MaximumLength.ToString() + ResourceStrings.GetString(902666283)));
                            }
                            else
                            {
                                columnsText = columnsText.Replace(ResourceStrings.GetString(902666082), this.DisplayText(column.DataType.Name));
                            }
                            // The nullable, primary-key and foreign-key flags each fill their
                            // token with one of two shared resource strings, the same pair used
                            // for the trigger flags below.
                            if (column.Nullable)
                            {
                                columnsText = columnsText.Replace(ResourceStrings.GetString(902664329), ResourceStrings.GetString(902664368));
                            }
                            else
                            {
                                columnsText = columnsText.Replace(ResourceStrings.GetString(902664329), ResourceStrings.GetString(902664388));
                            }
                            if (column.InPrimaryKey)
                            {
                                columnsText = columnsText.Replace(ResourceStrings.GetString(902664433), ResourceStrings.GetString(902664368));
                            }
                            else
                            {
                                columnsText = columnsText.Replace(ResourceStrings.GetString(902664433), ResourceStrings.GetString(902664388));
                            }
                            if (column.IsForeignKey)
                            {
                                columnsText = columnsText.Replace(ResourceStrings.GetString(902664420), ResourceStrings.GetString(902664368));
                            }
                            else
                            {
                                columnsText = columnsText.Replace(ResourceStrings.GetString(902664420), ResourceStrings.GetString(902664388));
                            }
                        }
                        // ReplaceSection finds the first column start tag in tablesText. Every
                        // earlier table's nested tags are already gone, so that tag belongs to the
                        // copy just appended.
                        tablesText = this.ReplaceSection(tablesText, columnsText, ResourceStrings.GetString(902666045), ResourceStrings.GetString(902666020));
                        // The trigger template is taken from text on every pass for the same
                        // reason as the column template.
                        var triggerTemplate = this.ExtractSection(text, ResourceStrings.GetString(902664215), ResourceStrings.GetString(902664255));
                        var triggersText = string.Empty;
                        // With no triggers, triggersText stays empty and this table's trigger
                        // section is removed along with its tags.
                        if (table.Triggers.Count > 0)
                        {
                            foreach (Microsoft.SqlServer.Management.Smo.Trigger trigger in table.Triggers)
                            {
                                // System triggers are skipped, matching
                                // CountUserObjects(TriggerCollection), which feeds the trigger
                                // count token above.
                                if (!trigger.IsSystemObject)
                                {
                                    triggersText += triggerTemplate.Replace(ResourceStrings.GetString(902664280), this.DisplayText(trigger.Name));
                                    triggersText = triggersText.Replace(ResourceStrings.GetString(902664268), this.GetPropertyValue(trigger.ExtendedProperties));
                                    // Update, Delete and Insert each map to one of the two shared
                                    // flag strings.
                                    if (trigger.Update)
                                    {
                                        triggersText = triggersText.Replace(ResourceStrings.GetString(902664304), ResourceStrings.GetString(902664368));
                                    }
                                    else
                                    {
                                        triggersText = triggersText.Replace(ResourceStrings.GetString(902664304), ResourceStrings.GetString(902664388));
                                    }
                                    if (trigger.Delete)
                                    {
                                        triggersText = triggersText.Replace(ResourceStrings.GetString(902664600), ResourceStrings.GetString(902664368));
                                    }
                                    else
                                    {
                                        triggersText = triggersText.Replace(ResourceStrings.GetString(902664600), ResourceStrings.GetString(902664388));
                                    }
                                    if (trigger.Insert)
                                    {
                                        triggersText = triggersText.Replace(ResourceStrings.GetString(902664576), ResourceStrings.GetString(902664368));
                                    }
                                    else
                                    {
                                        triggersText = triggersText.Replace(ResourceStrings.GetString(902664576), ResourceStrings.GetString(902664388));
                                    }
                                }
                            }
                        }
                        // Writes the filled triggers into the newest table copy, the only one
                        // still holding trigger tags.
                        tablesText = this.ReplaceSection(tablesText, triggersText, ResourceStrings.GetString(902664215), ResourceStrings.GetString(902664255));
                        var indexTemplate = this.ExtractSection(text, ResourceStrings.GetString(902664616), ResourceStrings.GetString(902664670));
                        var indexesText = string.Empty;
                        // Indexes follow the same pattern; an empty result removes the index
                        // section of this table.
                        if (table.Indexes.Count > 0)
                        {
                            foreach (Microsoft.SqlServer.Management.Smo.Index index in table.Indexes)
                            {
                                if (!index.IsSystemObject)
                                {
                                    indexesText += indexTemplate.Replace(ResourceStrings.GetString(902664645), this.DisplayText(index.Name));
                                    indexesText = indexesText.Replace(ResourceStrings.GetString(902664695), this.GetPropertyValue(index.ExtendedProperties));
                                    // Index column names are joined, each followed by a resource
                                    // separator. A new builder is made for every index.
                                    var columnList = new System.Text.StringBuilder();
                                    foreach (Microsoft.SqlServer.Management.Smo.IndexedColumn indexedColumn in index.IndexedColumns)
                                    {
                                        columnList.Append(indexedColumn.Name);
                                        columnList.Append(ResourceStrings.GetString(902664473));
                                    }
                                    // Two characters are dropped from the end of the joined list.
                                    // When the list holds two characters or fewer, the column
                                    // token is left unreplaced.
                                    if (columnList.Length > 2)
                                    {
                                        indexesText = indexesText.Replace(ResourceStrings.GetString(902664466), columnList.ToString().Remove(columnList.Length - 2));
                                    }
                                }
                            }
                        }
                        tablesText = this.ReplaceSection(tablesText, indexesText, ResourceStrings.GetString(902664616), ResourceStrings.GetString(902664670));
                    }
                }
                // Only after the loop is the table section in text replaced, since until now its
                // nested templates were still being extracted from it.
                text = this.ReplaceSection(text, tablesText, ResourceStrings.GetString(902665805), ResourceStrings.GetString(902665843));
                this.statusLabel.Text = ResourceStrings.GetString(902664455);
                System.Windows.Forms.Application.DoEvents();
                // The remaining sections share one pattern: extract the template, append one
                // filled copy per kept object, and write the result back. An empty result removes
                // the section. System objects are skipped, except for synonyms and user-defined
                // types, which have no such check here.
                var viewTemplate = this.ExtractSection(text, ResourceStrings.GetString(902664541), ResourceStrings.GetString(902664514));
                var viewsText = string.Empty;
                if (this.database.Views.Count > 0)
                {
                    foreach (Microsoft.SqlServer.Management.Smo.View view in this.database.Views)
                    {
                        if (!view.IsSystemObject)
                        {
                            viewsText += viewTemplate.Replace(ResourceStrings.GetString(902664552), this.DisplayText(view.Name));
                            viewsText = viewsText.Replace(ResourceStrings.GetString(902664857), this.GetPropertyValue(view.ExtendedProperties));
                        }
                    }
                }
                text = this.ReplaceSection(text, viewsText, ResourceStrings.GetString(902664541), ResourceStrings.GetString(902664514));
                this.statusLabel.Text = ResourceStrings.GetString(902664842);
                System.Windows.Forms.Application.DoEvents();
                var synonymTemplate = this.ExtractSection(text, ResourceStrings.GetString(902664867), ResourceStrings.GetString(902664907));
                var synonymsText = string.Empty;
                if (this.database.Synonyms.Count > 0)
                {
                    // Synonyms have no system-object check, so every synonym in the collection is
                    // listed.
                    foreach (Microsoft.SqlServer.Management.Smo.Synonym synonym in this.database.Synonyms)
                    {
                        synonymsText += synonymTemplate.Replace(ResourceStrings.GetString(902664948), this.DisplayText(synonym.Name));
                        synonymsText = synonymsText.Replace(ResourceStrings.GetString(902664728), this.GetPropertyValue(synonym.ExtendedProperties));
                    }
                }
                text = this.ReplaceSection(text, synonymsText, ResourceStrings.GetString(902664867), ResourceStrings.GetString(902664907));
                this.statusLabel.Text = ResourceStrings.GetString(902664716);
                System.Windows.Forms.Application.DoEvents();
                var procedureTemplate = this.ExtractSection(text, ResourceStrings.GetString(902664798), ResourceStrings.GetString(902664769));
                var proceduresText = string.Empty;
                if (this.database.StoredProcedures.Count > 0)
                {
                    foreach (Microsoft.SqlServer.Management.Smo.StoredProcedure storedProcedure in this.database.StoredProcedures)
                    {
                        if (!storedProcedure.IsSystemObject)
                        {
                            proceduresText += procedureTemplate.Replace(ResourceStrings.GetString(902664821), this.DisplayText(storedProcedure.Name));
                            proceduresText = proceduresText.Replace(ResourceStrings.GetString(902664804), this.GetPropertyValue(storedProcedure.ExtendedProperties));
                        }
                    }
                }
                text = this.ReplaceSection(text, proceduresText, ResourceStrings.GetString(902664798), ResourceStrings.GetString(902664769));
                this.statusLabel.Text = ResourceStrings.GetString(902665107);
                System.Windows.Forms.Application.DoEvents();
                var functionTemplate = this.ExtractSection(text, ResourceStrings.GetString(902665133), ResourceStrings.GetString(902665174));
                var functionsText = string.Empty;
                if (this.database.UserDefinedFunctions.Count > 0)
                {
                    foreach (Microsoft.SqlServer.Management.Smo.UserDefinedFunction userDefinedFunction in this.database.UserDefinedFunctions)
                    {
                        if (!userDefinedFunction.IsSystemObject)
                        {
                            functionsText += functionTemplate.Replace(ResourceStrings.GetString(902665200), this.DisplayText(userDefinedFunction.Name));
                            functionsText = functionsText.Replace(ResourceStrings.GetString(902665189), this.GetPropertyValue(userDefinedFunction.ExtendedProperties));
                        }
                    }
                }
                text = this.ReplaceSection(text, functionsText, ResourceStrings.GetString(902665133), ResourceStrings.GetString(902665174));
                this.statusLabel.Text = ResourceStrings.GetString(902664970);
                System.Windows.Forms.Application.DoEvents();
                var databaseTriggerTemplate = this.ExtractSection(text, ResourceStrings.GetString(902665052), ResourceStrings.GetString(902665031));
                var databaseTriggersText = string.Empty;
                if (this.database.Triggers.Count > 0)
                {
                    // Database-level DDL triggers take a different template and tokens from the
                    // table triggers above.
                    foreach (Microsoft.SqlServer.Management.Smo.DatabaseDdlTrigger databaseTrigger in this.database.Triggers)
                    {
                        if (!databaseTrigger.IsSystemObject)
                        {
                            databaseTriggersText += databaseTriggerTemplate.Replace(ResourceStrings.GetString(902665059), this.DisplayText(databaseTrigger.Name));
                            databaseTriggersText = databaseTriggersText.Replace(ResourceStrings.GetString(902671498), this.GetPropertyValue(databaseTrigger.ExtendedProperties));
                        }
                    }
                }
                text = this.ReplaceSection(text, databaseTriggersText, ResourceStrings.GetString(902665052), ResourceStrings.GetString(902665031));
                this.statusLabel.Text = ResourceStrings.GetString(902671537);
                System.Windows.Forms.Application.DoEvents();
                var typeTemplate = this.ExtractSection(text, ResourceStrings.GetString(902671555), ResourceStrings.GetString(902671599));
                var typesText = string.Empty;
                if (this.database.UserDefinedTypes.Count > 0)
                {
                    // User-defined types are all listed, with no system-object check.
                    foreach (Microsoft.SqlServer.Management.Smo.UserDefinedType userDefinedType in this.database.UserDefinedTypes)
                    {
                        typesText += typeTemplate.Replace(ResourceStrings.GetString(902671372), this.DisplayText(userDefinedType.Name));
                        typesText = typesText.Replace(ResourceStrings.GetString(902671412), this.GetPropertyValue(userDefinedType.ExtendedProperties));
                    }
                }
                text = this.ReplaceSection(text, typesText, ResourceStrings.GetString(902671555), ResourceStrings.GetString(902671599));
                this.statusLabel.Text = ResourceStrings.GetString(902671452);
                System.Windows.Forms.Application.DoEvents();
                var userTemplate = this.ExtractSection(text, ResourceStrings.GetString(902671474), ResourceStrings.GetString(902671463));
                var usersText = string.Empty;
                if (this.database.Users.Count > 0)
                {
                    foreach (Microsoft.SqlServer.Management.Smo.User user in this.database.Users)
                    {
                        if (!user.IsSystemObject)
                        {
                            usersText += userTemplate.Replace(ResourceStrings.GetString(902671757), this.DisplayText(user.Name));
                            // The user's LoginType enum value is written out by name through
                            // ToString.
                            usersText = usersText.Replace(ResourceStrings.GetString(902671806), user.LoginType.ToString());
                            usersText = usersText.Replace(ResourceStrings.GetString(902671776), this.GetPropertyValue(user.ExtendedProperties));
                        }
                    }
                }
                text = this.ReplaceSection(text, usersText, ResourceStrings.GetString(902671474), ResourceStrings.GetString(902671463));
                this.statusLabel.Text = ResourceStrings.GetString(902671825);
                System.Windows.Forms.Application.DoEvents();
                var roleTemplate = this.ExtractSection(text, ResourceStrings.GetString(902671863), ResourceStrings.GetString(902671644));
                var rolesText = string.Empty;
                if (this.database.Roles.Count > 0)
                {
                    foreach (Microsoft.SqlServer.Management.Smo.DatabaseRole databaseRole in this.database.Roles)
                    {
                        // Fixed roles and one role name, compared in lower case, are left out.
                        // CountUserObjects(DatabaseRoleCollection) applies the same test to
                        // produce the role count.
                        if (!databaseRole.IsFixedRole && databaseRole.Name.ToLower() != ResourceStrings.GetString(902671618))
                        {
                            rolesText += roleTemplate.Replace(ResourceStrings.GetString(902671679), this.DisplayText(databaseRole.Name));
                            rolesText = rolesText.Replace(ResourceStrings.GetString(902671648), this.GetPropertyValue(databaseRole.ExtendedProperties));
                        }
                    }
                }

                text = this.ReplaceSection(text, rolesText, ResourceStrings.GetString(902671863), ResourceStrings.GetString(902671644));
                // The reader is disposed here, on the success path only.
                textReader.Dispose();
                this.statusLabel.Text = string.Empty;
                System.Windows.Forms.Application.DoEvents();
                // The cursor goes back to normal before the preview dialog opens.
                SqlHelpers.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
                System.Text.Encoding encoding;
                // Maps each of the 7 entries of the encoding box (0-6) to an Encoding. Index 0 and no
                // selection give Encoding.Default, the system ANSI code page.
                switch (this.encodingComboBox.SelectedIndex)
                {
                    case 0:
                        encoding = System.Text.Encoding.Default;
                        break;
                    case 1:
                        encoding = System.Text.Encoding.ASCII;
                        break;
                    case 2:
                        encoding = System.Text.Encoding.BigEndianUnicode;
                        break;
                    case 3:
                        encoding = System.Text.Encoding.Unicode;
                        break;
                    case 4:
                        encoding = System.Text.Encoding.UTF32;
                        break;
                    case 5:
                        encoding = System.Text.Encoding.UTF7;
                        break;
                    case 6:
                        encoding = System.Text.Encoding.UTF8;
                        break;
                    default:
                        encoding = System.Text.Encoding.Default;
                        break;
                }
                // One last token is stripped from the whole text before the preview. The database
                // name and the chosen encoding go along with the text, and ShowDialog blocks until
                // the preview is closed.
                var previewForm = new HtmlPreviewForm(text.Replace(ResourceStrings.GetString(902666629), string.Empty), this.databaseComboBox.Text, encoding);
                previewForm.ShowDialog();
            }
            catch (System.Exception exception)
            {
                // On failure the parent cursor is reset here, because the success path resets it
                // only near the end. The inner exception's message is preferred when one exists.
                SqlHelpers.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
                if (exception.InnerException != null)
                {
                    SqlHelpers.ShowError(exception.InnerException.Message);
                }
                else
                {
                    SqlHelpers.ShowError(exception.Message);
                }
            }
        }
    }

    /// <summary>
    /// Returns s trimmed, or a fixed resource string when s is empty or only white space. For "
    /// dbo  " it returns "dbo".
    /// </summary>
    string DisplayText(string s)
    {
        if (s.Trim().Length == 0)
        {
            return ResourceStrings.GetString(902671697);
        }
        return s.Trim();
    }

    /// <summary>
    /// Looks up the extended property whose name is in the text box and returns its value as text,
    /// or an empty string when the collection has no such property. GetPropertyName is called
    /// twice, and either call may reset a blank box to the default name.
    /// </summary>
    string GetPropertyValue(
        Microsoft.SqlServer.Management.Smo.ExtendedPropertyCollection ep)
    {
        if (ep.Contains(this.GetPropertyName()))
        {
            return ep[this.GetPropertyName()].Value.ToString();
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the text between the end of the first startTag and the start of the first endTag,
    /// with both tags left out. With s "a[S]xy[E]b" it returns "xy". Both searches run from the
    /// start of s, so the end tag must not appear before the start tag.
    /// </summary>
    string ExtractSection(
        string s,
        string startTag,
        string endTag)
    {
        var num = s.IndexOf(startTag) + startTag.Length;
        var num2 = s.IndexOf(endTag);
        return s.Substring(num, num2 - num);
    }

    /// <summary>
    /// Replaces everything from the first customStart through the end of the first customEnd, both
    /// tags included, with toReplace. With s "a[S]x[E]b" and toReplace "y" the result is "ayb". An
    /// empty toReplace removes the section and its tags.
    /// </summary>
    string ReplaceSection(
        string s,
        string toReplace,
        string customStart,
        string customEnd)
    {
        var num = s.IndexOf(customStart);
        var num2 = s.IndexOf(customEnd);
        return s.Substring(0, num) + toReplace + s.Substring(num2 + customEnd.Length);
    }

    /// <summary>
    /// Counts the triggers that are not system objects. The overloads below apply the same test to
    /// other SMO collections, except the role overload, which tests IsFixedRole and a name instead.
    /// </summary>
    int CountUserObjects(
        Microsoft.SqlServer.Management.Smo.TriggerCollection tg)
    {
        var num = 0;
        foreach (Microsoft.SqlServer.Management.Smo.Trigger trigger in tg)
        {
            if (!trigger.IsSystemObject)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// The same count for indexes, used for each table's index count token.
    /// </summary>
    int CountUserObjects(
        Microsoft.SqlServer.Management.Smo.IndexCollection ic)
    {
        var num = 0;
        foreach (Microsoft.SqlServer.Management.Smo.Index index in ic)
        {
            if (!index.IsSystemObject)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// The same count for user-defined functions, used for the database-wide function count token.
    /// </summary>
    int CountUserObjects(
        Microsoft.SqlServer.Management.Smo.UserDefinedFunctionCollection udfc)
    {
        var num = 0;
        foreach (Microsoft.SqlServer.Management.Smo.UserDefinedFunction userDefinedFunction in udfc)
        {
            if (!userDefinedFunction.IsSystemObject)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// The same count for views.
    /// </summary>
    int CountUserObjects(
        Microsoft.SqlServer.Management.Smo.ViewCollection vc)
    {
        var num = 0;
        foreach (Microsoft.SqlServer.Management.Smo.View view in vc)
        {
            if (!view.IsSystemObject)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// The same count for database-level DDL triggers.
    /// </summary>
    int CountUserObjects(
        Microsoft.SqlServer.Management.Smo.DatabaseDdlTriggerCollection s)
    {
        var num = 0;
        foreach (Microsoft.SqlServer.Management.Smo.DatabaseDdlTrigger trigger in s)
        {
            if (!trigger.IsSystemObject)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Counts roles that are not fixed and whose lower-cased name differs from one resource string.
    /// The same test selects roles for the report and for the list.
    /// </summary>
    int CountUserObjects(
        Microsoft.SqlServer.Management.Smo.DatabaseRoleCollection drc)
    {
        var num = 0;
        foreach (Microsoft.SqlServer.Management.Smo.DatabaseRole databaseRole in drc)
        {
            if (!databaseRole.IsFixedRole && databaseRole.Name.ToLower() != ResourceStrings.GetString(902671618))
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// The same count for database users.
    /// </summary>
    int CountUserObjects(
        Microsoft.SqlServer.Management.Smo.UserCollection uc)
    {
        var num = 0;
        foreach (Microsoft.SqlServer.Management.Smo.User user in uc)
        {
            if (!user.IsSystemObject)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// The same count for stored procedures.
    /// </summary>
    int CountUserObjects(
        Microsoft.SqlServer.Management.Smo.StoredProcedureCollection sp)
    {
        var num = 0;
        foreach (Microsoft.SqlServer.Management.Smo.StoredProcedure storedProcedure in sp)
        {
            if (!storedProcedure.IsSystemObject)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Returns true when o is not null. For null it resets this control's cursor, shows message and
    /// returns false. Every caller in RefreshObjectList then returns at once, leaving the rows
    /// added so far in the list.
    /// </summary>
    bool CheckNotNull(
        object o,
        string message)
    {
        if (o == null)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
            SqlHelpers.ShowError(message);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Rebuilds the list for the current database from scratch, applying the type and property
    /// filters. A type applies when the type box is at index 0 or its text equals that type's
    /// resource string. An object is kept when All is checked, or when its extended properties lack
    /// or hold the property name, matching the chosen button. Tables are walked once, and their
    /// columns, triggers and indexes are read inside that same pass.
    /// </summary>
    void RefreshObjectList()
    {
        // With the placeholder database the list is only cleared.
        if (this.databaseComboBox.SelectedIndex == 0)
        {
            this.objectListView.Items.Clear();
            return;
        }
        try
        {
            this.objectListView.Items.Clear();
            var database = this.database;
            // SuspendLayout holds layout while many rows are added; ResumeLayout follows at the
            // end of the normal path.
            this.objectListView.SuspendLayout();
            if (this.objectTypeComboBox.SelectedIndex == 0 || this.objectTypeComboBox.Text == ResourceStrings.GetString(902662674))
            {
                if (this.allRadioButton.Checked || (this.withoutPropertyRadioButton.Checked && !database.ExtendedProperties.Contains(this.GetPropertyName())) || (this.withPropertyRadioButton.Checked && database.ExtendedProperties.Contains(this.GetPropertyName())))
                {
                    var item = new System.Windows.Forms.ListViewItem();
                    // The Tag holds the collection itself, which ObjectListView_DoubleClick hands
                    // to the property dialog.
                    item.Tag = database.ExtendedProperties;
                    item.Text = ResourceStrings.GetString(902662674);
                    item.SubItems.Add(database.Name);
                    item.SubItems.Add(string.Empty);
                    this.objectListView.Items.Add(item);
                }
            }
            this.statusLabel.Text = ResourceStrings.GetString(902671693);
            System.Windows.Forms.Application.DoEvents();
            // Tables are enumerated even when only a non-table type is chosen, because the column,
            // trigger and index checks sit inside this loop.
            if (!this.CheckNotNull(database.Tables, ResourceStrings.GetString(902671735)))
            {
                return;
            }
            // A 1-based position used only in the null message.
            var tableNumber = 0;
            foreach (Microsoft.SqlServer.Management.Smo.Table table in database.Tables)
            {
                tableNumber++;
                if (!this.CheckNotNull(table, ResourceStrings.GetString(902672054) + tableNumber + ResourceStrings.GetString(902672093)))
                {
                    return;
                }
                if (this.objectTypeComboBox.SelectedIndex == 0 || this.objectTypeComboBox.Text == ResourceStrings.GetString(902661384))
                {
                    // Table rows show only user tables.
                    if (!table.IsSystemObject)
                    {
                        if (this.allRadioButton.Checked || (this.withoutPropertyRadioButton.Checked && !table.ExtendedProperties.Contains(this.GetPropertyName())) || (this.withPropertyRadioButton.Checked && table.ExtendedProperties.Contains(this.GetPropertyName())))
                        {
                            var item = new System.Windows.Forms.ListViewItem();
                            item.Tag = table.ExtendedProperties;
                            item.Text = ResourceStrings.GetString(902661419);
                            item.SubItems.Add(table.Name);
                            item.SubItems.Add(string.Empty);
                            this.objectListView.Items.Add(item);
                        }
                    }
                    // DoEvents lets queued window messages run between objects, so the form keeps
                    // repainting during a long walk.
                    System.Windows.Forms.Application.DoEvents();
                }
                System.Windows.Forms.Application.DoEvents();
                if (this.objectTypeComboBox.SelectedIndex == 0 || this.objectTypeComboBox.Text == ResourceStrings.GetString(902661610))
                {
                    // The null check on the column collection runs only when columns are wanted.
                    if (!this.CheckNotNull(table.Columns, ResourceStrings.GetString(902672102)))
                    {
                        return;
                    }
                    var columnNumber = 0;
                    foreach (Microsoft.SqlServer.Management.Smo.Column column in table.Columns)
                    {
                        columnNumber++;
                        if (!this.CheckNotNull(column, ResourceStrings.GetString(902671910) + columnNumber + ResourceStrings.GetString(902671957) + table.Name + ResourceStrings.GetString(902672093)))
                        {
                            return;
                        }
                        if (this.allRadioButton.Checked || (this.withoutPropertyRadioButton.Checked && !column.ExtendedProperties.Contains(this.GetPropertyName())) || (this.withPropertyRadioButton.Checked && column.ExtendedProperties.Contains(this.GetPropertyName())))
                        {
                            var item = new System.Windows.Forms.ListViewItem();
                            item.Tag = column.ExtendedProperties;
                            item.Text = ResourceStrings.GetString(902671992);
                            item.SubItems.Add(column.Name);
                            // Column, trigger and index rows carry the owning table's name in the
                            // parent column; other rows leave it empty.
                            item.SubItems.Add(table.Name);
                            this.objectListView.Items.Add(item);
                        }
                        System.Windows.Forms.Application.DoEvents();
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
                if (this.objectTypeComboBox.SelectedIndex == 0 || this.objectTypeComboBox.Text == ResourceStrings.GetString(902671989))
                {
                    if (!this.CheckNotNull(table.Triggers, ResourceStrings.GetString(902671972)))
                    {
                        return;
                    }
                    var triggerNumber = 0;
                    foreach (Microsoft.SqlServer.Management.Smo.Trigger trigger in table.Triggers)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        triggerNumber++;
                        if (!this.CheckNotNull(trigger, ResourceStrings.GetString(902672293) + triggerNumber + ResourceStrings.GetString(902671957) + table.Name + ResourceStrings.GetString(902672093)))
                        {
                            return;
                        }
                        if (!trigger.IsSystemObject)
                        {
                            if (this.allRadioButton.Checked || (this.withoutPropertyRadioButton.Checked && !trigger.ExtendedProperties.Contains(this.GetPropertyName())) || (this.withPropertyRadioButton.Checked && trigger.ExtendedProperties.Contains(this.GetPropertyName())))
                            {
                                var item = new System.Windows.Forms.ListViewItem();
                                item.Tag = trigger.ExtendedProperties;
                                item.Text = ResourceStrings.GetString(902672341);
                                item.SubItems.Add(trigger.Name);
                                item.SubItems.Add(table.Name);
                                this.objectListView.Items.Add(item);
                            }
                        }
                        System.Windows.Forms.Application.DoEvents();
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
                if (this.objectTypeComboBox.SelectedIndex == 0 || this.objectTypeComboBox.Text == ResourceStrings.GetString(902672323))
                {
                    if (!this.CheckNotNull(table.Indexes, ResourceStrings.GetString(902672369)))
                    {
                        return;
                    }
                    var indexNumber = 0;
                    foreach (Microsoft.SqlServer.Management.Smo.Index index in table.Indexes)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        indexNumber++;
                        if (!this.CheckNotNull(index, ResourceStrings.GetString(902672177) + indexNumber + ResourceStrings.GetString(902671957) + table.Name + ResourceStrings.GetString(902672093)))
                        {
                            return;
                        }
                        if (!index.IsSystemObject)
                        {
                            if (this.allRadioButton.Checked || (this.withoutPropertyRadioButton.Checked && !index.ExtendedProperties.Contains(this.GetPropertyName())) || (this.withPropertyRadioButton.Checked && index.ExtendedProperties.Contains(this.GetPropertyName())))
                            {
                                var item = new System.Windows.Forms.ListViewItem();
                                item.Tag = index.ExtendedProperties;
                                item.Text = ResourceStrings.GetString(902672175);
                                item.SubItems.Add(index.Name);
                                item.SubItems.Add(table.Name);
                                this.objectListView.Items.Add(item);
                            }
                        }
                        System.Windows.Forms.Application.DoEvents();
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            // Views come after the table pass and each has its own status message; the sections
            // that follow use the same shape.
            if (this.objectTypeComboBox.SelectedIndex == 0 || this.objectTypeComboBox.Text == ResourceStrings.GetString(902661550))
            {
                this.statusLabel.Text = ResourceStrings.GetString(902672219);
                System.Windows.Forms.Application.DoEvents();
                if (!this.CheckNotNull(database.Views, ResourceStrings.GetString(902672196)))
                {
                    return;
                }
                var count = 0;
                foreach (Microsoft.SqlServer.Management.Smo.View view in database.Views)
                {
                    System.Windows.Forms.Application.DoEvents();
                    count++;
                    if (!this.CheckNotNull(view, ResourceStrings.GetString(902670466) + count + ResourceStrings.GetString(902672093)))
                    {
                        return;
                    }
                    if (!view.IsSystemObject)
                    {
                        if (this.allRadioButton.Checked || (this.withoutPropertyRadioButton.Checked && !view.ExtendedProperties.Contains(this.GetPropertyName())) || (this.withPropertyRadioButton.Checked && view.ExtendedProperties.Contains(this.GetPropertyName())))
                        {
                            var item = new System.Windows.Forms.ListViewItem();
                            item.Tag = view.ExtendedProperties;
                            item.Text = ResourceStrings.GetString(902670527);
                            item.SubItems.Add(view.Name);
                            item.SubItems.Add(string.Empty);
                            this.objectListView.Items.Add(item);
                        }
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            if (this.objectTypeComboBox.SelectedIndex == 0 || this.objectTypeComboBox.Text == ResourceStrings.GetString(902670506))
            {
                this.statusLabel.Text = ResourceStrings.GetString(902670553);
                System.Windows.Forms.Application.DoEvents();
                if (!this.CheckNotNull(database.Synonyms, ResourceStrings.GetString(902670533)))
                {
                    return;
                }
                var count = 0;
                foreach (Microsoft.SqlServer.Management.Smo.Synonym synonym in database.Synonyms)
                {
                    System.Windows.Forms.Application.DoEvents();
                    count++;
                    if (!this.CheckNotNull(synonym, ResourceStrings.GetString(902670342) + count + ResourceStrings.GetString(902672093)))
                    {
                        return;
                    }
                    // Synonyms have no system-object check here, so every synonym passing the
                    // property filter is listed.
                    if (this.allRadioButton.Checked || (this.withoutPropertyRadioButton.Checked && !synonym.ExtendedProperties.Contains(this.GetPropertyName())) || (this.withPropertyRadioButton.Checked && synonym.ExtendedProperties.Contains(this.GetPropertyName())))
                    {
                        var item = new System.Windows.Forms.ListViewItem();
                        item.Tag = synonym.ExtendedProperties;
                        item.Text = ResourceStrings.GetString(902670390);
                        item.SubItems.Add(synonym.Name);
                        item.SubItems.Add(string.Empty);
                        this.objectListView.Items.Add(item);
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            if (this.objectTypeComboBox.SelectedIndex == 0 || this.objectTypeComboBox.Text == ResourceStrings.GetString(902661211))
            {
                this.statusLabel.Text = ResourceStrings.GetString(902670372);
                System.Windows.Forms.Application.DoEvents();
                if (!this.CheckNotNull(database.StoredProcedures, ResourceStrings.GetString(902670457)))
                {
                    return;
                }
                var count = 0;
                foreach (Microsoft.SqlServer.Management.Smo.StoredProcedure storedProcedure in database.StoredProcedures)
                {
                    System.Windows.Forms.Application.DoEvents();
                    count++;
                    if (!this.CheckNotNull(storedProcedure, ResourceStrings.GetString(902670770) + count + ResourceStrings.GetString(902672093)))
                    {
                        return;
                    }
                    if (!storedProcedure.IsSystemObject)
                    {
                        if (this.allRadioButton.Checked || (this.withoutPropertyRadioButton.Checked && !storedProcedure.ExtendedProperties.Contains(this.GetPropertyName())) || (this.withPropertyRadioButton.Checked && storedProcedure.ExtendedProperties.Contains(this.GetPropertyName())))
                        {
                            var item = new System.Windows.Forms.ListViewItem();
                            item.Tag = storedProcedure.ExtendedProperties;
                            item.Text = ResourceStrings.GetString(902670810);
                            item.SubItems.Add(storedProcedure.Name);
                            item.SubItems.Add(string.Empty);
                            this.objectListView.Items.Add(item);
                        }
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
                System.Windows.Forms.Application.DoEvents();
            }
            if (this.objectTypeComboBox.SelectedIndex == 0 || this.objectTypeComboBox.Text == ResourceStrings.GetString(902661238))
            {
                this.statusLabel.Text = ResourceStrings.GetString(902670785);
                System.Windows.Forms.Application.DoEvents();
                if (!this.CheckNotNull(database.UserDefinedFunctions, ResourceStrings.GetString(902670830)))
                {
                    return;
                }
                var count = 0;
                foreach (Microsoft.SqlServer.Management.Smo.UserDefinedFunction userDefinedFunction in database.UserDefinedFunctions)
                {
                    System.Windows.Forms.Application.DoEvents();
                    count++;
                    if (!this.CheckNotNull(userDefinedFunction, ResourceStrings.GetString(902670683) + count + ResourceStrings.GetString(902672093)))
                    {
                        return;
                    }
                    if (!userDefinedFunction.IsSystemObject)
                    {
                        if (this.allRadioButton.Checked || (this.withoutPropertyRadioButton.Checked && !userDefinedFunction.ExtendedProperties.Contains(this.GetPropertyName())) || (this.withPropertyRadioButton.Checked && userDefinedFunction.ExtendedProperties.Contains(this.GetPropertyName())))
                        {
                            var item = new System.Windows.Forms.ListViewItem();
                            item.Tag = userDefinedFunction.ExtendedProperties;
                            item.Text = ResourceStrings.GetString(902670663);
                            item.SubItems.Add(userDefinedFunction.Name);
                            item.SubItems.Add(string.Empty);
                            this.objectListView.Items.Add(item);
                        }
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
                System.Windows.Forms.Application.DoEvents();
            }
            System.Windows.Forms.Application.DoEvents();
            if (this.objectTypeComboBox.SelectedIndex == 0 || this.objectTypeComboBox.Text == ResourceStrings.GetString(902661126))
            {
                this.statusLabel.Text = ResourceStrings.GetString(902670710);
                System.Windows.Forms.Application.DoEvents();
                if (!this.CheckNotNull(database.Triggers, ResourceStrings.GetString(902671972)))
                {
                    return;
                }
                var count = 0;
                foreach (Microsoft.SqlServer.Management.Smo.DatabaseDdlTrigger databaseTrigger in database.Triggers)
                {
                    System.Windows.Forms.Application.DoEvents();
                    count++;
                    if (!this.CheckNotNull(databaseTrigger, ResourceStrings.GetString(902672293) + count + ResourceStrings.GetString(902672093)))
                    {
                        return;
                    }
                    if (!databaseTrigger.IsSystemObject)
                    {
                        if (this.allRadioButton.Checked || (this.withoutPropertyRadioButton.Checked && !databaseTrigger.ExtendedProperties.Contains(this.GetPropertyName())) || (this.withPropertyRadioButton.Checked && databaseTrigger.ExtendedProperties.Contains(this.GetPropertyName())))
                        {
                            var item = new System.Windows.Forms.ListViewItem();
                            item.Tag = databaseTrigger.ExtendedProperties;
                            item.Text = ResourceStrings.GetString(902670987);
                            item.SubItems.Add(databaseTrigger.Name);
                            item.SubItems.Add(string.Empty);
                            this.objectListView.Items.Add(item);
                        }
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
                System.Windows.Forms.Application.DoEvents();
            }
            System.Windows.Forms.Application.DoEvents();
            if (this.objectTypeComboBox.SelectedIndex == 0 || this.objectTypeComboBox.Text == ResourceStrings.GetString(902661527))
            {
                this.statusLabel.Text = ResourceStrings.GetString(902671026);
                System.Windows.Forms.Application.DoEvents();
                if (!this.CheckNotNull(database.UserDefinedTypes, ResourceStrings.GetString(902671063)))
                {
                    return;
                }
                var count = 0;
                foreach (Microsoft.SqlServer.Management.Smo.UserDefinedType userDefinedType in database.UserDefinedTypes)
                {
                    System.Windows.Forms.Application.DoEvents();
                    count++;
                    if (!this.CheckNotNull(userDefinedType, ResourceStrings.GetString(902670848) + count + ResourceStrings.GetString(902672093)))
                    {
                        return;
                    }
                    // User-defined types likewise skip only on the property filter.
                    if (this.allRadioButton.Checked || (this.withoutPropertyRadioButton.Checked && !userDefinedType.ExtendedProperties.Contains(this.GetPropertyName())) || (this.withPropertyRadioButton.Checked && userDefinedType.ExtendedProperties.Contains(this.GetPropertyName())))
                    {
                        var item = new System.Windows.Forms.ListViewItem();
                        item.Tag = userDefinedType.ExtendedProperties;
                        item.Text = ResourceStrings.GetString(902670888);
                        item.SubItems.Add(userDefinedType.Name);
                        item.SubItems.Add(string.Empty);
                        this.objectListView.Items.Add(item);
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
                System.Windows.Forms.Application.DoEvents();
            }
            if (this.objectTypeComboBox.SelectedIndex == 0 || this.objectTypeComboBox.Text == ResourceStrings.GetString(902670943))
            {
                this.statusLabel.Text = ResourceStrings.GetString(902670923);
                System.Windows.Forms.Application.DoEvents();
                if (!this.CheckNotNull(database.Users, ResourceStrings.GetString(902670964)))
                {
                    return;
                }
                var count = 0;
                foreach (Microsoft.SqlServer.Management.Smo.User user in database.Users)
                {
                    System.Windows.Forms.Application.DoEvents();
                    count++;
                    if (!this.CheckNotNull(user, ResourceStrings.GetString(902671282) + count + ResourceStrings.GetString(902672093)))
                    {
                        return;
                    }
                    if (!user.IsSystemObject)
                    {
                        if (this.allRadioButton.Checked || (this.withoutPropertyRadioButton.Checked && !user.ExtendedProperties.Contains(this.GetPropertyName())) || (this.withPropertyRadioButton.Checked && user.ExtendedProperties.Contains(this.GetPropertyName())))
                        {
                            var item = new System.Windows.Forms.ListViewItem();
                            item.Tag = user.ExtendedProperties;
                            item.Text = ResourceStrings.GetString(902662657);
                            item.SubItems.Add(user.Name);
                            item.SubItems.Add(string.Empty);
                            this.objectListView.Items.Add(item);
                        }
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            System.Windows.Forms.Application.DoEvents();
            if (this.objectTypeComboBox.SelectedIndex == 0 || this.objectTypeComboBox.Text == ResourceStrings.GetString(902671279))
            {
                this.statusLabel.Text = ResourceStrings.GetString(902671323);
                System.Windows.Forms.Application.DoEvents();
                if (!this.CheckNotNull(database.Roles, ResourceStrings.GetString(902671300)))
                {
                    return;
                }
                var count = 0;
                foreach (Microsoft.SqlServer.Management.Smo.DatabaseRole databaseRole in database.Roles)
                {
                    System.Windows.Forms.Application.DoEvents();
                    count++;
                    if (!this.CheckNotNull(databaseRole, ResourceStrings.GetString(902671106) + count + ResourceStrings.GetString(902672093)))
                    {
                        return;
                    }
                    // Fixed roles are skipped first. The name test below leaves out the same
                    // single role that the report leaves out.
                    if (!databaseRole.IsFixedRole)
                    {
                        if (this.allRadioButton.Checked || (this.withoutPropertyRadioButton.Checked && !databaseRole.ExtendedProperties.Contains(this.GetPropertyName())) || (this.withPropertyRadioButton.Checked && databaseRole.ExtendedProperties.Contains(this.GetPropertyName())))
                        {
                            if (databaseRole.Name.ToLower() != ResourceStrings.GetString(902671618))
                            {
                                var item = new System.Windows.Forms.ListViewItem();
                                item.Tag = databaseRole.ExtendedProperties;
                                item.Text = ResourceStrings.GetString(902671167);
                                item.SubItems.Add(databaseRole.Name);
                                item.SubItems.Add(string.Empty);
                                this.objectListView.Items.Add(item);
                            }
                        }
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            // The status text is cleared and layout resumed only when the walk finishes without an
            // early return or an exception.
            this.statusLabel.Text = string.Empty;
            this.objectListView.ResumeLayout();
        }
        catch (System.Exception exception)
        {
            // Errors prefer the inner exception's message. The cursor reset here and after the try
            // acts on the parent form.
            System.Windows.Forms.Application.DoEvents();
            SqlHelpers.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
            if (exception.InnerException != null)
            {
                SqlHelpers.ShowError(exception.InnerException.Message);
            }
            else
            {
                SqlHelpers.ShowError(exception.Message);
            }
        }
        System.Windows.Forms.Application.DoEvents();
        SqlHelpers.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
    }

    /// <summary>
    /// Looks up the chosen database by name on the primary server and then rebuilds the list. A
    /// failed lookup is reported with a resource prefix, and the list is still refreshed using the
    /// previous database value.
    /// </summary>
    void DatabaseComboBox_SelectedIndexChanged(
        object sender,
        System.EventArgs e)
    {
        System.Windows.Forms.Application.DoEvents();
        try
        {
            this.database = SqlHelpers.GetPrimaryServer().Databases[this.databaseComboBox.Text];
        }
        catch (System.Exception exception)
        {
            SqlHelpers.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
            if (exception.InnerException != null)
            {
                SqlHelpers.ShowError(ResourceStrings.GetString(902671146) + exception.InnerException.Message);
            }
            else
            {
                SqlHelpers.ShowError(ResourceStrings.GetString(902671146) + exception.Message);
            }
        }
        this.RefreshObjectList();
    }

    /// <summary>
    /// All three filter buttons share this handler. It rebuilds the whole list from the server
    /// objects rather than filtering the rows already shown.
    /// </summary>
    void FilterRadioButton_Click(
        object sender,
        System.EventArgs e)
    {
        System.Windows.Forms.Application.DoEvents();
        this.RefreshObjectList();
    }

    /// <summary>
    /// Opens the property editor for the row's extended properties. MultiSelect is off, so
    /// SelectedItems[0] is the one chosen row. Afterwards the row is removed if the edit made it
    /// fail the active filter: no content under the with-property button, or content under the
    /// without-property button. With All checked, every row stays.
    /// </summary>
    void ObjectListView_DoubleClick(
        object sender,
        System.EventArgs e)
    {
        var extendedProperties = (Microsoft.SqlServer.Management.Smo.ExtendedPropertyCollection)this.objectListView.SelectedItems[0].Tag;
        if (extendedProperties == null)
        {
            return;
        }
        var extendedPropertyDialog = new ExtendedPropertyDialog(extendedProperties, this.GetPropertyName());
        extendedPropertyDialog.ShowDialog();
        if (this.withPropertyRadioButton.Checked && !extendedPropertyDialog.HasContent)
        {
            this.objectListView.SelectedItems[0].Remove();
        }
        if (this.withoutPropertyRadioButton.Checked && extendedPropertyDialog.HasContent)
        {
            this.objectListView.SelectedItems[0].Remove();
        }
    }

    /// <summary>
    /// Changing the object type rebuilds the list for the current database.
    /// </summary>
    void ObjectTypeComboBox_SelectedIndexChanged(
        object sender,
        System.EventArgs e)
    {
        this.RefreshObjectList();
    }

    /// <summary>
    /// Opens the application folder, where LoadTemplates looks for templates, through the shell.
    /// Errors are shown as messages, not thrown.
    /// </summary>
    void OpenFolderLinkLabel_LinkClicked(
        object sender,
        System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath);
        }
        catch (System.Exception exception)
        {
            SqlHelpers.ShowError(exception.Message);
        }
    }

    /// <summary>
    /// Starts the program named by a resource string on the selected template's full path, wrapped
    /// in quotes so a path with spaces stays one argument. The path is read from templateFiles at
    /// the box's index, which relies on the two being filled together.
    /// </summary>
    void EditTemplateLinkLabel_LinkClicked(
        object sender,
        System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            System.Diagnostics.Process.Start(ResourceStrings.GetString(902666903), "\"" + this.templateFiles[this.templateComboBox.SelectedIndex] + "\"");
        }
        catch (System.Exception exception)
        {
            SqlHelpers.ShowError(exception.Message);
        }
    }

    /// <summary>
    /// Exposes the control's Name as its title for the view interface.
    /// </summary>
    public string ContentTitle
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
    /// Setting visibility also docks the control to fill its parent, so a shown view takes up the
    /// whole host area.
    /// </summary>
    public bool IsContentVisible
    {
        get
        {
            return this.Visible;
        }
        set
        {
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Visible = value;
        }
    }

    /// <summary>
    /// Method forms of the title and visibility properties, for callers of the view interface.
    /// </summary>
    public string ToolStripBtnText() { return ContentTitle; }

    public void ToolStripBtnText(string tag) { ContentTitle = tag; }

    public void IsSelected(bool selected) { IsContentVisible = selected; }

    /// <summary>
    /// Returns the trimmed property name. When the box is blank, the default resource name is
    /// written back into it first, so later reads and the saved setting see that default.
    /// </summary>
    string GetPropertyName()
    {
        if (this.propertyNameTextBox.Text.Trim() == string.Empty)
        {
            this.propertyNameTextBox.Text = ResourceStrings.GetString(902667145);
        }
        return this.propertyNameTextBox.Text.Trim();
    }

    /// <summary>
    /// Disposes the designer container when disposing from code; the base class handles the child
    /// controls.
    /// </summary>
    protected override void Dispose(
        bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out the controls and wires their events. Two item orders here are relied on
    /// elsewhere: the seven encoding entries match the switch in GenerateButton_Click by index, and
    /// the first type entry stands for every type while the rest use the resource strings
    /// RefreshObjectList compares with. The three radio buttons share one click handler, All starts
    /// checked, and the object list allows one selection so its double-click handler can take
    /// SelectedItems[0].
    /// </summary>
    void InitializeComponent()
    {
        this.optionsPanel = new System.Windows.Forms.Panel();
        this.propertyNameTextBox = new System.Windows.Forms.TextBox();
        this.propertyLabel = new System.Windows.Forms.Label();
        this.encodingLabel = new System.Windows.Forms.Label();
        this.encodingComboBox = new System.Windows.Forms.ComboBox();
        this.templateLabel = new System.Windows.Forms.Label();
        this.typeLabel = new System.Windows.Forms.Label();
        this.databaseLabel = new System.Windows.Forms.Label();
        this.editTemplateLinkLabel = new System.Windows.Forms.LinkLabel();
        this.openFolderLinkLabel = new System.Windows.Forms.LinkLabel();
        this.generateButton = new System.Windows.Forms.Button();
        this.generateHintLabel = new System.Windows.Forms.Label();
        this.templateComboBox = new System.Windows.Forms.ComboBox();
        this.filterHintLabel = new System.Windows.Forms.Label();
        this.templateHintLabel = new System.Windows.Forms.Label();
        this.withoutPropertyRadioButton = new System.Windows.Forms.RadioButton();
        this.withPropertyRadioButton = new System.Windows.Forms.RadioButton();
        this.allRadioButton = new System.Windows.Forms.RadioButton();
        this.objectTypeComboBox = new System.Windows.Forms.ComboBox();
        this.databaseComboBox = new System.Windows.Forms.ComboBox();
        this.typeColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.objectListView = new System.Windows.Forms.ListView();
        this.parentColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.spacerPanel = new System.Windows.Forms.Panel();
        this.statusPanel = new System.Windows.Forms.Panel();
        this.statusLabel = new System.Windows.Forms.Label();
        this.statusLinePanel = new System.Windows.Forms.Panel();
        this.optionsPanel.SuspendLayout();
        this.statusPanel.SuspendLayout();
        base.SuspendLayout();

        this.optionsPanel.BackColor = System.Drawing.Color.White;
        this.optionsPanel.Controls.Add(this.propertyNameTextBox);
        this.optionsPanel.Controls.Add(this.propertyLabel);
        this.optionsPanel.Controls.Add(this.encodingLabel);
        this.optionsPanel.Controls.Add(this.encodingComboBox);
        this.optionsPanel.Controls.Add(this.templateLabel);
        this.optionsPanel.Controls.Add(this.typeLabel);
        this.optionsPanel.Controls.Add(this.databaseLabel);
        this.optionsPanel.Controls.Add(this.editTemplateLinkLabel);
        this.optionsPanel.Controls.Add(this.openFolderLinkLabel);
        this.optionsPanel.Controls.Add(this.generateButton);
        this.optionsPanel.Controls.Add(this.generateHintLabel);
        this.optionsPanel.Controls.Add(this.templateComboBox);
        this.optionsPanel.Controls.Add(this.filterHintLabel);
        this.optionsPanel.Controls.Add(this.templateHintLabel);
        this.optionsPanel.Controls.Add(this.withoutPropertyRadioButton);
        this.optionsPanel.Controls.Add(this.withPropertyRadioButton);
        this.optionsPanel.Controls.Add(this.allRadioButton);
        this.optionsPanel.Controls.Add(this.objectTypeComboBox);
        this.optionsPanel.Controls.Add(this.databaseComboBox);
        this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.optionsPanel.Location = new System.Drawing.Point(3, 3);
        this.optionsPanel.Name = ResourceStrings.GetString(902663619);
        this.optionsPanel.Size = new System.Drawing.Size(896, 112);
        this.optionsPanel.TabIndex = 18;

        this.propertyNameTextBox.Location = new System.Drawing.Point(448, 67);
        this.propertyNameTextBox.Name = ResourceStrings.GetString(902671187);
        this.propertyNameTextBox.Size = new System.Drawing.Size(133, 20);
        this.propertyNameTextBox.TabIndex = 58;

        this.propertyLabel.AutoSize = true;
        this.propertyLabel.Location = new System.Drawing.Point(385, 69);
        this.propertyLabel.Name = ResourceStrings.GetString(902671168);
        this.propertyLabel.Size = new System.Drawing.Size(54, 13);
        this.propertyLabel.TabIndex = 57;
        this.propertyLabel.Text = ResourceStrings.GetString(902671229);
        this.propertyLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        this.encodingLabel.AutoSize = true;
        this.encodingLabel.Location = new System.Drawing.Point(384, 43);
        this.encodingLabel.Name = ResourceStrings.GetString(902671212);
        this.encodingLabel.Size = new System.Drawing.Size(52, 13);
        this.encodingLabel.TabIndex = 56;
        this.encodingLabel.Text = ResourceStrings.GetString(902669465);
        this.encodingLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        this.encodingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.encodingComboBox.FormattingEnabled = true;
        this.encodingComboBox.Items.AddRange(new object[]
        {
            ResourceStrings.GetString(902669448),
            ResourceStrings.GetString(902669446),
            ResourceStrings.GetString(902669490),
            ResourceStrings.GetString(902669474),
            ResourceStrings.GetString(902669520),
            ResourceStrings.GetString(902669516),
            ResourceStrings.GetString(902669511)
        });
        this.encodingComboBox.Location = new System.Drawing.Point(448, 39);
        this.encodingComboBox.Name = ResourceStrings.GetString(902669554);
        this.encodingComboBox.Size = new System.Drawing.Size(133, 21);
        this.encodingComboBox.TabIndex = 55;

        this.templateLabel.AutoSize = true;
        this.templateLabel.Location = new System.Drawing.Point(384, 15);
        this.templateLabel.Name = ResourceStrings.GetString(902669540);
        this.templateLabel.Size = new System.Drawing.Size(51, 13);
        this.templateLabel.TabIndex = 54;
        this.templateLabel.Text = ResourceStrings.GetString(902669329);
        this.templateLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        this.typeLabel.AutoSize = true;
        this.typeLabel.Location = new System.Drawing.Point(11, 43);
        this.typeLabel.Name = ResourceStrings.GetString(902663885);
        this.typeLabel.Size = new System.Drawing.Size(27, 13);
        this.typeLabel.TabIndex = 53;
        this.typeLabel.Text = ResourceStrings.GetString(902669312);
        this.typeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        this.databaseLabel.AutoSize = true;
        this.databaseLabel.Location = new System.Drawing.Point(11, 16);
        this.databaseLabel.Name = ResourceStrings.GetString(902663606);
        this.databaseLabel.Size = new System.Drawing.Size(53, 13);
        this.databaseLabel.TabIndex = 52;
        this.databaseLabel.Text = ResourceStrings.GetString(902662674);
        this.databaseLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        this.editTemplateLinkLabel.AutoSize = true;
        this.editTemplateLinkLabel.Location = new System.Drawing.Point(640, 14);
        this.editTemplateLinkLabel.Name = ResourceStrings.GetString(902668219);
        this.editTemplateLinkLabel.Size = new System.Drawing.Size(25, 13);
        this.editTemplateLinkLabel.TabIndex = 28;
        this.editTemplateLinkLabel.TabStop = true;
        this.editTemplateLinkLabel.Text = ResourceStrings.GetString(902668201);
        this.editTemplateLinkLabel.LinkClicked += this.EditTemplateLinkLabel_LinkClicked;

        this.openFolderLinkLabel.AutoSize = true;
        this.openFolderLinkLabel.Location = new System.Drawing.Point(607, 14);
        this.openFolderLinkLabel.Name = ResourceStrings.GetString(902669371);
        this.openFolderLinkLabel.Size = new System.Drawing.Size(36, 13);
        this.openFolderLinkLabel.TabIndex = 27;
        this.openFolderLinkLabel.TabStop = true;
        this.openFolderLinkLabel.Text = ResourceStrings.GetString(902669355);
        this.openFolderLinkLabel.LinkClicked += this.OpenFolderLinkLabel_LinkClicked;

        this.generateButton.BackColor = System.Drawing.Color.Lavender;
        this.generateButton.Image = ImageResources.GetBitmap16();
        this.generateButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.generateButton.Location = new System.Drawing.Point(703, 14);
        this.generateButton.Name = ResourceStrings.GetString(902669400);
        this.generateButton.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.generateButton.Size = new System.Drawing.Size(110, 25);
        this.generateButton.TabIndex = 23;
        this.generateButton.Text = ResourceStrings.GetString(902669386);
        this.generateButton.UseVisualStyleBackColor = false;
        this.generateButton.Click += this.GenerateButton_Click;

        this.generateHintLabel.AutoSize = true;
        this.generateHintLabel.Font = new System.Drawing.Font(ResourceStrings.GetString(902663260), 6.5f);
        this.generateHintLabel.ForeColor = System.Drawing.Color.DimGray;
        this.generateHintLabel.Location = new System.Drawing.Point(703, 38);
        this.generateHintLabel.Name = ResourceStrings.GetString(902662365);
        this.generateHintLabel.Size = new System.Drawing.Size(168, 12);
        this.generateHintLabel.TabIndex = 24;
        this.generateHintLabel.Text = ResourceStrings.GetString(902669433);

        this.templateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.templateComboBox.FormattingEnabled = true;
        this.templateComboBox.Location = new System.Drawing.Point(448, 12);
        this.templateComboBox.Name = ResourceStrings.GetString(902669715);
        this.templateComboBox.Size = new System.Drawing.Size(133, 21);
        this.templateComboBox.TabIndex = 15;

        this.filterHintLabel.Font = new System.Drawing.Font(ResourceStrings.GetString(902663260), 6.5f);
        this.filterHintLabel.ForeColor = System.Drawing.Color.DimGray;
        this.filterHintLabel.Location = new System.Drawing.Point(68, 69);
        this.filterHintLabel.Name = ResourceStrings.GetString(902663842);
        this.filterHintLabel.Size = new System.Drawing.Size(309, 32);
        this.filterHintLabel.TabIndex = 26;
        this.filterHintLabel.Text = ResourceStrings.GetString(902669701);

        this.templateHintLabel.AutoSize = true;
        this.templateHintLabel.Font = new System.Drawing.Font(ResourceStrings.GetString(902663260), 6.5f);
        this.templateHintLabel.ForeColor = System.Drawing.Color.DimGray;
        this.templateHintLabel.Location = new System.Drawing.Point(608, 26);
        this.templateHintLabel.Name = ResourceStrings.GetString(902667726);
        this.templateHintLabel.Size = new System.Drawing.Size(58, 12);
        this.templateHintLabel.TabIndex = 25;
        this.templateHintLabel.Text = ResourceStrings.GetString(902669595);

        this.withoutPropertyRadioButton.AutoSize = true;
        this.withoutPropertyRadioButton.Location = new System.Drawing.Point(256, 45);
        this.withoutPropertyRadioButton.Name = ResourceStrings.GetString(902669580);
        this.withoutPropertyRadioButton.Size = new System.Drawing.Size(122, 17);
        this.withoutPropertyRadioButton.TabIndex = 22;
        this.withoutPropertyRadioButton.Text = ResourceStrings.GetString(902669627);
        this.withoutPropertyRadioButton.UseVisualStyleBackColor = true;
        this.withoutPropertyRadioButton.Click += this.FilterRadioButton_Click;

        this.withPropertyRadioButton.AutoSize = true;
        this.withPropertyRadioButton.Location = new System.Drawing.Point(256, 28);
        this.withPropertyRadioButton.Name = ResourceStrings.GetString(902669603);
        this.withPropertyRadioButton.Size = new System.Drawing.Size(109, 17);
        this.withPropertyRadioButton.TabIndex = 21;
        this.withPropertyRadioButton.Text = ResourceStrings.GetString(902669648);
        this.withPropertyRadioButton.UseVisualStyleBackColor = true;
        this.withPropertyRadioButton.Click += this.FilterRadioButton_Click;

        this.allRadioButton.AutoSize = true;
        this.allRadioButton.Checked = true;
        this.allRadioButton.Location = new System.Drawing.Point(256, 10);
        this.allRadioButton.Name = ResourceStrings.GetString(902669638);
        this.allRadioButton.Size = new System.Drawing.Size(36, 17);
        this.allRadioButton.TabIndex = 20;
        this.allRadioButton.TabStop = true;
        this.allRadioButton.Text = ResourceStrings.GetString(902669683);
        this.allRadioButton.UseVisualStyleBackColor = true;
        this.allRadioButton.Click += this.FilterRadioButton_Click;

        this.objectTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.objectTypeComboBox.FormattingEnabled = true;
        this.objectTypeComboBox.Items.AddRange(new object[]
        {
            ResourceStrings.GetString(902669677),
            ResourceStrings.GetString(902662674),
            ResourceStrings.GetString(902661384),
            ResourceStrings.GetString(902661610),
            ResourceStrings.GetString(902671989),
            ResourceStrings.GetString(902672323),
            ResourceStrings.GetString(902661550),
            ResourceStrings.GetString(902670506),
            ResourceStrings.GetString(902661211),
            ResourceStrings.GetString(902661238),
            ResourceStrings.GetString(902661126),
            ResourceStrings.GetString(902661527),
            ResourceStrings.GetString(902670943),
            ResourceStrings.GetString(902671279)
        });
        this.objectTypeComboBox.Location = new System.Drawing.Point(70, 39);
        this.objectTypeComboBox.Name = ResourceStrings.GetString(902669977);
        this.objectTypeComboBox.Size = new System.Drawing.Size(165, 21);
        this.objectTypeComboBox.TabIndex = 19;
        this.objectTypeComboBox.SelectedIndexChanged += this.ObjectTypeComboBox_SelectedIndexChanged;

        this.databaseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.databaseComboBox.FormattingEnabled = true;
        this.databaseComboBox.Location = new System.Drawing.Point(70, 12);
        this.databaseComboBox.Name = ResourceStrings.GetString(902669963);
        this.databaseComboBox.Size = new System.Drawing.Size(165, 21);
        this.databaseComboBox.TabIndex = 3;
        this.databaseComboBox.SelectedIndexChanged += this.DatabaseComboBox_SelectedIndexChanged;

        this.typeColumnHeader.Text = ResourceStrings.GetString(902661381);
        this.typeColumnHeader.Width = 200;

        this.nameColumnHeader.Text = ResourceStrings.GetString(902661424);
        this.nameColumnHeader.Width = 200;

        this.objectListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.objectListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
        {
            this.typeColumnHeader,
            this.nameColumnHeader,
            this.parentColumnHeader
        });
        this.objectListView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.objectListView.FullRowSelect = true;
        this.objectListView.Location = new System.Drawing.Point(3, 118);
        this.objectListView.MultiSelect = false;
        this.objectListView.Name = ResourceStrings.GetString(902670014);
        this.objectListView.Size = new System.Drawing.Size(896, 344);
        this.objectListView.TabIndex = 19;
        this.objectListView.UseCompatibleStateImageBehavior = false;
        this.objectListView.View = System.Windows.Forms.View.Details;

        this.objectListView.DoubleClick += this.ObjectListView_DoubleClick;

        this.parentColumnHeader.Text = ResourceStrings.GetString(902669998);
        this.parentColumnHeader.Width = 200;

        this.spacerPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.spacerPanel.Location = new System.Drawing.Point(3, 115);
        this.spacerPanel.Name = ResourceStrings.GetString(902663464);
        this.spacerPanel.Size = new System.Drawing.Size(896, 3);
        this.spacerPanel.TabIndex = 20;

        this.statusPanel.BackColor = System.Drawing.Color.WhiteSmoke;
        this.statusPanel.Controls.Add(this.statusLabel);
        this.statusPanel.Controls.Add(this.statusLinePanel);
        this.statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.statusPanel.Location = new System.Drawing.Point(3, 462);
        this.statusPanel.Name = ResourceStrings.GetString(902662606);
        this.statusPanel.Size = new System.Drawing.Size(896, 23);
        this.statusPanel.TabIndex = 21;

        this.statusLabel.AutoSize = true;
        this.statusLabel.BackColor = System.Drawing.Color.Maroon;
        this.statusLabel.Font = new System.Drawing.Font(ResourceStrings.GetString(902663260), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.statusLabel.ForeColor = System.Drawing.Color.White;
        this.statusLabel.Location = new System.Drawing.Point(2, 5);
        this.statusLabel.Name = ResourceStrings.GetString(902664038);
        this.statusLabel.Size = new System.Drawing.Size(0, 13);
        this.statusLabel.TabIndex = 1;

        this.statusLinePanel.BackColor = System.Drawing.Color.Silver;
        this.statusLinePanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.statusLinePanel.Location = new System.Drawing.Point(0, 0);
        this.statusLinePanel.Name = ResourceStrings.GetString(902661935);
        this.statusLinePanel.Size = new System.Drawing.Size(896, 1);
        this.statusLinePanel.TabIndex = 0;

        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Silver;
        this.Controls.Add(this.objectListView);
        this.Controls.Add(this.statusPanel);
        this.Controls.Add(this.spacerPanel);
        this.Controls.Add(this.optionsPanel);
        this.Name = ResourceStrings.GetString(902670043);
        this.Padding = new System.Windows.Forms.Padding(3);
        this.Size = new System.Drawing.Size(902, 488);

        this.optionsPanel.ResumeLayout(false);
        this.optionsPanel.PerformLayout();
        this.statusPanel.ResumeLayout(false);
        this.statusPanel.PerformLayout();
        base.ResumeLayout(false);
    }
}
