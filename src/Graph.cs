/*
 * Shows a live spectrum of intensity against wavelength for the parent form's current channel. A
 * background thread runs Worker, which in an endless loop reads a frame through GetData and then
 * redraws it with Plotchart on the UI thread. The parent must set RealNo, DataArray,
 * YPlotDataArray, WLTableArray and dWL before Start is pressed. Stop and closing the form abort
 * that thread, and Fixed and Reset switch the Y axis between a set range and automatic scaling.
 */
using System;
using System.Windows.Forms;
using System.Threading;


namespace SM_Series_SDK
{
    public partial class Graph : Form
    {
        public int TOTNo;
        public int RealNo;
        private getDataDelegate dataDelegate;
        public double[] WLTableArray;
        public double[] dWL;
        public int[] DataArray;
        public int[] YPlotDataArray;
        private System.Windows.Forms.DataVisualization.Charting.Series s1;
        public SDK_USBm pParent;
        public Thread DataThread;

        public delegate void getDataDelegate();

        public Graph()
        {
            InitializeComponent();

            // Built once so that Worker can hand Plotchart to Invoke on every frame.
            dataDelegate = new getDataDelegate(Plotchart);

            // This series draws the data. The designer's Series1 is disabled.
            s1 = new System.Windows.Forms.DataVisualization.Charting.Series("Intensity");
            s1.IsValueShownAsLabel = true;
            s1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            s1.IsVisibleInLegend = false;
            chart1.Series.Add(s1);
        }


        public void GetData()
        {
            short bret = 0;
            DeviceInfo dev = pParent.pDeviceInfo[pParent.CurrentCh];
            if (pParent.ChkOutTrigger.Checked)
                bret = SPdbUSBm.spReadDataExOutTrg(DataArray, pParent.CurrentCh);
            else
                bret = SPdbUSBm.spReadDataEx(DataArray, pParent.CurrentCh);

            // The offsets and length are in bytes, at 4 per int. For example, with
            // EffectivePixelIndex 10 and RealNo 2048, it copies 8192 bytes starting at byte 40.
            Buffer.BlockCopy(DataArray, 4 * dev.EffectivePixelIndex, YPlotDataArray, 0, 4 * RealNo);
        }

        public void Plotchart()
        {
            s1.Points.Clear();
            // If neither radio button is checked, the series is left empty.
            if (pParent.rb_FactoryData.Checked == true)
            {
                for (int i = 0; i < RealNo; i++)
                {
                    s1.Points.AddXY(WLTableArray[i], YPlotDataArray[i]);
                }
            }
            else if (pParent.rb_UserData.Checked == true)
            {
                for (int i = 0; i < RealNo; i++)
                {
                    // X comes from dCoefficient for the 1-based pixel number i+1, and is read back
                    // from dWL[0].
                    SPdbUSBm.spPolyCalc(pParent.dCoefficient, 3, i + 1, dWL);
                    s1.Points.AddXY(dWL[0], YPlotDataArray[i]);
                }
            }	//if  
        }// plot chart

        public void Worker()
        {
            // The loop has no exit of its own. Only Abort ends it.
            while (true)
            {
                this.GetData();

                if (chart1.InvokeRequired)
                {
                    // Invoke blocks the worker until the plot is drawn, so the next read waits for
                    // it.
                    this.Invoke(this.dataDelegate);
                }
                else
                {
                    Plotchart();
                }
            }//while(true)          
        }

        private void Graph_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DataThread != null && (DataThread.IsAlive == true))
                DataThread.Abort();
        }
        private void chart_bViewStop_Click(object sender, EventArgs e)
        {
            if (DataThread != null)
                DataThread.Abort();
        }

        private void chart_bFixed_Click(object sender, EventArgs e)
        {
            chart1.ChartAreas[0].AxisY.Maximum = 65535;
            chart1.ChartAreas[0].AxisY.Interval = 10000;
        }

        private void chart_bReset_Click(object sender, EventArgs e)
        {
            // Setting these to NaN restores automatic scaling.
            chart1.ChartAreas[0].AxisY.Maximum = Double.NaN;
            chart1.ChartAreas[0].AxisY.Minimum = Double.NaN;
            chart1.ChartAreas[0].AxisY.Interval = Double.NaN;
            chart1.ChartAreas[0].AxisY.IsStartedFromZero = false;
            chart1.ChartAreas[0].AxisY.IntervalOffset = Double.NaN;
        }

        private void chart_bReStart_Click(object sender, EventArgs e)
        {
            // The null check must come first, since IsAlive is read below.
            if (DataThread == null)
            {
                DataThread = new Thread(Worker);
                DataThread.Start();
            }
            // A thread that has ended cannot be restarted, so a new one is made. A running thread
            // is left as it is.
            if (DataThread.IsAlive == false)
            {
                DataThread = new Thread(Worker);
                DataThread.Start();
            }
        }
    }
}
