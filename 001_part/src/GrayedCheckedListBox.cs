/*
 * Paints each item of a CheckedListBox itself, with a square checkbox at the row's left and the
 * text beside it; items whose indices are in GrayedIndices get gray text and, when checked, a
 * different checkbox look.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

public sealed class GrayedCheckedListBox : CheckedListBox
{
    /// <summary>
    /// Indices drawn grayed; nothing here repaints the control when this list changes.
    /// </summary>
    public List<int> GrayedIndices = new List<int>();

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        if (this.DesignMode)
        {
            return;
        }

        // Index is -1 when there is no item to draw.
        if (e.Index == -1)
        {
            return;
        }

        e.DrawBackground();

        Brush myBrush = SystemBrushes.ControlText;
        Font myFont = e.Font;

        if (GrayedIndices.Contains(e.Index))
        {
            myBrush = Brushes.Gray;
        }
        else
        {
            myBrush = Brushes.Black;
        }
        Rectangle rect;
        Rectangle bounds = e.Bounds;
        // The box is a square with sides equal to the row height, so a 16-pixel row gives a 16x16
        // box at its left edge.
        rect = new Rectangle(bounds.X, e.Bounds.Y,
                              e.Bounds.Height, e.Bounds.Height);

        e.Graphics.FillRectangle(SystemBrushes.Window, rect);

        if (CheckedIndices.Contains(e.Index))
        {
            if (GrayedIndices.Contains(e.Index))
            {
                // ButtonState.All combines every state flag, so grayed checked items look
                // different from normal checked ones.
                ControlPaint.DrawCheckBox(e.Graphics, rect,
                                          ButtonState.All);
            }
            else
            {
                ControlPaint.DrawCheckBox(e.Graphics, rect,
                                          ButtonState.Checked);
            }
        }
        else
        {
            ControlPaint.DrawCheckBox(e.Graphics, rect,
                                      ButtonState.Flat);
        }

        // Text starts at the box's right edge, level with the top of the row.
        e.Graphics.DrawString(Items[e.Index].ToString(), myFont,
                              myBrush, rect.Right, e.Bounds.Y);
    }
}
