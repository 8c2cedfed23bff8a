/*
 * Collects points from the chart table and draws them in a PictureBox with GDI+. Snapshot collects
 * once. Realtime also starts a one-second timer that collects again when the row count changes.
 * plot builds a new dictionary of series, swaps it into mSeries and invalidates the picture; the
 * Paint handler then scales every series into one shared plot rectangle. Closing the form stops
 * the timer and, for a realtime window, clears a flag on Main chosen by the window title.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalraLix
{
    /// <summary>
    /// Plots a session's chart table against msgMinutes, one line for each chart column the table
    /// holds. Snapshot plots it once; Realtime keeps following the rows the session adds. The
    /// lines are drawn here with GDI+: Mono's DataVisualization Chart throws NotImplementedException
    /// for chart areas and series.
    /// </summary>
    public class ChartRecorder : Form
    {
        public DataTable myChartData;
        public string myDataFileName = string.Empty;

        // The columns that are plotted, under the names Data gives them.
        public static readonly string[] ChartColumns = {
            "Alternator_Voltage_28", "Battery_Voltage_28", "Percent_Field", "Regulator_Temperature_C",
            "Alternator_Temperature_C", "Battery_Temperature_C", "Battery2_Temperature_C", "Set_Point",
            "Alternator_Speed_Scale" };

        private static readonly Color[] lineColors = {
            Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple, Color.Brown, Color.Teal, Color.Black, Color.Magenta };

        private System.ComponentModel.IContainer components;
        private PictureBox pictureBoxPlot;
        private Timer timerRealtime;
        private bool mRealtime = false;
        /// <summary>
        /// Starts at -1 so the first plot always runs, even on a table with no rows (0 differs from
        /// -1).
        /// </summary>
        private int mRowsPlotted = -1;

        // The points of each plotted column, in minutes and value.
        internal Dictionary<string, List<PointF>> mSeries = new Dictionary<string, List<PointF>>();

        public ChartRecorder()
        {
            InitializeComponent();
        }

        public void Snapshot()
        {
            plot();
        }

        public void Realtime()
        {
            mRealtime = true;
            plot();
            timerRealtime.Enabled = true;
        }

        private void timerRealtime_Tick(object sender, EventArgs e)
        {
            plot();
        }

        /// <summary>
        /// Collects the points again when the table has gained rows. The session adds rows on its
        /// reader thread, so a read that meets a change half way is left for the next tick.
        /// </summary>
        private void plot()
        {
            if (myChartData == null || !myChartData.Columns.Contains("msgMinutes"))
                return;
            try
            {
                // Only the row count is compared, so a table whose rows change while the count
                // stays the same is not collected again.
                if (myChartData.Rows.Count == mRowsPlotted)
                    return;
                // Select copies the rows into an array, so the loop below reads that copy rather
                // than the live row collection.
                DataRow[] rows = myChartData.Select();
                Dictionary<string, List<PointF>> series = new Dictionary<string, List<PointF>>();
                foreach (string column in ChartColumns)
                {
                    if (!myChartData.Columns.Contains(column))
                        continue;
                    List<PointF> points = new List<PointF>();
                    foreach (DataRow row in rows)
                    {
                        // A row missing either value adds no point for this column but can still
                        // add points to other columns.
                        if (row[column] != DBNull.Value && row["msgMinutes"] != DBNull.Value)
                            points.Add(new PointF(Convert.ToSingle(row["msgMinutes"]), Convert.ToSingle(row[column])));
                    }
                    // A column with no points gets no series, and so no colour or legend line.
                    if (points.Count > 0)
                        series[column] = points;
                }
                // The new dictionary replaces the old one whole, so Paint sees either the previous
                // series or the complete new ones.
                mSeries = series;
                mRowsPlotted = rows.Length;
                pictureBoxPlot.Invalidate();
            }
            catch (InvalidOperationException) { }
        }

        private void pictureBoxPlot_Paint(object sender, PaintEventArgs e)
        {
            // Leaves 60 px on the left for the Y labels, 180 px on the right for the legend, 20 px
            // on top and 40 px below.
            Rectangle area = new Rectangle(60, 20, pictureBoxPlot.Width - 240, pictureBoxPlot.Height - 60);
            Graphics g = e.Graphics;
            g.DrawRectangle(Pens.Gray, area);
            List<PointF> all = mSeries.Values.SelectMany(p => p).ToList();
            if (all.Count == 0 || area.Width <= 0 || area.Height <= 0)
                return;
            // The spans have floors of 0.01 minute and 1 unit so the scaling never divides by
            // zero. minY is never above 0, so values of 13.8 to 14.2 give a Y axis from 0 to 14.2.
            float minX = all.Min(p => p.X), maxX = Math.Max(all.Max(p => p.X), minX + 0.01f);
            float minY = Math.Min(0, all.Min(p => p.Y)), maxY = Math.Max(all.Max(p => p.Y), minY + 1);
            g.DrawString(minY.ToString("0.#"), Font, Brushes.Black, 4, area.Bottom - 8);
            g.DrawString(maxY.ToString("0.#"), Font, Brushes.Black, 4, area.Top - 6);
            g.DrawString(minX.ToString("0.##"), Font, Brushes.Black, area.Left, area.Bottom + 4);
            g.DrawString(maxX.ToString("0.##") + " min", Font, Brushes.Black, area.Right - 40, area.Bottom + 4);
            int index = 0;
            foreach (KeyValuePair<string, List<PointF>> series in mSeries)
            {
                // Colours go by position in mSeries and repeat after the ninth series.
                Color color = lineColors[index % lineColors.Length];
                // Y is flipped because screen y grows downward: a point at maxY lands on area.Top
                // and a point at minY lands on area.Bottom.
                PointF[] points = series.Value.Select(p => new PointF(
                    area.Left + (p.X - minX) / (maxX - minX) * area.Width,
                    area.Bottom - (p.Y - minY) / (maxY - minY) * area.Height)).ToArray();
                using (Pen pen = new Pen(color))
                {
                    // DrawLines needs at least two points, so a lone point is drawn as a 4 px
                    // circle.
                    if (points.Length > 1)
                        g.DrawLines(pen, points);
                    else
                        g.DrawEllipse(pen, points[0].X - 2, points[0].Y - 2, 4, 4);
                }
                using (Brush brush = new SolidBrush(color))
                    g.DrawString(series.Key, Font, brush, area.Right + 10, area.Top + 18 * index);
                index++;
            }
        }

        private void ChartRecorder_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerRealtime.Enabled = false;
            // Only a realtime window clears a flag. A title ending in " - FOLLOWER" clears
            // myRealTimeGraph2; any other title clears myRealTimeGraph.
            if (mRealtime)
            {
                if (Text.EndsWith(" - FOLLOWER"))
                    Main.myRealTimeGraph2 = false;
                else
                    Main.myRealTimeGraph = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBoxPlot = new PictureBox();
            this.timerRealtime = new Timer(this.components);
            this.SuspendLayout();
            // 
            // pictureBoxPlot
            // 
            this.pictureBoxPlot.BackColor = Color.White;
            this.pictureBoxPlot.Dock = DockStyle.Fill;
            this.pictureBoxPlot.Name = "pictureBoxPlot";
            this.pictureBoxPlot.TabIndex = 0;
            this.pictureBoxPlot.TabStop = false;
            this.pictureBoxPlot.Paint += new PaintEventHandler(this.pictureBoxPlot_Paint);
            this.pictureBoxPlot.Resize += (s, e) => this.pictureBoxPlot.Invalidate();
            // 
            // timerRealtime
            // 
            this.timerRealtime.Interval = 1000;
            this.timerRealtime.Tick += new EventHandler(this.timerRealtime_Tick);
            // 
            // ChartRecorder
            // 
            this.ClientSize = new Size(900, 500);
            this.Controls.Add(this.pictureBoxPlot);
            this.Name = "ChartRecorder";
            this.Text = "Chart";
            this.FormClosed += new FormClosedEventHandler(this.ChartRecorder_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
