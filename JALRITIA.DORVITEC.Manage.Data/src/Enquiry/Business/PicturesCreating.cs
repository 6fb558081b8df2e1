/*
 * Draws charts into a new Bitmap with GDI+: two line charts with axes, gridlines, dotted series
 * and a legend, and a pie chart with percentage labels, callouts and a legend. Each public method
 * gets its structs by value, so filling zero or null fields with the static defaults changes only
 * its own copies. Each method checks its input, creates a Bitmap and a Graphics, lays out areas
 * from measured text sizes, draws, and returns the bitmap, or null on bad input or when drawing
 * throws. GetStringRows wraps text into rows that fit a pixel width, and the charts use it for
 * titles and legends. GetColor gives five fixed colors and then random ones from the shared
 * Random.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    /// <summary>
    /// 图片生成类
    /// </summary>
    public class PicturesCreating
    {
        /// <summary>
        /// 图片Attribute
        /// </summary>
        public struct PictureAttribute
        {
            /// <summary>
            /// 图片宽度
            /// </summary>
            public int PictureWidth;
            /// <summary>
            /// 图片高度
            /// </summary>
            public int PictureHeight;
            /// <summary>
            /// 图片标题
            /// </summary>
            public string PictureTitleValue;
            /// <summary>
            /// 图片标题字体
            /// </summary>
            public Font PictureTitleFont;
            /// <summary>
            /// 线条说明文字间隔
            /// </summary>
            public int IntervalExplain;
            /// <summary>
            /// 线条说明文字字体
            /// </summary>
            public Font TextExplainFont;
        }

        /// <summary>
        /// 图片坐标
        /// </summary>
        public struct PictureCoordinates
        {
            /// <summary>
            /// 横坐标文字集
            /// </summary>
            public string[] TextValueX;
            /// <summary>
            /// 纵坐标文字集
            /// </summary>
            public long[] TextValueY;
            /// <summary>
            /// 坐标字体
            /// </summary>
            public Font Font;
        }

        /// <summary>
        /// 图片表点
        /// </summary>
        public struct PicturePoints
        {
            /// <summary>
            /// 横坐标点值
            /// </summary>
            public string ValueX;
            /// <summary>
            /// 纵坐标点值
            /// </summary>
            public long ValueY;
        }

        /// <summary>
        /// 图表线条
        /// </summary>
        public struct PictureLines
        {
            /// <summary>
            /// 点集合
            /// </summary>
            public PicturePoints[] Points;
            /// <summary>
            /// 线条说明文字
            /// </summary>
            public string TextExplain;
        }

        /// <summary>
        /// 图片生成
        /// </summary>
        public Bitmap CreatePicture_Commodity(PictureCoordinates Coordinates, PictureLines[] Lines, PictureAttribute Attribute)
        {
            if (Lines.Length <= 0)
            {
                return null;
            }

            // Each check runs once per line. The axis checks give the same answer on every pass.
            // At least two Y labels are needed because the Y spacing divides by CountY - 1 and the
            // value scale uses the first and last labels. Each line needs at least two points.
            for (int i = 0; i < Lines.Length; i++)
            {
                if (Coordinates.TextValueX == null || Coordinates.TextValueY == null || Lines[i].Points == null || Coordinates.TextValueX.Length == 0 || Coordinates.TextValueY.Length < 2 || Lines[i].Points.Length < 2)
                {
                    return null;
                }
            }

            // Zero or null fields count as unset and take the static defaults. Coordinates and
            // Attribute are local copies, so the caller's structs keep their original values.
            if (Coordinates.Font == null)
            {
                Coordinates.Font = TEXT_FONT;
            }
            if (Attribute.PictureTitleFont == null)
            {
                Attribute.PictureTitleFont = TEXTTITLE_FONT;
            }
            if (Attribute.PictureWidth == 0)
            {
                Attribute.PictureWidth = PICTURE_WIDTH;
            }
            if (Attribute.PictureHeight == 0)
            {
                Attribute.PictureHeight = PICTURE_HEIGHT;
            }
            if (Attribute.IntervalExplain == 0)
            {
                Attribute.IntervalExplain = INTERVA_EXPLAIN;
            }
            if (Attribute.TextExplainFont == null)
            {
                Attribute.TextExplainFont = TEXT_FONT;
            }

            // The bitmap is created before the try block, so only the drawing steps below fall
            // under the catch that returns null.
            Bitmap Bmp = new Bitmap(Attribute.PictureWidth, Attribute.PictureHeight);
            Graphics Graphic = Graphics.FromImage(Bmp);

            try
            {
                int CountX = Coordinates.TextValueX.Length;
                int CountY = Coordinates.TextValueY.Length;
                int WidthBmp = Attribute.PictureWidth;
                int HeightBmp = Attribute.PictureHeight;
                // Height of the band under the plot that holds the X labels: the measured height
                // of the last X label plus 5 px above and below. For example, a 16 px label gives
                // 26.
                int HeigthXString = (int)(INTERVA_FONT * 2 + Graphic.MeasureString(Coordinates.TextValueX[CountX - 1].ToString(), Coordinates.Font).Height);
                // Width of the left margin that holds the Y labels. Only the last Y label is
                // measured, plus 5 px on each side. For example, a label 30 px wide gives a 40 px
                // margin.
                int WidthYString = (int)(INTERVA_FONT * 2 + Graphic.MeasureString(Coordinates.TextValueY[CountY - 1].ToString(), Coordinates.Font).Width);
                // The title wraps to the picture width minus two left margins, so it sits between
                // equal margins. For example, 300 - 2*40 = 220.
                int WidthTitleString = Attribute.PictureWidth - WidthYString * 2;
                // A null or empty title gives an empty row list, so the title loop below draws
                // nothing.
                List<string> TitleValue = GetStringRows(Graphic, Attribute.PictureTitleFont, Attribute.PictureTitleValue, WidthTitleString);
                float HeightTitle;
                if (!string.IsNullOrEmpty(Attribute.PictureTitleValue))
                {
                    // Each wrapped row takes the measured height of the whole unwrapped title,
                    // plus 10 px above and 10 px below. For example, 2 rows of 22 px give 64.
                    HeightTitle = TitleValue.Count * Graphic.MeasureString(Attribute.PictureTitleValue, Attribute.PictureTitleFont).Height + INTERVA_FONT * 4;
                }
                else
                {
                    // With no title, the plot starts 10 px from the top.
                    HeightTitle = INTERVA_FONT * 2;
                }
                // Each data point gets a slot of this width, and the slot count comes from the
                // first line only. Points sit at the slot centre (j + 0.5). For example, plot
                // width 300 - 40 - 80 = 180 with 6 points gives 30 px slots, and the first point
                // is at 40 + 15.
                float WidthMarkX = (WidthBmp - WidthYString - Attribute.IntervalExplain) / (float)Lines[0].Points.Length;
                // Half of one X label's share of the plot width. Labels are centred at odd
                // multiples and ticks sit at even multiples. For example, 3 labels over 180 px
                // give 30, so labels centre at 30, 90 and 150 and ticks fall at 60 and 120 from
                // the axis.
                float LengthMarkX = (WidthBmp - WidthYString - Attribute.IntervalExplain) / (float)(CountX * 2);
                // Y labels split the plot height into CountY - 1 equal gaps, so the first label is
                // on the bottom axis and the last on the top edge. For example, 200 - 64 - 26 =
                // 110 with 3 labels gives 55 px.
                float LengthMarkY = (HeightBmp - HeightTitle - HeigthXString) / (float)(CountY - 1);

                Rectangle BmpRect = new Rectangle(0, 0, Attribute.PictureWidth, Attribute.PictureHeight);
                // An angle of 90 runs the gradient downward, from white at the top to light sky
                // blue at the bottom.
                Graphic.FillRectangle(new LinearGradientBrush(BmpRect, Color.White, Color.LightSkyBlue, 90, false), BmpRect);
                // The four plot corners are Point0 (top-left, one pixel under the title), PointX
                // (top-right), Point0X (bottom-left) and PointXX (bottom-right). The right edge
                // stops IntervalExplain px short of the bitmap edge to leave a column for the
                // legend.
                Point Point0 = new Point(WidthYString, (int)(HeightTitle + 1));
                Point PointX = new Point(WidthBmp - Attribute.IntervalExplain, (int)(HeightTitle + 1));
                Point Point0X = new Point(WidthYString, HeightBmp - HeigthXString);
                Point PointXX = new Point(WidthBmp - Attribute.IntervalExplain, HeightBmp - HeigthXString);
                // These two triangles, split along the diagonal, together paint the plot rectangle
                // white over the gradient.
                Graphic.FillPolygon(new SolidBrush(Color.White), new PointF[] { Point0, Point0X, PointX });
                Graphic.FillPolygon(new SolidBrush(Color.White), new PointF[] { PointXX, Point0X, PointX });
                //画X纵坐标
                for (int i = 0; i < CountX; i++)
                {
                    Point PointString = new Point();
                    // Centres each label horizontally under its own slot by subtracting half of
                    // its measured width.
                    PointString.X = (int)(Point0X.X - Graphic.MeasureString(Coordinates.TextValueX[i], Coordinates.Font).Width / 2 + LengthMarkX * (i * 2 + 1));
                    PointString.Y = Point0X.Y + INTERVA_FONT;
                    Graphic.DrawString(Coordinates.TextValueX[i], Coordinates.Font, COLOE_FONT, PointString);
                    if (i > 0)
                    {
                        // A MARK_SIZE tick hangs below the bottom axis at each boundary between
                        // label slots. It is skipped at i = 0 because the left axis is there.
                        Graphic.DrawLine(COLOR_XY, Point0.X + LengthMarkX * i * 2, Point0X.Y + MARK_SIZE, Point0.X + LengthMarkX * i * 2, Point0X.Y);
                    }
                }
                //画Y横坐标
                for (int i = 0; i < CountY; i++)
                {
                    Point PointString = new Point();
                    // Right-aligns the label 5 px left of the axis and centres it vertically on
                    // its gridline. Labels are placed by index, not by value, so they match the
                    // plotted values only when TextValueY is evenly spaced and ascending.
                    PointString.X = (int)(Point0X.X - Graphic.MeasureString(Coordinates.TextValueY[i].ToString(), Coordinates.Font).Width - INTERVA_FONT);
                    PointString.Y = (int)(Point0X.Y - Graphic.MeasureString(Coordinates.TextValueY[i].ToString(), Coordinates.Font).Height / 2 - LengthMarkY * i);
                    Graphic.DrawString(Coordinates.TextValueY[i].ToString(), Coordinates.Font, COLOE_FONT, PointString);

                    if (i > 0)
                    {
                        // A black line runs from 3 px left of the axis across the plot. The gray
                        // line drawn next covers the part inside the plot, so only the outside
                        // tick stays black.
                        Graphic.DrawLine(COLOR_XY, Point0X.X - MARK_SIZE, Point0X.Y - LengthMarkY * i, PointXX.X, Point0X.Y - LengthMarkY * i);
                        Graphic.DrawLine(COLOE_XYBack, Point0X.X, Point0X.Y - LengthMarkY * i, PointXX.X, Point0X.Y - LengthMarkY * i);
                    }
                }
                //画坐标轴线
                Graphic.DrawLine(COLOR_XY, Point0, PointX);
                // The border lines are drawn after the gridlines, so the gray lines that reach the
                // right edge cannot cover them.
                Graphic.DrawLine(COLOR_XY, Point0X, PointXX);
                Graphic.DrawLine(COLOR_XY, Point0, Point0X);
                Graphic.DrawLine(COLOR_XY, PointX, PointXX);
                //画标题
                for (int i = 0; i < TitleValue.Count; i++)
                {
                    // Rows are centred in WidthTitleString starting at the left margin. Row i sits
                    // at 10 + i × (one measured title height). For example, HeightTitle 64 with 2
                    // rows puts the rows at y = 10 and 32.
                    Graphic.DrawString(TitleValue[i], Attribute.PictureTitleFont, COLOE_FONT, new PointF(Point0.X + (WidthTitleString - Graphic.MeasureString(TitleValue[i], Attribute.PictureTitleFont).Width) / 2, (HeightTitle - INTERVA_FONT * 4) * i / TitleValue.Count + INTERVA_FONT * 2));
                }
                //画线条
                Color[] LineColors = new Color[Lines.Length];
                for (int i = 0; i < Lines.Length; i++)
                {
                    // The color is kept per line index so the legend below can draw the same color
                    // for that line.
                    LineColors[i] = GetColor(i);
                    // The value range from the first Y label (bottom axis) to the last (top edge).
                    // For example, labels 0..100 give 100.
                    float LengthY = Coordinates.TextValueY[CountY - 1] - Coordinates.TextValueY[0];
                    for (int j = 0; j < Lines[i].Points.Length; j++)
                    {
                        // The Y position is the bottom axis minus (value - first label) / range ×
                        // plot height. For example, value 25 on a 0..100 scale with the plot from
                        // y = 65 to 174 gives 174 - 0.25 × 109 ≈ 146.75. The dot is 2 × MARK_SIZE
                        // wide and centred there. Values outside the label range map outside the
                        // plot, and nothing clips them.
                        Graphic.FillEllipse(new SolidBrush(LineColors[i]), (int)(Point0X.X + WidthMarkX * (j + 0.5) - MARK_SIZE), Point0X.Y - ((float)(Lines[i].Points[j].ValueY) - Coordinates.TextValueY[0]) / LengthY * (Point0X.Y - Point0.Y) - MARK_SIZE, 2 * MARK_SIZE, 2 * MARK_SIZE);
                        if (j > 0)
                        {
                            // Each segment joins the centre of the previous point to the centre of
                            // the current one, using the same slot and scale formulas as the dots.
                            Point PointBefore = new Point((int)(Point0X.X + WidthMarkX * (j - 0.5)), (int)(Point0X.Y - ((float)(Lines[i].Points[j - 1].ValueY) - Coordinates.TextValueY[0]) / LengthY * (Point0X.Y - Point0.Y)));
                            Point Point = new Point((int)(Point0X.X + WidthMarkX * (j + 0.5)), (int)(Point0X.Y - ((float)(Lines[i].Points[j].ValueY) - Coordinates.TextValueY[0]) / LengthY * (Point0X.Y - Point0.Y)));
                            Graphic.DrawLine(new Pen(new SolidBrush(LineColors[i])), PointBefore, Point);
                        }
                    }
                }
                //画线条说明
                float LengthExplain = 0;
                // The legend text width is the legend column minus 20 px of padding and the marker
                // width. The default 80 gives 80 - 20 - 6 = 54. A column of 26 px or less skips
                // the legend.
                float WidthExplain = Attribute.IntervalExplain - INTERVA_FONT * 4 - MARK_SIZE * 2;
                if (WidthExplain > 0)
                {
                    List<string>[] Rows = new List<string>[Lines.Length];
                    for (int i = 0; i < Lines.Length; i++)
                    {
                        // A null description gives zero rows. That line's legend entry is then
                        // skipped, but it still holds its color index.
                        Rows[i] = GetStringRows(Graphic, Attribute.TextExplainFont, Lines[i].TextExplain, (int)WidthExplain);
                        // Each line adds (its whole description's measured height) × (its row
                        // count) to the legend height.
                        LengthExplain += Graphic.MeasureString(Lines[i].TextExplain, Attribute.TextExplainFont).Height * Rows[i].Count;
                    }

                    // The legend is drawn only if it fits between the plot top and the bitmap
                    // bottom. Otherwise none of it is drawn.
                    if ((int)LengthExplain <= HeightBmp - Point0.Y)
                    {
                        float PointTextX = PointX.X + INTERVA_FONT * 3 + MARK_SIZE * 2;
                        // Centres the legend block in that span. For example, span 200 - 65 = 135
                        // with a 40 px legend starts at 65 + 47.5.
                        float PointY = Point0.Y + (HeightBmp - Point0.Y - LengthExplain) / 2;
                        for (int i = 0; i < Rows.Length; i++)
                        {
                            if (Rows[i].Count > 0)
                            {
                                // The marker dot sits 10 px right of the plot edge, centred on
                                // half the first row's height. That height is measured with
                                // TEXT_FONT, not with the legend font.
                                Graphic.FillEllipse(new SolidBrush(LineColors[i]), PointX.X + INTERVA_FONT * 2, PointY - MARK_SIZE + Graphic.MeasureString(Rows[i][0], TEXT_FONT).Height / 2, 2 * MARK_SIZE, 2 * MARK_SIZE);
                                // A short colored stroke from 5 px to 21 px past the plot edge
                                // passes through the dot, as a sample of the line.
                                Graphic.DrawLine(new Pen(new SolidBrush(LineColors[i])), new Point(PointX.X + INTERVA_FONT, (int)(PointY + Graphic.MeasureString(Rows[i][0], TEXT_FONT).Height / 2)), new Point(PointX.X + INTERVA_FONT * 3 + MARK_SIZE * 2, (int)(PointY + Graphic.MeasureString(Rows[i][0], TEXT_FONT).Height / 2)));
                                for (int j = 0; j < Rows[i].Count; j++)
                                {
                                    Graphic.DrawString(Rows[i][j], Attribute.TextExplainFont, COLOE_FONT, new PointF(PointTextX, PointY));
                                    // Each row moves down by its own measured height, so the next
                                    // line's entry starts right under the last row.
                                    PointY += Graphic.MeasureString(Rows[i][j], Attribute.TextExplainFont).Height;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception while measuring or drawing gives null instead of a partly drawn
                // bitmap.
                return null;
            }

            return Bmp;
        }

        /// <summary>
        /// 图片生成
        /// </summary>
        public Bitmap CreatePicture_Statistics(PictureCoordinates Coordinates, PictureLines[] Lines, PictureAttribute Attribute)
        {
            // Validation, defaults, layout and drawing match CreatePicture_Commodity step for
            // step. The only difference is the extra vertical gray gridline in the X label loop.
            if (Lines.Length <= 0)
            {
                return null;
            }

            for (int i = 0; i < Lines.Length; i++)
            {
                // This needs at least one X label, at least two Y labels and at least two points
                // per line, as in the other line chart.
                if (Coordinates.TextValueX == null || Coordinates.TextValueY == null || Lines[i].Points == null || Coordinates.TextValueX.Length == 0 || Coordinates.TextValueY.Length < 2 || Lines[i].Points.Length < 2)
                {
                    return null;
                }
            }

            // Defaults fill only this method's copies of Coordinates and Attribute.
            if (Coordinates.Font == null)
            {
                Coordinates.Font = TEXT_FONT;
            }
            if (Attribute.PictureTitleFont == null)
            {
                Attribute.PictureTitleFont = TEXTTITLE_FONT;
            }
            if (Attribute.PictureWidth == 0)
            {
                Attribute.PictureWidth = PICTURE_WIDTH;
            }
            if (Attribute.PictureHeight == 0)
            {
                Attribute.PictureHeight = PICTURE_HEIGHT;
            }
            if (Attribute.IntervalExplain == 0)
            {
                Attribute.IntervalExplain = INTERVA_EXPLAIN;
            }
            if (Attribute.TextExplainFont == null)
            {
                Attribute.TextExplainFont = TEXT_FONT;
            }

            Bitmap Bmp = new Bitmap(Attribute.PictureWidth, Attribute.PictureHeight);
            Graphics Graphic = Graphics.FromImage(Bmp);

            try
            {
                int CountX = Coordinates.TextValueX.Length;
                int CountY = Coordinates.TextValueY.Length;
                int WidthBmp = Attribute.PictureWidth;
                int HeightBmp = Attribute.PictureHeight;
                int HeigthXString = (int)(INTERVA_FONT * 2 + Graphic.MeasureString(Coordinates.TextValueX[CountX - 1].ToString(), Coordinates.Font).Height);
                int WidthYString = (int)(INTERVA_FONT * 2 + Graphic.MeasureString(Coordinates.TextValueY[CountY - 1].ToString(), Coordinates.Font).Width);
                int WidthTitleString = Attribute.PictureWidth - WidthYString * 2;
                List<string> TitleValue = GetStringRows(Graphic, Attribute.PictureTitleFont, Attribute.PictureTitleValue, WidthTitleString);
                float HeightTitle;
                if (!string.IsNullOrEmpty(Attribute.PictureTitleValue))
                {
                    HeightTitle = TitleValue.Count * Graphic.MeasureString(Attribute.PictureTitleValue, Attribute.PictureTitleFont).Height + INTERVA_FONT * 4;
                }
                else
                {
                    HeightTitle = INTERVA_FONT * 2;
                }
                // The slot width for points comes from the first line's point count. Every line is
                // spaced with it.
                float WidthMarkX = (WidthBmp - WidthYString - Attribute.IntervalExplain) / (float)Lines[0].Points.Length;
                float LengthMarkX = (WidthBmp - WidthYString - Attribute.IntervalExplain) / (float)(CountX * 2);
                // Divides by CountY - 1. The validation above makes sure this is at least 1.
                float LengthMarkY = (HeightBmp - HeightTitle - HeigthXString) / (float)(CountY - 1);

                Rectangle BmpRect = new Rectangle(0, 0, Attribute.PictureWidth, Attribute.PictureHeight);
                Graphic.FillRectangle(new LinearGradientBrush(BmpRect, Color.White, Color.LightSkyBlue, 90, false), BmpRect);
                Point Point0 = new Point(WidthYString, (int)(HeightTitle + 1));
                Point PointX = new Point(WidthBmp - Attribute.IntervalExplain, (int)(HeightTitle + 1));
                Point Point0X = new Point(WidthYString, HeightBmp - HeigthXString);
                Point PointXX = new Point(WidthBmp - Attribute.IntervalExplain, HeightBmp - HeigthXString);
                // These two triangles paint the plot area white before the gridlines go on top.
                Graphic.FillPolygon(new SolidBrush(Color.White), new PointF[] { Point0, Point0X, PointX });
                Graphic.FillPolygon(new SolidBrush(Color.White), new PointF[] { PointXX, Point0X, PointX });
                //画X纵坐标
                for (int i = 0; i < CountX; i++)
                {
                    Point PointString = new Point();
                    // The X label is centred at an odd multiple of LengthMarkX, so it sits in the
                    // middle of its slot.
                    PointString.X = (int)(Point0X.X - Graphic.MeasureString(Coordinates.TextValueX[i], Coordinates.Font).Width / 2 + LengthMarkX * (i * 2 + 1));
                    PointString.Y = Point0X.Y + INTERVA_FONT;
                    Graphic.DrawString(Coordinates.TextValueX[i], Coordinates.Font, COLOE_FONT, PointString);
                    if (i > 0)
                    {
                        Graphic.DrawLine(COLOR_XY, Point0.X + LengthMarkX * i * 2, Point0X.Y + MARK_SIZE, Point0.X + LengthMarkX * i * 2, Point0X.Y);
                    }
                    // A light-gray vertical gridline runs the full plot height at every slot
                    // boundary. The i = 0 line falls on the left axis and is covered later by the
                    // black border.
                    Graphic.DrawLine(COLOE_XYBack, Point0.X + LengthMarkX * i * 2, Point0.Y, Point0.X + LengthMarkX * i * 2, Point0X.Y);
                }
                //画Y横坐标
                for (int i = 0; i < CountY; i++)
                {
                    Point PointString = new Point();
                    // The Y label is right-aligned against the axis and centred on its horizontal
                    // gridline.
                    PointString.X = (int)(Point0X.X - Graphic.MeasureString(Coordinates.TextValueY[i].ToString(), Coordinates.Font).Width - INTERVA_FONT);
                    PointString.Y = (int)(Point0X.Y - Graphic.MeasureString(Coordinates.TextValueY[i].ToString(), Coordinates.Font).Height / 2 - LengthMarkY * i);
                    Graphic.DrawString(Coordinates.TextValueY[i].ToString(), Coordinates.Font, COLOE_FONT, PointString);

                    if (i > 0)
                    {
                        // The black line covers the tick and the plot width, and the gray line
                        // after it repaints the inside, leaving a black tick only outside the
                        // axis.
                        Graphic.DrawLine(COLOR_XY, Point0X.X - MARK_SIZE, Point0X.Y - LengthMarkY * i, PointXX.X, Point0X.Y - LengthMarkY * i);
                        Graphic.DrawLine(COLOE_XYBack, Point0X.X, Point0X.Y - LengthMarkY * i, PointXX.X, Point0X.Y - LengthMarkY * i);
                    }
                }
                //画坐标轴线
                Graphic.DrawLine(COLOR_XY, Point0, PointX);
                // The borders are drawn after all gridlines so they stay black.
                Graphic.DrawLine(COLOR_XY, Point0X, PointXX);
                Graphic.DrawLine(COLOR_XY, Point0, Point0X);
                Graphic.DrawLine(COLOR_XY, PointX, PointXX);
                //画标题
                for (int i = 0; i < TitleValue.Count; i++)
                {
                    // The title is centred between the left margin and a matching right margin.
                    Graphic.DrawString(TitleValue[i], Attribute.PictureTitleFont, COLOE_FONT, new PointF(Point0.X + (WidthTitleString - Graphic.MeasureString(TitleValue[i], Attribute.PictureTitleFont).Width) / 2, (HeightTitle - INTERVA_FONT * 4) * i / TitleValue.Count + INTERVA_FONT * 2));
                }
                //画线条
                Color[] LineColors = new Color[Lines.Length];
                for (int i = 0; i < Lines.Length; i++)
                {
                    LineColors[i] = GetColor(i);
                    // The first and last Y labels set the value scale. The validation above makes
                    // sure they are two different entries.
                    float LengthY = Coordinates.TextValueY[CountY - 1] - Coordinates.TextValueY[0];
                    for (int j = 0; j < Lines[i].Points.Length; j++)
                    {
                        // The value is scaled to the plot height from the bottom axis. Each dot is
                        // centred in its slot.
                        Graphic.FillEllipse(new SolidBrush(LineColors[i]), (int)(Point0X.X + WidthMarkX * (j + 0.5) - MARK_SIZE), Point0X.Y - ((float)(Lines[i].Points[j].ValueY) - Coordinates.TextValueY[0]) / LengthY * (Point0X.Y - Point0.Y) - MARK_SIZE, 2 * MARK_SIZE, 2 * MARK_SIZE);
                        if (j > 0)
                        {
                            Point PointBefore = new Point((int)(Point0X.X + WidthMarkX * (j - 0.5)), (int)(Point0X.Y - ((float)(Lines[i].Points[j - 1].ValueY) - Coordinates.TextValueY[0]) / LengthY * (Point0X.Y - Point0.Y)));
                            Point Point = new Point((int)(Point0X.X + WidthMarkX * (j + 0.5)), (int)(Point0X.Y - ((float)(Lines[i].Points[j].ValueY) - Coordinates.TextValueY[0]) / LengthY * (Point0X.Y - Point0.Y)));
                            // A new pen and brush are made for each segment, in the line's color.
                            Graphic.DrawLine(new Pen(new SolidBrush(LineColors[i])), PointBefore, Point);
                        }
                    }
                }
                //画线条说明
                float LengthExplain = 0;
                // The legend column minus 20 px of padding and 6 px for the marker gives the wrap
                // width.
                float WidthExplain = Attribute.IntervalExplain - INTERVA_FONT * 4 - MARK_SIZE * 2;
                if (WidthExplain > 0)
                {
                    List<string>[] Rows = new List<string>[Lines.Length];
                    for (int i = 0; i < Lines.Length; i++)
                    {
                        Rows[i] = GetStringRows(Graphic, Attribute.TextExplainFont, Lines[i].TextExplain, (int)WidthExplain);
                        LengthExplain += Graphic.MeasureString(Lines[i].TextExplain, Attribute.TextExplainFont).Height * Rows[i].Count;
                    }

                    // The legend is drawn only if its total height fits below the plot top.
                    // Otherwise it is left out.
                    if ((int)LengthExplain <= HeightBmp - Point0.Y)
                    {
                        float PointTextX = PointX.X + INTERVA_FONT * 3 + MARK_SIZE * 2;
                        float PointY = Point0.Y + (HeightBmp - Point0.Y - LengthExplain) / 2;
                        for (int i = 0; i < Rows.Length; i++)
                        {
                            if (Rows[i].Count > 0)
                            {
                                // The marker is centred on the first row using TEXT_FONT's height,
                                // as in the other line chart.
                                Graphic.FillEllipse(new SolidBrush(LineColors[i]), PointX.X + INTERVA_FONT * 2, PointY - MARK_SIZE + Graphic.MeasureString(Rows[i][0], TEXT_FONT).Height / 2, 2 * MARK_SIZE, 2 * MARK_SIZE);
                                Graphic.DrawLine(new Pen(new SolidBrush(LineColors[i])), new Point(PointX.X + INTERVA_FONT, (int)(PointY + Graphic.MeasureString(Rows[i][0], TEXT_FONT).Height / 2)), new Point(PointX.X + INTERVA_FONT * 3 + MARK_SIZE * 2, (int)(PointY + Graphic.MeasureString(Rows[i][0], TEXT_FONT).Height / 2)));
                                for (int j = 0; j < Rows[i].Count; j++)
                                {
                                    Graphic.DrawString(Rows[i][j], Attribute.TextExplainFont, COLOE_FONT, new PointF(PointTextX, PointY));
                                    // Rows stack by their measured heights.
                                    PointY += Graphic.MeasureString(Rows[i][j], Attribute.TextExplainFont).Height;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during drawing gives null.
                return null;
            }

            return Bmp;
        }

        /// <summary>
        /// 图片生成
        /// </summary>
        public Bitmap CreatePicture_Percent(PicturePoints[] Points, PictureAttribute Attribute)
        {
            // Only the points and the attribute struct are needed: values come from ValueY and
            // names from ValueX.
            if (Points == null || Points.Length == 0)
            {
                return null;
            }

            // There is no coordinate font here. The percent labels always use TEXT_FONT.
            if (Attribute.PictureTitleFont == null)
            {
                Attribute.PictureTitleFont = TEXTTITLE_FONT;
            }
            if (Attribute.PictureWidth == 0)
            {
                Attribute.PictureWidth = PICTURE_WIDTH;
            }
            if (Attribute.PictureHeight == 0)
            {
                Attribute.PictureHeight = PICTURE_HEIGHT;
            }
            if (Attribute.IntervalExplain == 0)
            {
                Attribute.IntervalExplain = INTERVA_EXPLAIN;
            }
            if (Attribute.TextExplainFont == null)
            {
                Attribute.TextExplainFont = TEXT_FONT;
            }

            Bitmap Bmp = new Bitmap(Attribute.PictureWidth, Attribute.PictureHeight);
            Graphics Graphic = Graphics.FromImage(Bmp);

            try
            {
                // The title wraps to the full width minus 20 px and is centred on the full width.
                List<string> TitleValue = GetStringRows(Graphic, Attribute.PictureTitleFont, Attribute.PictureTitleValue, Attribute.PictureWidth - INTERVA_FONT * 4);
                float HeightTitle;
                if (!string.IsNullOrEmpty(Attribute.PictureTitleValue))
                {
                    HeightTitle = TitleValue.Count * Graphic.MeasureString(Attribute.PictureTitleValue, Attribute.PictureTitleFont).Height + INTERVA_FONT * 4;
                }
                else
                {
                    HeightTitle = INTERVA_FONT * 2;
                }
                Rectangle BmpRect = new Rectangle(0, 0, Attribute.PictureWidth, Attribute.PictureHeight);
                Graphic.FillRectangle(new LinearGradientBrush(BmpRect, Color.White, Color.LightSkyBlue, 90, false), BmpRect);
                //画标题
                for (int i = 0; i < TitleValue.Count; i++)
                {
                    Graphic.DrawString(TitleValue[i], Attribute.PictureTitleFont, COLOE_FONT, new PointF((Attribute.PictureWidth - Graphic.MeasureString(TitleValue[i], Attribute.PictureTitleFont).Width) / 2, (HeightTitle - INTERVA_FONT * 4) * i / TitleValue.Count + INTERVA_FONT * 2));
                }
                //计算饼图
                long LengthStart = 0;
                long LengthOne = 0;
                double LengthStartPercent = 0;
                Color[] ListColor = new Color[Points.Length];
                // PointY is the height under the title, and PointX is the width left of the legend
                // column. The pie diameter comes from the smaller one minus 20 px.
                float PointY = Attribute.PictureHeight - HeightTitle;
                float PointX = Attribute.PictureWidth - Attribute.IntervalExplain;
                float PointBmpX = 0;
                float PointBmpY = 0;
                int PieWidthHeight = 0;
                // When height is the limit, the pie is offset by half the spare width and starts
                // 10 px under the title. Otherwise it starts 10 px from the left and is offset
                // down by half the spare height. For example, 300×200 with no title gives PointY
                // 190 and PointX 220. The first branch applies, giving x = 15, y = 20 and diameter
                // 170.
                if (PointY < PointX)
                {
                    PointBmpX = (Attribute.PictureWidth - PointY - Attribute.IntervalExplain) / 2;
                    PointBmpY = INTERVA_FONT * 2 + HeightTitle;
                    PieWidthHeight = (int)PointY - INTERVA_FONT * 4;
                }
                else
                {
                    PointBmpX = INTERVA_FONT * 2;
                    PointBmpY = (float)(HeightTitle + (PointY - PointX) / 2);
                    PieWidthHeight = (int)PointX - INTERVA_FONT * 4;
                }

                for (int i = 0; i < Points.Length; i++)
                {
                    LengthStart += Points[i].ValueY;
                }
                // The three maps are keyed by ValueX. A repeated name overwrites the earlier
                // slice's percent and callout entry.
                Dictionary<string, Point> PointListRight = new Dictionary<string, Point>();
                Dictionary<string, Point> PointListLeft = new Dictionary<string, Point>();
                Dictionary<string, string> ListPercent = new Dictionary<string, string>();
                for (int i = 0; i < Points.Length; i++)
                {
                    ListColor[i] = GetColor(i);
                    SolidBrush SolidBrushColor = new SolidBrush(ListColor[i]);
                    // Angles are shares of 360 degrees, measured clockwise from the positive x
                    // axis as FillPie uses them. For example, values 30, 50 and 20 give the second
                    // slice a start of 108° and a sweep of 180°.
                    float startAlgl = (float)360 * LengthOne / LengthStart;
                    float SwipeAngle = (float)360 * Points[i].ValueY / LengthStart;
                    Graphic.FillPie(SolidBrushColor, PointBmpX, PointBmpY, PieWidthHeight, PieWidthHeight, startAlgl, SwipeAngle);
                    // The slice's mid-angle in radians is π × (2 × before + value) / total. The
                    // point lies diameter / 2.7 (about 0.74 of the radius) from the centre. Screen
                    // y grows downward, so this matches FillPie's clockwise angles. For example,
                    // before 30 and value 50 out of 100 gives 1.1π, which is 198°.
                    float PointLineY = (float)(Math.Sin(Math.PI * (LengthOne * 2f / LengthStart + (float)Points[i].ValueY / LengthStart)) * PieWidthHeight / 2.7 + PointBmpY + PieWidthHeight / 2f);
                    float PointLineX = (float)(Math.Cos(Math.PI * (LengthOne * 2f / LengthStart + (float)Points[i].ValueY / LengthStart)) * PieWidthHeight / 2.7 + PointBmpX + PieWidthHeight / 2f);
                    string Percent = "";

                    // The last slice shows 100 minus the rounded percentages before it, so the
                    // labels add up to 100.00. For example, three equal values show 33.33, 33.33
                    // and 33.34.
                    if (i == Points.Length - 1)
                    {
                        Percent = (100 - LengthStartPercent).ToString("0.00") + "%";
                    }
                    else
                    {
                        double Cr = Math.Round((1d * Points[i].ValueY) * 100 / LengthStart, 2);
                        // A nonzero value that rounds to 0.00 gets a "≈" prefix, so it does not
                        // read as empty.
                        Percent = ((Cr == 0 && Points[i].ValueY != 0) ? "≈" : "") + Cr.ToString("0.00") + "%";
                    }
                    // The percent is stored in parentheses. The callouts and the legend entries
                    // reuse it.
                    ListPercent[Points[i].ValueX] = "(" + Percent + ")";
                    // Slices wider than 15° get their percent centred on the inner mid-angle
                    // point. Narrower slices are listed for a callout on the side of the pie where
                    // that point falls.
                    if (SwipeAngle > 15)
                    {
                        Graphic.DrawString(Percent, TEXT_FONT, Brushes.Black, new Point((int)(PointLineX - Graphic.MeasureString(Percent, TEXT_FONT).Width / 2), (int)(PointLineY - Graphic.MeasureString(Percent, TEXT_FONT).Height / 2)));
                    }
                    else
                    {
                        int PointBaifenbiX = (int)(Math.Cos(Math.PI * (LengthOne * 2f / LengthStart + (float)Points[i].ValueY / LengthStart)) * PieWidthHeight / 1.8 + PointBmpX + PieWidthHeight / 2f);
                        int PointBaifenbiY = (int)(Math.Sin(Math.PI * (LengthOne * 2f / LengthStart + (float)Points[i].ValueY / LengthStart)) * PieWidthHeight / 1.8 + PointBmpY + PieWidthHeight / 2f);
                        if (PointY - Graphic.MeasureString(Percent, TEXT_FONT).Height / 2 < PointBaifenbiY)
                        {
                            PointBaifenbiY = (int)(PointY - Graphic.MeasureString(Percent, TEXT_FONT).Height / 2);
                        }
                        if (PointX - Graphic.MeasureString(Percent, TEXT_FONT).Width / 2 < PointBaifenbiX)
                        {
                            PointBaifenbiX = (int)(PointX - Graphic.MeasureString(Percent, TEXT_FONT).Width / 2);
                        }
                        PointBaifenbiY = PointBaifenbiY > 0 ? PointBaifenbiY : 0;
                        PointBaifenbiX = PointBaifenbiX > 0 ? PointBaifenbiX : 0;
                        // The side is chosen by the inner point's x against the pie centre. A
                        // point exactly on the centre line goes to the right.
                        if (PointLineX >= PointBmpX + PieWidthHeight / 2f)
                        {
                            PointListRight[Points[i].ValueX] = new Point((int)PointLineX, (int)PointLineY);
                        }
                        else
                        {
                            PointListLeft[Points[i].ValueX] = new Point((int)PointLineX, (int)PointLineY);
                        }
                    }
                    // LengthOne is updated after drawing, so the next slice starts where this one
                    // ends.
                    LengthOne += Points[i].ValueY;
                    LengthStartPercent += Math.Round((1d * Points[i].ValueY) * 100 / LengthStart, 2);
                }
                //饼图右侧
                if (PointListRight.Count > 0)
                {
                    // The callout block height adds, for each name, its measured height in the
                    // legend font plus 5 px. The block is then centred vertically on the pie.
                    float LengthExplain = 0;
                    float WidthExplain = Attribute.IntervalExplain;
                    if (WidthExplain > 0)
                    {
                        foreach (string str in PointListRight.Keys)
                        {
                            LengthExplain += (Graphic.MeasureString(str, Attribute.TextExplainFont).Height + INTERVA_FONT);
                        }
                        PointY = PointBmpY + (PieWidthHeight - LengthExplain) / 2;
                        List<string> ListPointString = new List<string>();
                        // An insertion sort by anchor y orders the callouts top to bottom, so
                        // leader lines follow the slice order down the pie. An anchor with the
                        // same y as an earlier one goes after it.
                        foreach (string str in PointListRight.Keys)
                        {
                            if (ListPointString.Count == 0)
                            {
                                ListPointString.Add(str);
                            }
                            else
                            {
                                bool IsAdd = false;
                                for (int i = 0; i < ListPointString.Count; i++)
                                {
                                    if (PointListRight[ListPointString[i]].Y > PointListRight[str].Y)
                                    {
                                        ListPointString.Insert(i, str);
                                        IsAdd = true;
                                        break;
                                    }
                                }
                                if (!IsAdd)
                                {
                                    ListPointString.Add(str);
                                }
                            }
                        }
                        for (int i = 0; i < ListPointString.Count; i++)
                        {
                            // The leader runs from the slice's inner point to 5 px right of the
                            // pie, at half a row's height. The percent text starts there, and the
                            // rows advance by the name's height in the legend font.
                            Graphic.DrawLine(new Pen(new SolidBrush(Color.Black)), PointListRight[ListPointString[i]], new Point((int)(PointBmpX + PieWidthHeight + INTERVA_FONT), (int)(PointY + Graphic.MeasureString(ListPointString[i], Attribute.TextExplainFont).Height / 2)));
                            Graphic.DrawString(ListPercent[ListPointString[i]], TEXT_FONT, Brushes.Black, new Point((int)(PointBmpX + PieWidthHeight + INTERVA_FONT), (int)PointY));
                            PointY += Graphic.MeasureString(ListPointString[i], Attribute.TextExplainFont).Height;
                        }
                    }
                }
                //饼图左侧
                if (PointListLeft.Count > 0)
                {
                    float LengthExplain = 0;
                    // The left callouts use half of the width left of the legend that the pie does
                    // not take. When this is not positive, they are not drawn.
                    float WidthExplain = (PointX - PieWidthHeight) / 2;
                    if (WidthExplain > 0)
                    {
                        foreach (string str in PointListLeft.Keys)
                        {
                            LengthExplain += (Graphic.MeasureString(str, Attribute.TextExplainFont).Height + INTERVA_FONT);
                        }
                        PointY = PointBmpY + (PieWidthHeight - LengthExplain) / 2;
                        List<string> ListPointString = new List<string>();
                        foreach (string str in PointListLeft.Keys)
                        {
                            if (ListPointString.Count == 0)
                            {
                                ListPointString.Add(str);
                            }
                            else
                            {
                                bool IsAdd = false;
                                for (int i = 0; i < ListPointString.Count; i++)
                                {
                                    // This sort is the same top-to-bottom sort as on the right
                                    // side, using the left-side anchors.
                                    if (PointListLeft[ListPointString[i]].Y > PointListLeft[str].Y)
                                    {
                                        ListPointString.Insert(i, str);
                                        IsAdd = true;
                                        break;
                                    }
                                }
                                if (!IsAdd)
                                {
                                    ListPointString.Add(str);
                                }
                            }
                        }
                        for (int i = 0; i < ListPointString.Count; i++)
                        {
                            // Leaders on this side end 5 px left of the pie. The text is placed
                            // further left by the measured width of the slice name.
                            Graphic.DrawLine(new Pen(new SolidBrush(Color.Black)), PointListLeft[ListPointString[i]], new Point((int)(PointBmpX - INTERVA_FONT), (int)(PointY + Graphic.MeasureString(ListPointString[i], Attribute.TextExplainFont).Height / 2)));
                            Graphic.DrawString(ListPercent[ListPointString[i]], TEXT_FONT, Brushes.Black, new Point((int)(PointBmpX - Graphic.MeasureString(ListPointString[i], Attribute.TextExplainFont).Width - INTERVA_FONT), (int)PointY));
                            PointY += Graphic.MeasureString(ListPointString[i], Attribute.TextExplainFont).Height;
                        }
                    }
                }
                //画线条说明
                float LengthExplain0 = 0;
                // Legend entries wrap to the legend column width minus 5 px.
                float WidthExplain0 = Attribute.IntervalExplain - INTERVA_FONT;
                if (WidthExplain0 > 0)
                {
                    List<string>[] Rows = new List<string>[Points.Length];
                    for (int i = 0; i < Points.Length; i++)
                    {
                        // Each entry reads as the name followed by its parenthesized percent, for
                        // example "A(30.00%)".
                        Rows[i] = GetStringRows(Graphic, Attribute.TextExplainFont, Points[i].ValueX + ListPercent[Points[i].ValueX], (int)WidthExplain0);
                        LengthExplain0 += ((Graphic.MeasureString(Points[i].ValueX + ListPercent[Points[i].ValueX], Attribute.TextExplainFont).Height + INTERVA_FONT) * Rows[i].Count);
                    }
                    // The legend starts 11 px right of the pie area. The marker dot goes in the 6
                    // px just left of the text.
                    PointX = INTERVA_FONT + MARK_SIZE * 2 + PointX;
                    PointY = HeightTitle;
                    float WidthLines = 0;
                    for (int i = 0; i < Rows.Length; i++)
                    {
                        // When the next entry would start at or below the bitmap height minus the
                        // title height, a new column begins at the top. It is placed right of the
                        // widest row so far plus 11 px. For example, 200 px high with a 10 px
                        // title wraps once y reaches 190.
                        if (PointY >= Attribute.PictureHeight - HeightTitle)
                        {
                            PointX = INTERVA_FONT + MARK_SIZE * 2 + PointX + WidthLines;
                            PointY = HeightTitle;
                            WidthLines = 0;
                        }
                        if (Rows[i].Count > 0)
                        {
                            // The dot is centred on the first row of its entry, counting the 5 px
                            // gap that each row carries.
                            Graphic.FillEllipse(new SolidBrush(ListColor[i]), PointX - MARK_SIZE * 2, PointY - MARK_SIZE + (Graphic.MeasureString(Rows[i][0], Attribute.TextExplainFont).Height + INTERVA_FONT) / 2, 2 * MARK_SIZE, 2 * MARK_SIZE);
                            for (int j = 0; j < Rows[i].Count; j++)
                            {
                                // Each row is drawn 5 px below its slot and moves down by its
                                // height plus 5, so rows keep the same spacing as the dot position
                                // assumes.
                                Graphic.DrawString(Rows[i][j], Attribute.TextExplainFont, COLOE_FONT, new PointF(PointX, PointY + INTERVA_FONT));
                                PointY += (Graphic.MeasureString(Rows[i][j], Attribute.TextExplainFont).Height + INTERVA_FONT);
                                // The widest row in the current column sets how far right the next
                                // column starts.
                                if (WidthLines < Graphic.MeasureString(Rows[i][j], Attribute.TextExplainFont).Width)
                                {
                                    WidthLines = Graphic.MeasureString(Rows[i][j], Attribute.TextExplainFont).Width;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception while drawing the pie gives null.
                return null;
            }

            return Bmp;
        }

        /// <summary>
        /// 分行文字
        /// </summary>
        private List<string> GetStringRows(Graphics graphic, Font font, string text, int width)
        {
            // sart is the start index of the row being built. The loop adds one character at a
            // time and closes a row on the last character, on "\r\n", or when the text from sart
            // through the current character gets wider than width. A null or empty text gives an
            // empty list.
            int sart = 0;
            int point = 0;
            int length = text == null ? 0 : text.Length;
            List<string> Rows = new List<string>();

            for (int i = 0; i < length; i++)
            {
                point = i;
                // The last character closes the final row, from sart to the end of the text.
                if (i == length - 1)
                {
                    Rows.Add(text.Substring(sart));
                }
                else if (point + 1 < text.Length && text.Substring(point, 2) == "\r\n")
                {
                    // The row ends just before the "\r\n". The pair itself is not added to any
                    // row.
                    Rows.Add(text.Substring(sart, point - sart));
                    i += 2;
                    point = sart = i;
                }
                else if (graphic.MeasureString(text.Substring(sart, point - sart + 1), font).Width > width)
                {
                    // The current character would overflow, so the row ends just before it and
                    // that character starts the next row. For example, if three characters fit,
                    // "abcde" gives "abc" and then "de".
                    Rows.Add(text.Substring(sart, point - sart));
                    sart = point;
                }
            }

            return Rows;
        }

        /// <summary>
        /// 默认颜色
        /// </summary>
        private Color GetColor(int Index)
        {
            // Indexes 0 to 4 always map to the same five fixed colors, so the first five series
            // look the same from one picture to the next.
            if (Index == 0)
            {
                return COLOR_1;
            }
            else if (Index == 1)
            {
                return COLOR_2;
            }
            else if (Index == 2)
            {
                return COLOR_3;
            }
            else if (Index == 3)
            {
                return COLOR_4;
            }
            else if (Index == 4)
            {
                return COLOR_5;
            }
            else
            {
                // Beyond index 4, each channel is drawn from 100 to 199 (the upper bound of Next
                // is exclusive), which gives mid-tone colors. The charts store each color once per
                // index, so a line and its legend entry always match within one picture.
                int R = ra.Next(100, 200);
                int G = ra.Next(100, 200);
                int B = ra.Next(100, 200);
                Color Cl = Color.FromArgb(R, G, B);

                return Cl;
            }
        }


        //默认配置
        private static int INTERVA_FONT = 5;
        /// <summary>
        /// Half the size of a marker dot, and also the length of axis ticks and the space kept for
        /// legend markers.
        /// </summary>
        private static int MARK_SIZE = 3;
        /// <summary>
        /// Default width of the right-hand column kept for the legend. It is also subtracted from
        /// the plot and pie areas.
        /// </summary>
        private static int INTERVA_EXPLAIN = 80;
        /// <summary>
        /// These pens and brushes come from the shared system Pens and Brushes objects. The charts
        /// draw with them directly.
        /// </summary>
        private static Pen COLOR_XY = Pens.Black;
        private static Pen COLOE_XYBack = Pens.LightGray;
        private static Brush COLOE_FONT = Brushes.Black;
        private static Color COLOR_1 = Color.DodgerBlue;
        private static Color COLOR_2 = Color.Sienna;
        private static Color COLOR_3 = Color.SandyBrown;
        private static Color COLOR_4 = Color.SpringGreen;
        private static Color COLOR_5 = Color.Tomato;
        /// <summary>
        /// Default bitmap size used when the caller leaves width or height at zero.
        /// </summary>
        private static int PICTURE_WIDTH = 300;
        private static int PICTURE_HEIGHT = 200;
        /// <summary>
        /// Default font for axis labels, percent labels and legend text when none is given. Some
        /// marker and percent sizes always use it.
        /// </summary>
        private static Font TEXT_FONT = new Font("宋体", 12);
        private static Font TEXTTITLE_FONT = new Font("宋体", 16, FontStyle.Bold);
        /// <summary>
        /// One Random per instance. GetColor draws from it for every series after the fifth.
        /// </summary>
        private Random ra = new Random();
    }
}
