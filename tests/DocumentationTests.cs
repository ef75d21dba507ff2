using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;

public class DocumentationTests
{
    private readonly ITestOutputHelper output;
    public DocumentationTests(ITestOutputHelper output) { this.output = output; }

    public void Preview()
    {
        using (Ui ui = new Ui())
        {
            HtmlPreviewForm f = new HtmlPreviewForm("<html><body>héllo</body></html>", "doc_x", System.Text.Encoding.UTF8);
            WebBrowser wb = Ui.Get<WebBrowser>(f, "webBrowser1");
            output.WriteLine("text: [" + f.Text + "] doc: [" + wb.DocumentText + "]");
            string path = "/tmp/doc/out.html";
            System.IO.File.Delete(path);
            ui.On<Form>(d => { output.WriteLine("dialog " + d.GetType().FullName); foreach (Control x in All(d)) output.WriteLine("  " + x.GetType().Name + " " + x.Name + " [" + x.Text + "]"); d.DialogResult = DialogResult.Cancel; });
            Ui.Call(f, "linkLabel1_LinkClicked", null, null);
            output.WriteLine("msgs " + string.Join("|", ui.Messages) + " exists " + System.IO.File.Exists(path));
            Assert.True(false);
        }
    }

    static System.Collections.Generic.IEnumerable<Control> All(Control c) { foreach (Control x in c.Controls) { yield return x; foreach (Control y in All(x)) yield return y; } }

    [Fact]
    public void Explore3()
    {
        Db.Create("doc_a", "CREATE TABLE t1 (id int PRIMARY KEY, name varchar(20)); COMMENT ON TABLE t1 IS 'first'; COMMENT ON COLUMN t1.name IS 'nm'; CREATE TABLE t2 (a int REFERENCES t1); CREATE VIEW v1 AS SELECT id FROM t1; CREATE FUNCTION f1() RETURNS int LANGUAGE sql AS 'SELECT 1'; CREATE PROCEDURE p1() LANGUAGE sql AS 'SELECT 1'; CREATE TYPE c1 AS (a int); CREATE INDEX i1 ON t1(name, id); CREATE FUNCTION tf() RETURNS trigger LANGUAGE plpgsql AS 'BEGIN RETURN NEW; END'; CREATE TRIGGER tr1 BEFORE INSERT OR UPDATE ON t1 FOR EACH ROW EXECUTE FUNCTION tf(); COMMENT ON DATABASE doc_a IS 'the db'; INSERT INTO t1 VALUES (1,'a'),(2,'b')");
        using (Ui ui = new Ui())
        {
            MainForm main = ui.Start(Ui.Connect());
            DatabaseScriptControl c = Ui.Open<DatabaseScriptControl>(main, "DBs");
            ui.Messages.Clear();
            Ui.Get<TextBox>(c, "propertyNameTextBox").Text = "MS_Description";
            Ui.Get<ComboBox>(c, "databaseComboBox").SelectedItem = "doc_a";
            string tpl = "/tmp/doc/tpl.html";
            int[] tags = { 902665416, 902665415, 902665462, 902665242, 902665216, 902665269, 902665253, 902665300, 902665285, 902665321, 902665628, 902665602, 902665651, 902665690, 902665667, 902665709, 902665488, -1,
              902665475, 902665556, 902665728, 902665515, -1, 902665805, 902666138, 902666124, 902666174, 902666151, 902666177, 902666216, 902666003, -1, 902666045, 902666060, 902666111, 902666082, 902664329, 902664433, 902664420, -1, 902666020, 902664215, 902664280, 902664268, 902664304, 902664600, 902664576, -1, 902664255, 902664616, 902664645, 902664695, 902664466, -1, 902664670, 902665843, -1, 902664541, 902664552, 902664857, 902664514, -1,902664867, 902664907, 902664798, 902664821, 902664804, 902664769, -1,902665133, 902665200, 902665189, 902665174, -1,902665052, 902665059, 902671498, 902665031,-1, 902671555, 902671372, 902671412, 902671599, -1,902671474, 902671757, 902671806, 902671776, 902671463, -1,902671863, 902671679, 902671648, 902671644 };
            System.IO.File.WriteAllText(tpl, string.Join(" ", tags.Select(t => t < 0 ? "\n" : "[" + ResourceStrings.GetString(t).Substring(7) + "=" + ResourceStrings.GetString(t) + "]")));
            Ui.Get<System.Collections.Generic.List<string>>(c, "templateFiles").Add(tpl);
            ComboBox tb = Ui.Get<ComboBox>(c, "templateComboBox"); tb.Items.Add("tpl.html"); tb.SelectedIndex = 0;
            ui.On<HtmlPreviewForm>(f => f.DialogResult = DialogResult.Cancel);
            Ui.Call(c, "GenerateButton_Click", null, EventArgs.Empty);
            output.WriteLine(" msgs: " + string.Join("|", ui.Messages)); 
            output.WriteLine(System.IO.File.ReadAllText("/tmp/doc/gen.html"));
            Assert.True(false);
        }
    }

