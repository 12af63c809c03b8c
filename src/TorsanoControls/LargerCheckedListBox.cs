/*
 * Checked list box that paints its own items: a green 18 by 18 box, the item text to its right,
 * and, when checked, a glyph from a Wingdings font drawn over the box, all in a larger default
 * font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Trykbot.TorsanoControls
{
    public class LargerCheckedListBox : System.Windows.Forms.CheckedListBox
    {
        public LargerCheckedListBox():base()
        {
            // Setting the font in the constructor makes it the default until a caller or designer
            // changes it.
            this.Font = new Font("Segoe UI", 12);
        }

        /// <summary>
        /// Replaces the default item painting. base.OnDrawItem is not called, so this override does
        /// not raise the DrawItem event.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();

            if (e.Index >= 0)
            {
                Rectangle OuterRectangle = e.Bounds;

                const int BorderOffset = 4;

                // With no items the state defaults to checked; otherwise it follows GetItemChecked
                // for the painted index.
                CheckBoxState CurrentDrawState = Items.Count > 0 ? GetItemChecked(e.Index) ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal : CheckBoxState.CheckedNormal;

                Size CheckBoxSize = CheckBoxRenderer.GetGlyphSize(e.Graphics, CurrentDrawState);

                // Centres the box vertically using the glyph height. For example, bounds 24 high
                // and a glyph 13 high give (24 - 13) / 2 = 5, so the box starts 5 px in from the
                // left and top.
                int OffsetDef = (OuterRectangle.Height - CheckBoxSize.Height) / 2;

                Point R = new Point(OuterRectangle.X + OffsetDef, OuterRectangle.Y + OffsetDef);
                
                Rectangle InnerRectangle = new Rectangle(R, new Size(18, 18));

                e.Graphics.DrawRectangle(Pens.Green, InnerRectangle);

                using (SolidBrush DrawBrush = new SolidBrush(this.ForeColor))
                {
                    if (Items != null && Items.Count > 0)
                    {
                        // Text starts 27 px right of the box origin, clear of the 18 px box.
                        e.Graphics.DrawString(Items[e.Index].ToString(), this.Font, DrawBrush, R.X + 27, R.Y);
                    }
                    else
                    {
                        e.Graphics.DrawString("Some Item", this.Font, DrawBrush, R.X + 27, R.Y);
                    }
                }

                if (CurrentDrawState == CheckBoxState.CheckedNormal)
                {
                    using (SolidBrush DrawBrush = new SolidBrush(this.ForeColor))
                    {
                        using (Font Checkmark = new Font("Wingdings", 17, FontStyle.Bold))
                        {
                            // Shifted BorderOffset px left and 1 px up, to sit over the box.
                            e.Graphics.DrawString("ü", Checkmark, DrawBrush, R.X - BorderOffset, R.Y - 1);
                        }
                    }
                }
            }
        }
    }
}
