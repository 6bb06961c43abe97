// Stand-in for the C1TrueDBGrid print settings: PrintPreview draws the grid's visible columns and all
// rows onto A4-sized page images (no printer needed) and shows them in a modal window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
    /// <summary>
    /// Draws the grid's visible columns and every list row onto fixed 827 by 1169 pixel page images
    /// and shows them in a modal form. When a header is wider than the page, all columns are scaled
    /// down by one factor to fit. MeasurementDevice, MeasurementPrinterName and PageSettings are
    /// stored here but PrintPreview never reads them.
    /// </summary>
    public class PrintInfo
    {
        private const int PageWidth = 827, PageHeight = 1169, Margin = 50;
        private readonly C1TrueDBGrid owner;

        internal PrintInfo(C1TrueDBGrid owner)
        {
            this.owner = owner;
        }

        public enum MeasurementDeviceEnum { Screen, PrinterRes }

        public MeasurementDeviceEnum MeasurementDevice { get; set; }
        public string MeasurementPrinterName { get; set; }
        public PageSettings PageSettings { get; set; }
        public string PageHeader { get; set; }
        public string PageFooter { get; set; }

        public void PrintPreview()
        {
            List<C1DataColumn> cols = owner.Splits[0].DisplayColumns.Where(c => c.Visible).Select(c => c.DataColumn).ToList();
            Font headFont = owner.Splits[0].HeadingStyle.Font ?? owner.Font;
            int count = owner.List == null ? 0 : owner.List.Count;
            int rowHeight = owner.Font.Height + 6, headHeight = headFont.Height + 6;
            float scale = Math.Min(1f, (PageWidth - 2 * Margin) / (float)Math.Max(1, cols.Sum(c => c.View.Width)));
            int perPage = (PageHeight - 2 * Margin - headHeight - 3 * rowHeight) / rowHeight;
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter };
            Panel pages = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.Gray };
            for (int page = 0; page == 0 || page * perPage < count; page++)
            {
                Bitmap bmp = new Bitmap(PageWidth, PageHeight);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    string number = (page + 1).ToString();
                    g.DrawString((PageHeader ?? string.Empty).Replace(@"\p", number), headFont, Brushes.Black, Margin, Margin);
                    int y = Margin + 2 * rowHeight;
                    DrawRow(g, cols, c => c.Caption, headFont, y, headHeight, scale, format);
                    y += headHeight;
                    g.DrawLine(Pens.Black, Margin, y - 2, PageWidth - Margin, y - 2);
                    for (int row = page * perPage; row < count && row < (page + 1) * perPage; row++, y += rowHeight)
                        DrawRow(g, cols, c => c.CellText(row), owner.Font, y, rowHeight, scale, format);
                    g.DrawString((PageFooter ?? string.Empty).Replace(@"\p", number), owner.Font, Brushes.Black,
                        Margin, PageHeight - Margin - rowHeight);
                }
                pages.Controls.Add(new PictureBox { Image = bmp, Size = bmp.Size, Location = new Point(10, 10 + page * (PageHeight + 10)) });
            }
            using (Form form = new Form { Text = PageHeader, Size = new Size(PageWidth + 60, 800), StartPosition = FormStartPosition.CenterParent })
            {
                form.Controls.Add(pages);
                form.ShowDialog(owner.FindForm());
                foreach (PictureBox p in pages.Controls)
                    p.Image.Dispose();
            }
        }

        private static void DrawRow(Graphics g, List<C1DataColumn> cols, Func<C1DataColumn, string> text, Font font,
            int y, int height, float scale, StringFormat format)
        {
            float x = Margin;
            foreach (C1DataColumn c in cols)
            {
                g.DrawString(text(c), font, Brushes.Black, new RectangleF(x, y, c.View.Width * scale - 4, height), format);
                x += c.View.Width * scale;
            }
        }
    }
}