    public void Explore2()
    {
        Db.Create("doc_a", "CREATE TABLE t1 (id int PRIMARY KEY, name varchar(20)); COMMENT ON TABLE t1 IS 'first'; CREATE TABLE t2 (a int REFERENCES t1); CREATE TABLE t3(x int); CREATE VIEW v1 AS SELECT id FROM t1; CREATE FUNCTION f1() RETURNS int LANGUAGE sql AS 'SELECT 1'; CREATE PROCEDURE p1() LANGUAGE sql AS 'SELECT 1'; CREATE TYPE c1 AS (a int); CREATE INDEX i1 ON t1(name, id); CREATE FUNCTION tf() RETURNS trigger LANGUAGE plpgsql AS 'BEGIN RETURN NEW; END'; CREATE TRIGGER tr1 BEFORE INSERT OR UPDATE ON t1 FOR EACH ROW EXECUTE FUNCTION tf();");
        using (Ui ui = new Ui())
        {
            MainForm main = ui.Start(Ui.Connect());
            ui.Messages.Clear();
            DatabaseScriptControl c = Ui.Open<DatabaseScriptControl>(main, "DBs");
            ui.Messages.Clear();
            ComboBox dbs = Ui.Get<ComboBox>(c, "databaseComboBox");
            Ui.Get<TextBox>(c, "propertyNameTextBox").Text = "#902667145";
            dbs.SelectedItem = "doc_a";
            ListView list = Ui.Get<ListView>(c, "objectListView");
            foreach (ListViewItem it in list.Items)
            {
                it.Selected = true;
                output.WriteLine(it.SubItems[1].Text + " sel " + list.SelectedItems.Count);
                ui.On<ExtendedPropertyDialog>(f => { output.WriteLine("  box [" + Ui.Get<RichTextBox>(f, "definitionBox").Text + "]"); Ui.Get<RichTextBox>(f, "definitionBox").Text = "d " + it.SubItems[1].Text; f.BeginInvoke(new Action(() => { Ui.Get<Button>(f, "updateButton").PerformClick(); output.WriteLine("  res " + f.DialogResult); if (f.DialogResult != DialogResult.OK) f.DialogResult = DialogResult.Cancel; })); });
                Ui.Call(c, "ObjectListView_DoubleClick", list, EventArgs.Empty);
                output.WriteLine("  msgs " + string.Join("|", ui.Messages)); ui.Messages.Clear();
                if (it.SubItems[1].Text == "t1") Ui.Get<TextBox>(c, "propertyNameTextBox").Text = "MS_Description";
            }
            output.WriteLine("t1 " + Db.Scalar("doc_a", "SELECT obj_description('t1'::regclass, 'pg_class')") + " db " + Db.Scalar("doc_a", "SELECT shobj_description(oid, 'pg_database') FROM pg_database WHERE datname='doc_a'"));
            string tpl = "/tmp/doc/tpl.html";
            int[] tags = { 902665416, 902665475, 902665556, 902665728, 902665515, 902665805, 902666138, 902666045, 902666060, 902666082, 902666020, 902664215, 902664280, 902664255, 902664616, 902664645, 902664466, 902664670, 902665843, 902664541, 902664514, 902664867, 902664907, 902664798, 902664769, 902665133, 902665174, 902665052, 902665031, 902671555, 902671599, 902671474, 902671757, 902671806, 902671463, 902671863, 902671679, 902671644 };
            System.IO.File.WriteAllText(tpl, string.Join(" ", tags.Select(ResourceStrings.GetString)) + " \u00e9");
            Ui.Get<System.Collections.Generic.List<string>>(c, "templateFiles").Add(tpl);
            ComboBox tb = Ui.Get<ComboBox>(c, "templateComboBox"); tb.Items.Add("tpl.html"); tb.SelectedIndex = 0;
            for (int e = 0; e < 7; e++)
            {
                Ui.Get<ComboBox>(c, "encodingComboBox").SelectedIndex = e;
                ui.On<HtmlPreviewForm>(f => { output.WriteLine("enc " + e + " " + Ui.Get<System.Text.Encoding>(f, "mEncoding").WebName + " " + f.Text); f.DialogResult = DialogResult.Cancel; });
                DateTime t0 = DateTime.Now;
                Ui.Call(c, "GenerateButton_Click", null, EventArgs.Empty);
                output.WriteLine("gen " + (DateTime.Now - t0).TotalSeconds + " msgs: " + string.Join("|", ui.Messages)); ui.Messages.Clear();
            }
            Assert.True(false);
        }
    }

