using System.Drawing;
using System.Windows.Forms;
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace TalraLix
{
    /// <summary>
    /// A form that builds a sample chart when it loads. Four fixed dates against the values 1, 3, 7
    /// and 12 are plotted as a fast line. A second series holding a weighted moving average of the
    /// same points is drawn beside it. The chart, its area, series and legend are all made in code
    /// at load time, while InitializeComponent only sizes the form and wires the Load handler.
    /// </summary>
    public class Chartastic : Form
    {
        private System.ComponentModel.IContainer components;

        public Chartastic()
        {
            InitializeComponent();
        }
       private void Chartastic_Load(object sender, EventArgs e)
        {
            InitializeChart();
        }
 
        private void InitializeChart()
        {
            DateTime[] xValues = {new DateTime(2012, 4, 4),
                                  new DateTime(2012, 4, 5),
                                  new DateTime(2012, 4, 6),
                                  new DateTime(2012, 4, 7)
                                 };
            int[] yValues = { 1, 3, 7, 12 };
         
            Chart chart1 = new Chart();
            chart1.Size = new Size(600, 250);
            chart1.Location = new Point(10, 10);
            ChartArea chartArea1 = new ChartArea();

            // Labels take two lines, day and short month over 12-hour time. In an English culture,
            // 4 April at midnight shows as 04/Apr over 12:00.
            chartArea1.AxisX.LabelStyle.Format = "dd/MMM\nhh:mm";
            chartArea1.AxisX.MajorGrid.LineColor = Color.Black;
            chartArea1.AxisY.MajorGrid.LineColor = Color.Black;

            chartArea1.AxisX.LabelStyle.Font = new Font("Arial", 8);
            chartArea1.AxisY.LabelStyle.Font = new Font("Arial", 8);
            chart1.ChartAreas.Add(chartArea1);
            
            Series series1 = new Series();
            series1.Name = "Series1";
             series1.ChartType = SeriesChartType.FastLine;
            series1.XValueType = ChartValueType.DateTime;
            chart1.Series.Add(series1);
  
            Legend legend1 = new Legend();
            chart1.Legends.Add(legend1);

            chart1.Series["Series1"].Points.DataBindXY(xValues, yValues);

            // CopySeriesValues creates Series2 as a copy of Series1, and the formula then replaces
            // Series2's values with the weighted moving average. Series2 must exist before its
            // ChartType can be set.
            chart1.DataManipulator.CopySeriesValues("Series1", "Series2");
            chart1.DataManipulator.FinancialFormula(FinancialFormula.WeightedMovingAverage, "Series2");
            chart1.Series["Series2"].ChartType = SeriesChartType.FastLine;
         
            chart1.Invalidate();
            // Adding the chart to Controls is what puts it on the form. Before this line the chart
            // is not shown.
            Controls.Add(chart1);
        }

        void SaveImage()
        {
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Name = "Chartastic";
            this.Text = "Chartastic";
            this.Load += new System.EventHandler(this.Chartastic_Load);
            this.ResumeLayout(false);
        }
    }

}
