using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace TalraLix
{
    /// <summary>
    /// Plots a session's chart table against msgMinutes, one series for each chart column the
    /// table holds. Snapshot plots it once; Realtime keeps following the rows the session adds.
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

        private System.ComponentModel.IContainer components;
        private Chart chart1;
        private Timer timerRealtime;
        private bool mRealtime = false;
        private int mRowsPlotted = -1;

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
        /// Replots when the table has gained rows. The session adds rows on its reader thread, so a
        /// read that meets a change half way is left for the next tick.
        /// </summary>
        private void plot()
        {
            if (myChartData == null)
                return;
            try
            {
                if (myChartData.Rows.Count == mRowsPlotted)
                    return;
                DataRow[] rows = myChartData.Select();
                chart1.Series.Clear();
                foreach (string column in ChartColumns)
                {
                    if (!myChartData.Columns.Contains(column))
                        continue;
                    Series series = new Series(column) { ChartType = SeriesChartType.FastLine };
                    foreach (DataRow row in rows)
                    {
                        if (row[column] != DBNull.Value && row["msgMinutes"] != DBNull.Value)
                            series.Points.AddXY(Convert.ToDouble(row["msgMinutes"]), Convert.ToDouble(row[column]));
                    }
                    if (series.Points.Count > 0)
                        chart1.Series.Add(series);
                }
                mRowsPlotted = rows.Length;
            }
            catch (InvalidOperationException) { }
        }

        private void ChartRecorder_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerRealtime.Enabled = false;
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
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            this.chart1 = new Chart();
            this.timerRealtime = new Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            chartArea1.AxisX.Title = "Minutes";
            chartArea1.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea1.AxisY.MajorGrid.LineColor = Color.LightGray;
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Dock = DockStyle.Fill;
            this.chart1.Name = "chart1";
            this.chart1.TabIndex = 0;
            // 
            // timerRealtime
            // 
            this.timerRealtime.Interval = 1000;
            this.timerRealtime.Tick += new EventHandler(this.timerRealtime_Tick);
            // 
            // ChartRecorder
            // 
            this.ClientSize = new Size(900, 500);
            this.Controls.Add(this.chart1);
            this.Name = "ChartRecorder";
            this.Text = "Chart";
            this.FormClosed += new FormClosedEventHandler(this.ChartRecorder_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
