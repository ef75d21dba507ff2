using System.Windows.Forms;

/// <summary>
/// A small "..." button whose help text shows as a tool tip.
/// </summary>
public class EllipsisButton : Button
{
    private readonly ToolTip toolTip = new ToolTip();

    public EllipsisButton()
    {
        this.Text = "...";
    }

    public void SetToolTip(string text)
    {
        this.toolTip.SetToolTip(this, text);
    }
}
