/*
 * Drives the schema comparer workspace against PostgreSQL databases that each test rebuilds. The
 * first two tests call SchemaDatabases before anything else, because it creates the roles and
 * databases named in the expected result lists. Open starts the main form, opens the workspace and
 * connects its target with a second login. Compare then picks a source and a target, presses
 * Compare and reads the sorted result list. Diff selects one result and reads one side of the diff
 * grid. ui.Messages collects the messages the program reports, and it is cleared before each step
 * whose messages are checked.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class CompareTests
{
    // cmp_a and cmp_b differ in a table, a column's type, a view's and a function's body, a table trigger, and a role
    // (cmp_role may connect to cmp_a only); cmp_c equals cmp_b. The login cmp_login may connect to cmp_b and cmp_c only.
    private static void SchemaDatabases()
    {
        // Each role is looked up in pg_roles by its first word only, so the login's LOGIN PASSWORD
        // clause is used only when the role is created. An existing role is kept as it is, which
        // lets every test run this method again.
        foreach (string role in new[] { "cmp_role", "cmp_login LOGIN PASSWORD 'cmp_login'" })
            if (Db.Scalar("postgres", "SELECT 1 FROM pg_roles WHERE rolname = '" + role.Split(' ')[0] + "'") == null)
                Db.Run("postgres", "CREATE ROLE " + role);
        // This is the schema shared by all three databases. Its REVOKE names cmp_a, and the
        // Replace calls below turn that into each database's own name, so that only granted roles
        // can connect.
        const string Sql = "CREATE TABLE items (id int PRIMARY KEY, name text, qty integer); CREATE VIEW v_items AS SELECT id, name FROM items;"
            + "CREATE FUNCTION f_one() RETURNS int LANGUAGE sql AS 'SELECT 1'; CREATE FUNCTION trg_fn() RETURNS trigger LANGUAGE plpgsql AS 'BEGIN RETURN NEW; END';"
            + "REVOKE CONNECT ON DATABASE cmp_a FROM PUBLIC;";
        // Only cmp_a gets the only_a table, the trigger and cmp_role's CONNECT grant. The trigger
        // comes last because it needs items and trg_fn from the same script.
        Db.Create("cmp_a", Sql + "CREATE TABLE only_a (id int PRIMARY KEY); GRANT CONNECT ON DATABASE cmp_a TO cmp_role;"
            + "CREATE TRIGGER trg_items BEFORE INSERT ON items FOR EACH ROW EXECUTE FUNCTION trg_fn();");
        // Each Replace makes one difference from cmp_a: qty becomes bigint, v_items loses name,
        // and f_one's body becomes SELECT 2 (the text SELECT 1 appears nowhere else in Sql). cmp_b
        // also gains only_b and grants CONNECT to cmp_login.
        string b = Sql.Replace("qty integer", "qty bigint").Replace("id, name FROM", "id FROM").Replace("SELECT 1", "SELECT 2")
            + "CREATE TABLE only_b (id int PRIMARY KEY); GRANT CONNECT ON DATABASE cmp_a TO cmp_login;";
        // Replacing cmp_a here retargets both the REVOKE and the GRANT, so cmp_login may connect
        // to cmp_b and cmp_c but not to cmp_a.
        Db.Create("cmp_b", b.Replace("cmp_a", "cmp_b"));
        // cmp_c is built from the same text as cmp_b, which makes the pair that the first test
        // expects to compare with an empty result.
        Db.Create("cmp_c", b.Replace("cmp_a", "cmp_c"));
    }

    // Opens "Tables" and connects its target server ("...") with SQL authentication, a second connection.
    private static SchemaComparer Open(Ui ui, string login)
    {
        // The main connection uses Ui.Connect() with no login; the target's own connection is made
        // by the button click below.
        SchemaComparer cmp = Ui.Open<SchemaComparer>(ui.Start(Ui.Connect()), "Tables");
        // This is registered before the click, so the dialog opened by btnConnectTarget is
        // answered with this login and a password equal to it.
        ui.On(Ui.Connect(login, login));
        Ui.Get<Button>(cmp, "btnConnectTarget").PerformClick();
        // Checks that the secondary server really holds the target login, which the direction test
        // relies on to be refused cmp_a.
        Assert.Equal(login, SqlHelpers.GetSecondaryServer().ConnectionContext.Login);
        ui.Messages.Clear();
        return cmp;
    }

    private static string[] Compare(Ui ui, SchemaComparer cmp, string source, string target)
    {
        ui.Messages.Clear();
        Ui.Get<ComboBox>(cmp, "cboSourceDatabase").SelectedItem = source;
        Ui.Get<ComboBox>(cmp, "cboTargetDatabase").SelectedItem = target;
        Ui.Get<Button>(cmp, "btnCompare").PerformClick();
        // Each result becomes "group header: text of sub-item 1", and the list is sorted so that
        // the expected arrays do not depend on the list's order.
        return Ui.Get<ListView>(cmp, "lvResults").Items.Cast<ListViewItem>().Select(i => i.Group.Header + ": " + i.SubItems[1].Text).OrderBy(s => s).ToArray();
    }

    // Selects the result and answers the diff control's lines of one side (1 left, 3 right).
    private static string[] Diff(SchemaComparer cmp, string result, int side)
    {
        ListView list = Ui.Get<ListView>(cmp, "lvResults");
        list.SelectedItems.Clear();
        // Single requires exactly one result containing the fragment, so callers pass text unique
        // among the results; selecting it is what the diff grid read next shows.
        list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text.Contains(result)).Selected = true;
        DataGridView grid = Ui.Get<Control>(cmp, "diffControl").Controls.OfType<DataGridView>().Single();
        // Cells of the chosen column become text, with null giving an empty string, and each
        // middle dot becomes a space so lines can be matched as typed.
        return grid.Rows.Cast<DataGridViewRow>().Select(r => (r.Cells[side].Value + "").Replace('\u00B7', ' ')).ToArray();
    }

    [Fact]
    public void SchemaCompareListsEachDifferenceWithItsScripts()
    {
        SchemaDatabases();
        using (Ui ui = new Ui())
        {
            // The flag is static, so the finally block resets it; otherwise later tests would run
            // licensed.
            LicenseValidator.IsVerified = true;
            try
            {
                SchemaComparer cmp = Open(ui, "sqldog");
                CheckBox[] boxes = Ui.Get<Panel>(cmp, "pnlObjects").Controls.OfType<CheckBox>().ToArray();
                // chkAll must set every box in pnlObjects both ways, and toggling it must raise no
                // message.
                Ui.Get<CheckBox>(cmp, "chkAll").Checked = true;
                Assert.All(boxes, x => Assert.True(x.Checked));
                Ui.Get<CheckBox>(cmp, "chkAll").Checked = false;
                Assert.All(boxes, x => Assert.False(x.Checked, x.Name));
                Assert.Empty(ui.Messages);
                // All boxes are checked again so that every object kind is compared below.
                Ui.Get<CheckBox>(cmp, "chkAll").Checked = true;

                // The qty retype appears twice, as a table encoding entry and a column entry; the
                // other five match the table, role, function, trigger and view differences built
                // in SchemaDatabases.
                Assert.Equal(new[]
                {
                    "Diferencia en codificación.: La codificación de las tablas items y items son diferentes",
                    "Encode different: La columna de destino: qty --> qty. items.",
                    "Se excluye Rol: El rol [cmp_role] existe en la base de origen [cmp_a], pero no así en la base de destino [cmp_b]",
                    "Se excluye Stored Function: La función [f_one] difiere de [f_one]",
                    "Se excluye Tabla: La tabla [only_a] existe en la base de origen [cmp_a], pero no así en la base de destino [cmp_b]",
                    "Se excluye Trigger: El Trigger [trg_items] en la tabla [items]existe en la base de origen [cmp_a], pero no así en la base de destino [cmp_b]",
                    "Se excluye Vista: La vista [v_items] difiere de [v_items]",
                }, Compare(ui, cmp, "cmp_a", "cmp_b"));
                Assert.Equal(new[] { "Databases are not equal." }, ui.Messages);
                // Side 1 holds the source's script and side 3 the target's: f_one differs only in
                // its literal, the target shows qty as bigint, and only the source view selects
                // items.name.
                Assert.Contains(Diff(cmp, "f_one", 1), l => l.EndsWith("SELECT 1$function$"));
                Assert.Contains(Diff(cmp, "f_one", 3), l => l.EndsWith("SELECT 2$function$"));
                Assert.Contains(Diff(cmp, "qty", 3), l => l.Trim() == "qty bigint,");
                Assert.Contains(Diff(cmp, "v_items", 1), l => l.Trim() == "items.name");
                Assert.DoesNotContain(Diff(cmp, "v_items", 3), l => l.Contains("name"));
                // cmp_c as source against cmp_b yields no results and the equal message.
                Assert.Empty(Compare(ui, cmp, "cmp_c", "cmp_b"));
                Assert.Equal(new[] { "Databases are equal." }, ui.Messages);
            }
            finally
            {
                // Runs even when an assert fails, so the licence state never leaks into other
                // tests.
                LicenseValidator.IsVerified = false;
            }
        }
    }

    [Fact]
    public void TargetToSourceReadsEachDatabaseOnItsOwnServer()
    {
        SchemaDatabases();
        using (Ui ui = new Ui())
        {
            // cmp_login, the target server's login, can't connect to cmp_a: cmp_b must be read on the target server.
            LicenseValidator.IsVerified = false;
            // Unlicensed and connected as cmp_login, which has no CONNECT on cmp_a.
            SchemaComparer cmp = Open(ui, "cmp_login");
            Ui.Get<CheckBox>(cmp, "chkAll").Checked = true;
            // Direction index 1 swaps the sides, so only_b is reported as existing in the source
            // cmp_b and missing from the destination cmp_a.
            Ui.Get<ComboBox>(cmp, "cboDirection").SelectedIndex = 1;
            // Only the table and column entries appear: the role, function and view differences
            // are absent here, and the missing table is only_b rather than only_a.
            Assert.Equal(new[]
            {
                "Diferencia en codificación.: La codificación de las tablas items y items son diferentes",
                "Encode different: La columna de destino: qty --> qty. items.",
                "Se excluye Tabla: La tabla [only_b] existe en la base de origen [cmp_b], pero no así en la base de destino [cmp_a]",
            }, Compare(ui, cmp, "cmp_a", "cmp_b"));
            // Without a licence only tables, columns and table triggers are compared.
            Assert.Contains("This object is not available in this version of SQL.", ui.Messages);
            Assert.Equal("Databases are not equal.", ui.Messages.Last());
            // For a table only one database has, the left side is all empty and the right side
            // opens with its schema-qualified CREATE TABLE.
            Assert.All(Diff(cmp, "only_b", 1), l => Assert.Equal(string.Empty, l));
            Assert.Equal("CREATE TABLE public.only_b (", Diff(cmp, "only_b", 3)[0]);
        }
    }

    [Fact]
    public void DataCompareFillsNewDeletedChangedAndIdenticalRows()
    {
        // stock differs between the two databases, nokey has no primary key, and same holds one
        // equal row in both.
        const string Sql = "CREATE TABLE stock (id int PRIMARY KEY, name text); CREATE TABLE nokey (id int, name text); INSERT INTO nokey VALUES (1, 'a');"
            + "CREATE TABLE same (id int PRIMARY KEY); INSERT INTO same VALUES (1);";
        Db.Create("cmp_ta", Sql + "INSERT INTO stock VALUES (1, 'a'), (2, 'b'), (3, 'c'), (4, 'd')");
        // Against cmp_ta, cmp_tb loses id 1, changes id 3 from c to C and adds id 5, so the grids
        // expect 1a deleted, 3c original, 3C changed, 5e new, and 2b and 4d identical.
        Db.Create("cmp_tb", Sql + "INSERT INTO stock VALUES (2, 'b'), (3, 'C'), (4, 'd'), (5, 'e')");
        using (Ui ui = new Ui())
        {
            SchemaComparer cmp = Open(ui, "sqldog");
            // rbTable switches the workspace to comparing rows of two tables.
            Ui.Get<RadioButton>(cmp, "rbTable").Checked = true;
            // The Identical tab is not the one shown, yet equal tables are reported equal.
            foreach (string table in new[] { "same", "stock", "nokey" })
            {
                // Both databases and both tables are chosen again on each pass before Compare is
                // pressed.
                Ui.Get<ComboBox>(cmp, "cboSourceDatabase").SelectedItem = "cmp_ta";
                Ui.Get<ComboBox>(cmp, "cboTargetDatabase").SelectedItem = "cmp_tb";
                Ui.Get<ComboBox>(cmp, "cboSourceTable").SelectedItem = table;
                Ui.Get<ComboBox>(cmp, "cboTargetTable").SelectedItem = table;
                Ui.Get<Button>(cmp, "btnCompare").PerformClick();
            }
            // Joins the first two cells of each row, id then name; for example, id 5 and name e
            // give "5e".
            string[] Rows(string grid) => Ui.Get<DataGridView>(cmp, grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + r.Cells[1].Value.ToString()).ToArray();
            // After the nokey pass the grids still hold stock's rows, so the loop order leaves
            // stock's results to check.
            Assert.Equal(new[] { "5e" }, Rows("gridNewRows"));
            Assert.Equal(new[] { "1a" }, Rows("gridDeletedRows"));
            Assert.Equal(new[] { "3c" }, Rows("gridOriginal"));
            Assert.Equal(new[] { "3C" }, Rows("gridChanged"));
            Assert.Equal(new[] { "2b", "4d" }, Rows("gridIdentical"));
            // One message per compare, in loop order: same is equal, stock differs, and nokey is
            // refused for lacking a primary key.
            Assert.Equal(new[] { "Data on the tables is equal.", "Data is different between tables .", "The table to compare does not have a primary key and could not be compared." }, ui.Messages);
        }
    }
}
