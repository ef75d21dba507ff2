/*
 * Exercises the two data generator workspaces, tagged Views and Procedures, on one database,
 * dtdata. Its item and every tables cover the column types the editors handle. Database is created
 * on first use, so every test reaching it through Open shares the same rows. Open starts the main
 * form, opens a workspace by its tag, clears the startup messages and picks the database and table
 * through the named combo boxes. Script fills the Views panel's condition and culture, presses OK,
 * and joins the progress label with the messages shown. Private editors, fields and handlers are
 * reached by name through Ui.Get and Ui.Call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class DataTests
{
    /// <summary>
    /// item holds three rows with NULLs spread over its nullable columns. every has one column per
    /// type under test, and big is its only NOT NULL column besides the key.
    /// </summary>
    private const string Tables = "CREATE TABLE item (id int PRIMARY KEY, name varchar(20), price numeric(8,2), born date, active boolean);"
        + "INSERT INTO item VALUES (1, 'Ann', 12.50, '2020-01-02', true), (2, NULL, NULL, '1999-12-31', false), (3, 'Bob', 0.5, NULL, NULL);"
        + "CREATE TABLE every (id int PRIMARY KEY, big bigint NOT NULL, small smallint, name varchar(30), note text, price numeric(8,2), ratio real, score double precision,"
        + " born date, seen timestamp, at time, stamp timestamptz, data bytea, uid uuid, flag boolean, doc xml)";

    /// <summary>
    /// Lazy makes the first Open create dtdata and every later Open reuse it, so the class builds
    /// the database once per run.
    /// </summary>
    private static readonly Lazy<string> Database = new Lazy<string>(() => Db.Create("dtdata", Tables));

    /// <summary>Starts, connects and opens the workspace with this tag on database dtdata and the table.</summary>
    private static T Open<T>(Ui ui, string tag, string databases, string tables, string table) where T : Control
    {
        // Value is read before the UI starts, so the database already exists when the workspace
        // lists databases.
        string database = Database.Value;
        T panel = Ui.Open<T>(ui.Start(Ui.Connect()), tag);
        ui.Messages.Clear();
        Ui.Get<ComboBox>(panel, databases).SelectedItem = database;
        Ui.Get<ComboBox>(panel, tables).SelectedItem = table;
        return panel;
    }

    /// <summary>Presses OK in "Views" with this WHERE and culture; answers the progress label and the messages shown.</summary>
    private static string Script(Ui ui, DataGeneratorPanel views, string where, string culture = "en-US")
    {
        Ui.Get<TextBox>(views, "txtQueryCondition").Text = where;
        Ui.Get<TextBox>(views, "tbPrefix").Text = culture;
        // The label is cleared first, so the answer reflects only this press; an empty label part
        // means OK stopped before scripting began.
        Ui.Get<Label>(views, "lblProg").Text = string.Empty;
        Ui.Get<Button>(views, "btnOk").PerformClick();
        // For example, three rows scripted with no message give "Row 3 of 3|".
        return Ui.Get<Label>(views, "lblProg").Text + "|" + string.Join("|", ui.Messages);
    }

    [Fact]
    public void ViewsScriptsTheChosenRowsAsInserts()
    {
        using (Ui ui = new Ui())
        {
            DataGeneratorPanel views = Open<DataGeneratorPanel>(ui, "Views", "cbxDatabaseList", "cbxTableList", "item");
            CheckedListBox fields = Ui.Get<CheckedListBox>(views, "chkListFields");
            // Only the key column starts checked; select all then checks all five of item's
            // columns.
            Assert.Equal(new object[] { "id" }, fields.CheckedItems.Cast<object>());
            Ui.Get<CheckBox>(views, "chkSelectAll").Checked = true;
            Assert.Equal(5, fields.CheckedItems.Count);
            // An empty condition scripts all three rows of item.
            Assert.Equal("Row 3 of 3|", Script(ui, views, ""));
            // A table picked while the script is built waits until it is done.
            views.BeginInvoke((Action)(() => Ui.Get<ComboBox>(views, "cbxTableList").SelectedIndex = 0));
            // The answer still counts item's single row priced above 1, so the queued change did
            // not affect this run; Ui.Wait then sees index 0 applied.
            Assert.Equal("Row 1 of 1|", Script(ui, views, "price > 1"));
            Assert.True(Ui.Wait(() => Ui.Get<ComboBox>(views, "cbxTableList").SelectedIndex == 0));
        }
    }

    [Fact]
    public void ViewsRefusesNoRowsAnInvalidCultureAndNoColumn()
    {
        using (Ui ui = new Ui())
        {
            DataGeneratorPanel views = Open<DataGeneratorPanel>(ui, "Views", "cbxDatabaseList", "cbxTableList", "item");
            // No row has id above 9, so the progress text is already set when the empty result is
            // reported.
            Assert.Equal("Generating the script...|The query returned no rows, so there is nothing to script.", Script(ui, views, "id > 9"));
            ui.Messages.Clear();
            // A neutral culture such as en is refused before any progress text is written, which
            // is why the label part is empty.
            Assert.Equal("|The culture name is not valid. Enter a specific culture name, such as en-US.", Script(ui, views, "", "en"));
            ui.Messages.Clear();
            // Yes answers the NOT NULL question raised by unchecking id. With id gone no column is
            // left checked, so the second message follows.
            ui.MessageAnswer = DialogResult.Yes;
            Ui.Get<CheckedListBox>(views, "chkListFields").SetItemChecked(0, false);
            Assert.Equal("|This column does not allow NULL. Leave it out of the script anyway?|Check at least one column.", Script(ui, views, ""));
        }
    }

    [Fact]
    public void ProceduresShowsAnEditorPerColumnAndStartShowsTheError()
    {
        using (Ui ui = new Ui())
        {
            DataGeneratorPanel2 generator = Open<DataGeneratorPanel2>(ui, "Procedures", "cbDataBases", "cbTables", "every");
            CheckedListBox columns = Ui.Get<CheckedListBox>(generator, "cbTablesReflection");
            List<string> editors = new List<string>();
            for (int i = 0; i < columns.Items.Count; i++)
            {
                // Selecting a column shows its single editor in panel8, and Single fails if there
                // is none or more than one.
                columns.SelectedIndex = i;
                editors.Add(columns.Items[i] + " " + Ui.Get<Panel>(generator, "panel8").Controls.Cast<Control>().Single().GetType().Name);
            }
            // Integers, text types, floating and numeric types, and dates and times each share one
            // editor type, while timestamptz and xml both get RangeNotSupported.
            Assert.Equal(new[] { "id ColumnValueEditor", "big ColumnValueEditor", "small ColumnValueEditor", "name ColumnValueEditor2", "note ColumnValueEditor2",
                "price StringFieldControl", "ratio StringFieldControl", "score StringFieldControl", "born ColumnDateEditor", "seen ColumnDateEditor", "at ColumnDateEditor",
                "stamp RangeNotSupported", "data RangeBlob", "uid ColumnValueEditor3", "flag ColumnEditorControl", "doc RangeNotSupported" }, editors);
            // Only id and big, the two NOT NULL columns, start checked.
            Assert.Equal(new object[] { "id", "big" }, columns.CheckedItems.Cast<object>());
            Assert.Empty(ui.Messages);

            Ui.Get<NumericUpDown>(generator, "numPlayCount").Value = 5;
            Ui.Get<Button>(generator, "btnStart").PerformClick();
            // Start raises the count from 5 to 50, then PostgreSQL rejects the generated statement
            // with error 42601 and no results are bound to the grid.
            Assert.Equal(50, Ui.Get<NumericUpDown>(generator, "numPlayCount").Value);
            Assert.Contains("42601: syntax error at or near \"#\"", ui.Messages);
            Assert.Null(Ui.Get<DataGridView>(generator, "dgResults").DataSource);
        }
    }

    [Fact]
    public void EditorsRefuseInvertedBoundsAndUsedUpUniqueValuesAndLockNullForNotNull()
    {
        // A unique temporary folder holds one two-byte file for the blob editor, and the finally
        // block removes it.
        string folder = Path.Combine(Path.GetTempPath(), "dtblob-" + Guid.NewGuid());
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, "a.bin"), new byte[] { 7, 8 });
        try
        {
            using (Ui ui = new Ui())
            {
                DataGeneratorPanel2 generator = Open<DataGeneratorPanel2>(ui, "Procedures", "cbDataBases", "cbTables", "every");
                // Editors are keyed by column name, so each one below is picked by its table
                // column.
                Dictionary<string, IValueEditor> editors = Ui.Get<List<IValueEditor>>(generator, "FieldsArray").ToDictionary(e => e.CurColumn.Name);
                RandomValueGenerator random = new RandomValueGenerator();
                // big is NOT NULL, so its nullable box is unchecked and disabled while the editor
                // itself stays enabled.
                Assert.False(Ui.Get<CheckBox>(editors["big"], "nullableCheckBox").Enabled || Ui.Get<CheckBox>(editors["big"], "nullableCheckBox").Checked);
                Assert.True(((Control)editors["big"]).Enabled);
                // Checking small, at index 2, leaves its nullable box enabled and checked, and its
                // maximum is smallint's upper bound of 32767.
                Ui.Get<CheckedListBox>(generator, "cbTablesReflection").SetItemChecked(2, true);
                Assert.True(Ui.Get<CheckBox>(editors["small"], "nullableCheckBox").Enabled && Ui.Get<CheckBox>(editors["small"], "nullableCheckBox").Checked);
                Assert.Equal(32767, Ui.Get<NumericUpDown>(editors["small"], "maxUpDown").Maximum);

                IValueEditor id = editors["id"];
                Ui.Get<NumericUpDown>(id, "minUpDown").Value = 5;
                Ui.Get<NumericUpDown>(id, "maxUpDown").Value = 3;
                // Minimum 5 above maximum 3 makes GetValue throw. xUnit's Throws<Exception>
                // matches only that exact type, not a subclass.
                Assert.Throws<Exception>(() => id.GetValue(random, "dtdata"));
                Ui.Get<NumericUpDown>(id, "minUpDown").Value = 1;
                Ui.Get<CheckBox>(id, "uniqueCheckBox").Checked = true;
                // With bounds 1 to 3 and unique on, three calls use up 1, 2 and 3, so the fourth
                // throws ValueGenerationException; after ClearControl a value is returned again.
                Assert.Equal(new[] { "1", "2", "3" }, Enumerable.Range(0, 3).Select(i => (string)id.GetValue(random, "dtdata")).OrderBy(s => s));
                Assert.Throws<ValueGenerationException>(() => id.GetValue(random, "dtdata"));
                id.ClearControl();
                Assert.NotNull(id.GetValue(random, "dtdata"));

                // The range's top unit is reached: 1 to 3 gives values above 2 too.
                Ui.Get<NumericUpDown>(editors["price"], "minUpDown").Value = 1;
                Ui.Get<NumericUpDown>(editors["price"], "maxUpDown").Value = 3;
                // Values come back as strings, so each is parsed; the null check covers draws that
                // leave the nullable column empty.
                Assert.Contains(Enumerable.Range(0, 100).Select(i => editors["price"].GetValue(random, "dtdata")), v => v != null && double.Parse((string)v) > 2);
                Ui.Get<NumericUpDown>(editors["price"], "minUpDown").Value = 100;
                // A minimum of 100 over a maximum of 3, a start date 200 days ahead, and the
                // timestamptz column each make GetValue throw a plain Exception.
                Assert.Throws<Exception>(() => editors["price"].GetValue(random, "dtdata"));
                Ui.Get<DateTimePicker>(editors["born"], "dtpFrom").Value = DateTime.Now.AddDays(200);
                Assert.Throws<Exception>(() => editors["born"].GetValue(random, "dtdata"));
                Assert.Throws<Exception>(() => editors["stamp"].GetValue(random, "dtdata"));

                IValueEditor blob = editors["data"];
                Ui.Get<TextBox>(blob, "folderTextBox").Text = folder;
                Ui.Get<CheckBox>(blob, "nullableCheckBox").Checked = false;
                Ui.Get<CheckBox>(blob, "uniqueCheckBox").Checked = true;
                // With nullable off and unique on, the first call returns the bytes of the
                // folder's only file, and the second throws because no unused file remains.
                Assert.Equal(new byte[] { 7, 8 }, blob.GetValue(random, "dtdata"));
                Assert.Throws<ValueGenerationException>(() => blob.GetValue(random, "dtdata"));

                // Column index -1 is the row header; the test only requires that the handler
                // returns without throwing.
                Ui.Call(generator, "dgResults_CellClick", null, new DataGridViewCellEventArgs(-1, 0));
            }
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }
}
