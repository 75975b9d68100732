namespace SM_Series_SDK
{
    partial class Graph
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chart_bFixed = new System.Windows.Forms.Button();
            this.chart_bReStart = new System.Windows.Forms.Button();
            this.chart_bReset = new System.Windows.Forms.Button();
            this.chart_bViewStop = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // chart1
            // 
            chartArea1.AxisX.IsMarksNextToAxis = false;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelStyle.Format = "#";
            chartArea1.AxisX.Title = "Wavelength(nm)";
            chartArea1.AxisX.TitleAlignment = System.Drawing.StringAlignment.Near;
            chartArea1.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisY.IsMarksNextToAxis = false;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.Title = "Intensity(cnts)";
            chartArea1.IsSameFontSizeForAllAxes = true;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(2, 0);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Color = System.Drawing.Color.Blue;
            series1.Enabled = false;
            series1.IsXValueIndexed = true;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(759, 550);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "Graph";
            // 
            // chart_bFixed
            // 
            this.chart_bFixed.Location = new System.Drawing.Point(12, 556);
            this.chart_bFixed.Name = "chart_bFixed";
            this.chart_bFixed.Size = new System.Drawing.Size(75, 23);
            this.chart_bFixed.TabIndex = 3;
            this.chart_bFixed.Text = "Fixed";
            this.chart_bFixed.UseVisualStyleBackColor = true;
            this.chart_bFixed.Click += new System.EventHandler(this.chart_bFixed_Click);
            // 
            // chart_bReStart
            // 
            this.chart_bReStart.Location = new System.Drawing.Point(174, 556);
            this.chart_bReStart.Name = "chart_bReStart";
            this.chart_bReStart.Size = new System.Drawing.Size(75, 23);
            this.chart_bReStart.TabIndex = 4;
            this.chart_bReStart.Text = "Start";
            this.chart_bReStart.UseVisualStyleBackColor = true;
            this.chart_bReStart.Click += new System.EventHandler(this.chart_bReStart_Click);
            // 
            // chart_bReset
            // 
            this.chart_bReset.Location = new System.Drawing.Point(93, 556);
            this.chart_bReset.Name = "chart_bReset";
            this.chart_bReset.Size = new System.Drawing.Size(75, 23);
            this.chart_bReset.TabIndex = 5;
            this.chart_bReset.Text = "Reset";
            this.chart_bReset.UseVisualStyleBackColor = true;
            this.chart_bReset.Click += new System.EventHandler(this.chart_bReset_Click);
            // 
            // chart_bViewStop
            // 
            this.chart_bViewStop.Location = new System.Drawing.Point(255, 556);
            this.chart_bViewStop.Name = "chart_bViewStop";
            this.chart_bViewStop.Size = new System.Drawing.Size(75, 23);
            this.chart_bViewStop.TabIndex = 2;
            this.chart_bViewStop.Text = "Stop";
            this.chart_bViewStop.UseVisualStyleBackColor = true;
            this.chart_bViewStop.Click += new System.EventHandler(this.chart_bViewStop_Click);
            // 
            // Graph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(763, 585);
            this.Controls.Add(this.chart_bReset);
            this.Controls.Add(this.chart_bReStart);
            this.Controls.Add(this.chart_bFixed);
            this.Controls.Add(this.chart_bViewStop);
            this.Controls.Add(this.chart1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Graph";
            this.Text = "Graph";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Graph_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Button chart_bFixed;
        private System.Windows.Forms.Button chart_bReStart;
        private System.Windows.Forms.Button chart_bReset;
        private System.Windows.Forms.Button chart_bViewStop;

    }
}