    public void Explore()
    {
        Db.Create("doc_a", "CREATE TABLE t1 (id int PRIMARY KEY, name text); COMMENT ON TABLE t1 IS 'first'; CREATE VIEW v1 AS SELECT id FROM t1; CREATE FUNCTION f1() RETURNS int LANGUAGE sql AS 'SELECT 1'; CREATE PROCEDURE p1() LANGUAGE sql AS 'SELECT 1'; CREATE DOMAIN d1 AS int; CREATE TYPE c1 AS (a int); CREATE INDEX i1 ON t1(name); CREATE FUNCTION tf() RETURNS trigger LANGUAGE plpgsql AS 'BEGIN RETURN NEW; END'; CREATE TRIGGER tr1 BEFORE INSERT ON t1 FOR EACH ROW EXECUTE FUNCTION tf();");
        using (Ui ui = new Ui())
        {
            MainForm main = ui.Start(Ui.Connect());
            output.WriteLine("start msgs: " + string.Join("|", ui.Messages));
            ui.Messages.Clear();
            output.WriteLine("StartupPath " + Application.StartupPath);
            DatabaseScriptControl c = Ui.Open<DatabaseScriptControl>(main, "DBs");
            output.WriteLine("open msgs: " + string.Join("|", ui.Messages));
            ui.Messages.Clear();
            output.WriteLine("panel enabled " + Ui.Get<Panel>(c, "optionsPanel").Enabled);
            ComboBox dbs = Ui.Get<ComboBox>(c, "databaseComboBox");
            output.WriteLine("dbs: " + string.Join(",", dbs.Items.Cast<object>()));
            output.WriteLine("prop: " + Ui.Get<TextBox>(c, "propertyNameTextBox").Text + " enc " + Ui.Get<ComboBox>(c, "encodingComboBox").SelectedIndex);
            dbs.SelectedItem = "doc_a";
            ListView list = Ui.Get<ListView>(c, "objectListView");
            foreach (ListViewItem i in list.Items) output.WriteLine(string.Join(" / ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
            output.WriteLine("list msgs: " + string.Join("|", ui.Messages));
            ui.Messages.Clear();
            Ui.Call(c, "GenerateButton_Click", null, EventArgs.Empty);
            output.WriteLine("gen msgs: " + string.Join("|", ui.Messages)); Assert.True(false);
        }
    }
}
