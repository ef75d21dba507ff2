/*
 * Drives the search workspace of the main form through its private controls against a dtsearch
 * database made for the test, then checks the sorted result rows, the status text and the message
 * boxes shown. Search sets the kind boxes, sets box 14 to the exact flag, clears box 15, checks
 * only the dtsearch database, clicks run and waits for the run to finish. The test compares an
 * inexact and an exact search, a blank search, a search with every kind cleared, and a numeric
 * search of table content.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class SearchTests
{
    /// <summary>Runs a search in the "AllObjects" workspace for word over the database dtsearch; answers "name|kind|database|table" rows.</summary>
    private static string[] Search(Ui ui, DataGeneratorPanel3 panel, string word, bool exact, bool kinds = true, int kind = 0)
    {
        // Boxes 1 to 13 choose object kinds: with kinds true all are checked, otherwise only the
        // numbered one, so kind 0 clears all thirteen.
        for (int i = 1; i <= 13; i++)
            Ui.Get<CheckBox>(panel, "checkBox" + i).Checked = kinds || i == kind;
        Ui.Get<CheckBox>(panel, "checkBox14").Checked = exact;
        Ui.Get<CheckBox>(panel, "checkBox15").Checked = false;
        CheckedListBox databases = Ui.Get<CheckedListBox>(panel, "objectsListBox");
        for (int i = 0; i < databases.Items.Count; i++)
            databases.SetItemChecked(i, "dtsearch".Equals(databases.Items[i]));
        Ui.Get<TextBox>(panel, "pathTextBox").Text = word;
        Ui.Get<Button>(panel, "runButton").PerformClick();
        // The run counts as finished only when the button reads Search again and the status
        // mentions found; on timeout Wait returns false and the assert fails.
        Assert.True(Ui.Wait(() => Ui.Get<Button>(panel, "runButton").Text == "Search" && Ui.Get<Label>(panel, "statusLabel").Text.Contains("found")));
        // Rows are sorted ordinally, so "dtkite_log|…" precedes "dtkite|…" because '_' (0x5F) is
        // below '|' (0x7C), and "dtkite_login" precedes "dtkite_log|" because 'i' is below '|'.
        return Ui.Get<ListView>(panel, "itemsListView").Items.Cast<ListViewItem>()
            .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).OrderBy(s => s, StringComparer.Ordinal).ToArray();
    }

    [Fact]
    public void SearchListsMatchingTablesColumnsRolesUsersAndLogins()
    {
        // Roles are server-wide, so they are made through postgres and dropped first, letting a
        // rerun recreate them.
        Db.Run("postgres", "DROP ROLE IF EXISTS dtkite; DROP ROLE IF EXISTS dtkite_login; CREATE ROLE dtkite NOLOGIN; CREATE ROLE dtkite_login LOGIN");
        Db.Create("dtsearch", "CREATE TABLE dtkite (id int PRIMARY KEY, dtkite_note text); CREATE TABLE dtkite_log (id int); CREATE TABLE other (dtkite int, name text); CREATE TABLE amounts (n numeric(8,2))");
        using (Ui ui = new Ui())
        {
            MainForm main = ui.Start(Ui.Connect());
            ui.Messages.Clear();
            DataGeneratorPanel3 panel = Ui.Open<DataGeneratorPanel3>(main, "AllObjects");
            // An inexact search in other case still finds partial names; the login role appears
            // twice, and as ServerUser it has an empty database and table.
            Assert.Equal(new[] { "dtkite_login|DatabaseUser|dtsearch|", "dtkite_login|ServerUser||", "dtkite_log|Table|dtsearch|dtkite_log", "dtkite_note|Column|dtsearch|dtkite", "dtkite|Column|dtsearch|other", "dtkite|DatabaseRole|dtsearch|", "dtkite|Table|dtsearch|dtkite" },
                Search(ui, panel, "DTKite", false));
            // Exact matching keeps only the three objects named exactly dtkite.
            Assert.Equal(new[] { "dtkite|Column|dtsearch|other", "dtkite|DatabaseRole|dtsearch|", "dtkite|Table|dtsearch|dtkite" }, Search(ui, panel, "dtkite", true));
            Assert.Equal("3 found, 0 errors", Ui.Get<Label>(panel, "statusLabel").Text);
            Assert.Empty(ui.Messages);
            // A blank text only raises a message, and the list keeps the three rows from the last
            // search.
            Ui.Get<TextBox>(panel, "pathTextBox").Text = "  ";
            Ui.Get<Button>(panel, "runButton").PerformClick();
            Assert.Equal(new[] { "Enter the text to search for." }, ui.Messages);
            Assert.Equal(3, Ui.Get<ListView>(panel, "itemsListView").Items.Count);
            // With every kind cleared, nothing is listed.
            Assert.Empty(Search(ui, panel, "dtkite", false, false));
            // "1.5" also reads as a date, and is still searched in the decimal column (box 5, table content): its
            // query is a hidden string, so the server refuses it and the table is listed as an error.
            Assert.Contains("|ErrorContentTable|dtsearch|amounts", Search(ui, panel, "1.5", false, false, 5));
        }
    }
}
