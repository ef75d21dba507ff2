/*
 * Tests the documentation workspace opened under the DBs tag. It covers editing an object's
 * description through ExtendedPropertyDialog, filtering the object list by that property, and
 * generating output from a template. Open starts the program, clears the startup messages, opens
 * the workspace and picks a database. Names reads column 1 of the object list. Edit selects a row,
 * registers a handler that fills the dialog and presses Update, and only then calls the
 * double-click handler that shows the dialog. Stored descriptions are checked directly in
 * PostgreSQL with obj_description, col_description and shobj_description.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

/// <summary>Jobs 11 and 12: the documentation workspace ("DBs"), its extended property editor and its generator.</summary>
public class DocumentationTests
{
    /// <summary>Starts, connects, opens "DBs" and chooses the database. No template matches the hidden pattern, so the
    /// options panel (the database box with it) is disabled: choices go through the controls' own handlers.</summary>
    private static DatabaseScriptControl Open(Ui ui, string database)
    {
        MainForm main = ui.Start(Ui.Connect());
        ui.Messages.Clear();
        DatabaseScriptControl docs = Ui.Open<DatabaseScriptControl>(main, "DBs");
        Ui.Get<ComboBox>(docs, "databaseComboBox").SelectedItem = database;
        return docs;
    }

    private static IEnumerable<string> Names(DatabaseScriptControl docs)
    {
        // ToList fixes the names at call time, before a later filter or edit changes the list.
        return Ui.Get<ListView>(docs, "objectListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList();
    }

    /// <summary>Double-clicks the row and answers ExtendedPropertyDialog with the text and Update.</summary>
    private static void Edit(Ui ui, DatabaseScriptControl docs, string name, string text)
    {
        ListView list = Ui.Get<ListView>(docs, "objectListView");
        // First selects the first row with that exact name, so names passed in must be unique in
        // the current list.
        list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == name).Selected = true;
        ui.On<ExtendedPropertyDialog>(f =>
        {
            Ui.Get<RichTextBox>(f, "definitionBox").Text = text;
            // Pressed once the answer has returned, so that an error box it shows is answered too.
            f.BeginInvoke(new Action(() =>
            {
                Ui.Get<Button>(f, "updateButton").PerformClick();
                // If Update did not close the dialog with OK, Cancel closes it anyway, so the
                // double-click call can return.
                if (f.DialogResult != DialogResult.OK)
                    f.DialogResult = DialogResult.Cancel;
            }));
        });
        Ui.Call(docs, "ObjectListView_DoubleClick", list, EventArgs.Empty);
    }

    private static void Filter(DatabaseScriptControl docs, string radioButton)
    {
        Ui.Get<RadioButton>(docs, radioButton).Checked = true;
        // Setting Checked raises no Click event, so the click handler that applies the filter is
        // called directly.
        Ui.Call(docs, "FilterRadioButton_Click", Ui.Get<RadioButton>(docs, radioButton), EventArgs.Empty);
    }

    [Fact]
    public void DoubleClickCreatesChangesAndDropsTheProperty()
    {
        Db.Create("doc_props", "CREATE TABLE items (id int PRIMARY KEY, label text)");
        // obj_description gives the table's comment, or DBNull when none is set; this is how the
        // checks below tell a stored description from none.
        const string table = "SELECT obj_description('items'::regclass, 'pg_class')";
        using (Ui ui = new Ui())
        {
            DatabaseScriptControl docs = Open(ui, "doc_props");
            Assert.False(Ui.Get<Panel>(docs, "optionsPanel").Enabled);
            Assert.Equal(new[] { ResourceStrings.GetString(902667184) }, ui.Messages);
            // The list starts with the database, then the table, its two columns and its primary
            // key index.
            Assert.Equal(new[] { "doc_props", "items", "id", "label", "items_pkey" }, Names(docs).Take(5));
            // The default property name is hidden; the stand-in stores only MS_Description (the comment) and says so.
            Edit(ui, docs, "items", "Stock items");
            Assert.Contains("MS_Description", ui.Messages.Last());
            // With the default property name nothing is stored, so the table still has no comment.
            Assert.Equal(DBNull.Value, Db.Scalar("doc_props", table));
            // With the name set to MS_Description, the edits below are written as the table's
            // comment.
            Ui.Get<TextBox>(docs, "propertyNameTextBox").Text = "MS_Description";
            Edit(ui, docs, "items", "Stock items");
            Assert.Equal("Stock items", Db.Scalar("doc_props", table));
            Edit(ui, docs, "items", "Items in stock");
            Assert.Equal("Items in stock", Db.Scalar("doc_props", table));
            // A single space removes the comment, and the query reads DBNull again.
            Edit(ui, docs, "items", " ");
            Assert.Equal(DBNull.Value, Db.Scalar("doc_props", table));
            Edit(ui, docs, "label", "Shown name");
            // Column number 2 is label, the table's second column.
            Assert.Equal("Shown name", Db.Scalar("doc_props", "SELECT col_description('items'::regclass, 2)"));
            Edit(ui, docs, "doc_props", "Documented");
            // The database's own description is a shared-object comment, so it is read through
            // pg_database.
            Assert.Equal("Documented", Db.Scalar("doc_props", "SELECT shobj_description(oid, 'pg_database') FROM pg_database WHERE datname = 'doc_props'"));
        }
    }

    [Fact]
    public void GenerateStopsWhereTheHiddenTemplateIsRead()
    {
        Db.Create("doc_gen", "CREATE TABLE a (id int); CREATE TABLE b (id int); CREATE TABLE c (id int)");
        using (Ui ui = new Ui())
        {
            DatabaseScriptControl docs = Open(ui, "doc_gen");
            // The button is disabled, so the click handler is called directly.
            Assert.False(Ui.Get<Button>(docs, "generateButton").Enabled);
            bool previewed = false;
            ui.On<HtmlPreviewForm>(f => { previewed = true; f.DialogResult = DialogResult.Cancel; });
            ui.Messages.Clear();
            Ui.Call(docs, "GenerateButton_Click", null, EventArgs.Empty);
            // Counts the tables, caps them for the trial, then finds no template to read.
            Assert.Equal(ResourceStrings.GetString(902665407), ui.Messages[ui.Messages.Count - 2]);
            Assert.StartsWith("Index was out of range", ui.Messages.Last());
            // Choosing the first database entry and generating again ends with a different
            // message, and the preview is never shown.
            Ui.Get<ComboBox>(docs, "databaseComboBox").SelectedIndex = 0;
            Ui.Call(docs, "GenerateButton_Click", null, EventArgs.Empty);
            Assert.Equal(ResourceStrings.GetString(902667130), ui.Messages.Last());
            Assert.False(previewed);
        }
    }

    [Fact]
    public void FiltersFollowThePropertyAndAnEditedRowThatNoLongerFitsLeaves()
    {
        // noted has a comment and plain has none, so the with and without filters split them.
        Db.Create("doc_filter", "CREATE TABLE noted (id int); CREATE TABLE plain (id int); COMMENT ON TABLE noted IS 'x'");
        using (Ui ui = new Ui())
        {
            DatabaseScriptControl docs = Open(ui, "doc_filter");
            Ui.Get<TextBox>(docs, "propertyNameTextBox").Text = "MS_Description";
            // Object type index 2 lists the two tables, noted and plain.
            Ui.Get<ComboBox>(docs, "objectTypeComboBox").SelectedIndex = 2;
            Assert.Equal(new[] { "noted", "plain" }, Names(docs));
            Filter(docs, "withPropertyRadioButton");
            Assert.Equal(new[] { "noted" }, Names(docs));
            // Clearing noted's comment makes it leave the with-property list at once.
            Edit(ui, docs, "noted", "");
            Assert.Empty(Names(docs));
            Filter(docs, "withoutPropertyRadioButton");
            Assert.Equal(new[] { "noted", "plain" }, Names(docs));
            // In the without-property list, giving plain a comment makes it leave; the
            // with-property list then shows only plain.
            Edit(ui, docs, "plain", "y");
            Assert.Equal(new[] { "noted" }, Names(docs));
            Filter(docs, "withPropertyRadioButton");
            Assert.Equal(new[] { "plain" }, Names(docs));
        }
    }

    /// <summary>The template files are found by a hidden pattern: this hands one in made of the section tags the
    /// string table answers (its markers), so that Generate reaches the preview with each encoding entry.</summary>
    [Fact]
    public void EachEncodingEntryGivesItsEncoding()
    {
        Db.Create("doc_enc", "CREATE TABLE a (id int)");
        int[] tags = { 902665475, 902665515, 902665805, 902666045, 902666020, 902664215, 902664255, 902664616, 902664670, 902665843, 902664541, 902664514, 902664867,
            902664907, 902664798, 902664769, 902665133, 902665174, 902665052, 902665031, 902671555, 902671599, 902671474, 902671463, 902671863, 902671644 };
        string template = Path.GetTempFileName();
        // The file's content is the concatenated strings for these tags, read through
        // ResourceStrings.
        File.WriteAllText(template, string.Concat(tags.Select(ResourceStrings.GetString)));
        using (Ui ui = new Ui())
        {
            DatabaseScriptControl docs = Open(ui, "doc_enc");
            // Adding the file to templateFiles and to the combo, then selecting it, makes Generate
            // read this template.
            Ui.Get<List<string>>(docs, "templateFiles").Add(template);
            ComboBox templates = Ui.Get<ComboBox>(docs, "templateComboBox");
            templates.SelectedIndex = templates.Items.Add(Path.GetFileName(template));
            List<Encoding> chosen = new List<Encoding>();
            for (int i = 0; i < 7; i++)
            {
                Ui.Get<ComboBox>(docs, "encodingComboBox").SelectedIndex = i;
                // The handler records the encoding the preview form received and cancels it; the
                // array below gives the expected order from entry 0, Default, to entry 6, UTF8.
                ui.On<HtmlPreviewForm>(f => { chosen.Add(Ui.Get<Encoding>(f, "mEncoding")); f.DialogResult = DialogResult.Cancel; });
                Ui.Call(docs, "GenerateButton_Click", null, EventArgs.Empty);
            }
            Assert.Equal(new[] { Encoding.Default, Encoding.ASCII, Encoding.BigEndianUnicode, Encoding.Unicode, Encoding.UTF32, Encoding.UTF7, Encoding.UTF8 }, chosen);
        }
        File.Delete(template);
    }
}
