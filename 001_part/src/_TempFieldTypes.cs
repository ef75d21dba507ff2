// TEMPORARY compile placeholders; replaced by the real files.
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
namespace SQLDog.DataGenerator.FieldTypes
{
    public class ColumnValueEditor : UserControl, IValueEditor { public ColumnValueEditor(Column c) { } public void ClearControl() { } public object GetValue(RandomValueGenerator g, string d) { return null; } public Column CurColumn { get { return null; } } }
    public class StringFieldControl : ColumnValueEditor { public StringFieldControl(Column c) : base(c) { } }
    public class RangeBlob : ColumnValueEditor { public RangeBlob(Column c) : base(c) { } }
    public class RangeNotSupported : ColumnValueEditor { public RangeNotSupported(Column c) : base(c) { } }
}
public class ValueGenerationException : System.Exception { public ValueGenerationException(string m) : base(m) { } }
namespace Menees { public static class Resources { public static string GetString(string k) { return k; } } }
