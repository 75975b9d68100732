/*
 * Runs a Windows Forms control panel for one or more spectrometer channels that are reached
 * through the SPdbUSBm calls. InitDev finds the channels, fills one pDeviceInfo entry per channel
 * and enables the controls. After that, the channel combo box sets CurrentCh, and every handler
 * reads or writes pDeviceInfo[CurrentCh]. The integration time and averaging count are stored per
 * channel and sent to the device when they change. The trigger mode chosen with Set decides how
 * GetDataNSave reads frames. Each save averages the reads, maps pixels to wavelengths from either
 * the factory table or the user polynomial in dCoefficient, and writes a tab-separated text file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.IO;

namespace SM_Series_SDK
{
    public class SDK_USBm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Channel count from the last successful InitDev. It stays zero until a device is found,
        /// and nIntTime_ValueChanged uses that to ignore changes made before any setup.
        /// </summary>
        private short sTotChnlNum = 0;
        /// <summary>
        /// Index into pDeviceInfo for the channel the handlers act on; it is kept equal to
        /// cbSelChannel.SelectedIndex.
        /// </summary>
        public short CurrentCh = 0;
        public Button CheckConnections;
        private ComboBox comboBox1;
        private Button GetDataAll;
        private Button Graph;
        private Button Close;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private ColorDialog colorDialog1;
        private GroupBox DataAcq;
        private TextBox SaveFileName;
        private System.ComponentModel.IContainer components = null;
        public GroupBox ChnConfig;
        private Label label2;
        private Label label4;
        private Label label3;
        private TextBox CheckConText;
        private OpenFileDialog openFileDialog1;
        /// <summary>
        /// One entry per channel, sized to sTotChnlNum. It is null until InitDev finds a device, so
        /// handlers that index it rely on the controls staying disabled until then.
        /// </summary>
        public DeviceInfo[] pDeviceInfo;
        /// <summary>
        /// Four coefficients of the cubic fitted in rb_UserData_CheckedChanged; Graph_Click and
        /// GetDataNSave pass them to spPolyCalc.
        /// </summary>
        public double[] dCoefficient = new double[4];
        private GroupBox gb_WLData;
        public RadioButton rb_UserData;
        public RadioButton rb_FactoryData;
        private ComboBox cbSelExOutTrgPin;
        private Label label5;
        public CheckBox ChkOutTrigger;
        private ComboBox cbSelChannel;
        private Label label6;
        private NumericUpDown nTimeAvg;
        private NumericUpDown nIntTime;
        private GroupBox groupBox1;
        private CheckBox chkOffsetCorrection;
        private CheckBox chkBaselineCorrection;
        private Button btnReadDark;
        private GroupBox groupBox2;
        private RadioButton rbSWTrigger;
        private RadioButton rbFreeRunNext;
        private RadioButton rbExternalTrgRising;
        private RadioButton rbExternalTrgFalling;
        private RadioButton rbFreeRunPrev;
        private Button btnTriggerMode;
        /// <summary>
        /// Set by btnTriggerMode_Click only when an external-edge mode is applied; GetDataNSave
        /// then re-reads until a frame arrives.
        /// </summary>
        private bool bExtTrigger = false;
        public SDK_USBm()
        {
            InitializeComponent();

            // Setting the index fires cbSelExOutTrgPin_SelectedIndexChanged, which sends pin 0 to
            // channel 0 before InitDev has set up any channel.
            cbSelExOutTrgPin.SelectedIndex = 0;
            SaveFileName.Text = "SKD_Data";
            // This fires nIntTime_ValueChanged, but sTotChnlNum is still zero here, so nothing is
            // stored or sent.
            nIntTime.Value = 35;

            // Controls start disabled so that no handler indexes pDeviceInfo before it exists;
            // EnableCtl(false) never reads pDeviceInfo.
            EnableCtl(false);

            InitDev();
        }

        public void CheckConnections_Click(object sender, EventArgs e)
        {
            InitDev();
        }

        /// <summary>
        /// Re-detects all channels and rebuilds the channel list. A positive count from
        /// spTestAllChannels is taken as the number of channels. Any other result leaves the old
        /// state and shows a failure message.
        /// </summary>
        public void InitDev()
        {
            short sRett = 0;
            Int16 wretEP = 0;
            string sModel = "";
            string sSerial = "";

            this.cbSelChannel.Items.Clear();

            /////초기화
            wretEP = SPdbUSBm.spTestAllChannels(0);

            if (wretEP > 0)
            {
                this.sTotChnlNum = wretEP;

                // A new array drops any per-channel settings from an earlier check.
                pDeviceInfo = new DeviceInfo[sTotChnlNum];

                CheckConText.Text = "Testing the USB borad... OK!  Dev Num : " + this.sTotChnlNum.ToString();
                
                
                wretEP = SPdbUSBm.spSetupAllChannels();

                for (int i = 0; i < this.sTotChnlNum; i++)
                {
                    pDeviceInfo[i].Model = new StringBuilder(100);
                    pDeviceInfo[i].Serial = new StringBuilder(100);
                    SPdbUSBm.spDevInfo(pDeviceInfo[i].Model, pDeviceInfo[i].Serial, (short)i);

                    this.cbSelChannel.Items.Add("Ch#" + i.ToString() + " : " + pDeviceInfo[i].Model.ToString() + "-" + pDeviceInfo[i].Serial.ToString());

                    // DeviceSetup must run before the trigger setup below, because it sets
                    // lIntTime (30), which spSetIntMode sends.
                    DeviceSetup(pDeviceInfo[i].Model.ToString(), (short)i);

                    // This is an exact comparison, while DeviceSetup matches with Contains, so a
                    // model string that only contains "SM304" gets its pixel layout but not these
                    // two calls.
                    if (pDeviceInfo[i].Model.ToString() == "SM304")
                    {
                        sRett = SPdbUSBm.spSetTEC(1L, (short)i);
                        sRett = SPdbUSBm.spSelectCF(1L, (short)i);
                    }
                    
                    if (SPdbUSBm.spGetDevIsNew((short)i) == 1)
                    {
                        SPdbUSBm.spSetIntMode(0, pDeviceInfo[i].lIntTime, (short)i);
                        // The radio buttons are shared by all channels, so after the loop they
                        // show the mode of the last channel set up.
                        rbSWTrigger.Checked = true;
                    }
                    else
                    {
                        SPdbUSBm.spSetTrgEx(11, (short)i);
                        rbFreeRunPrev.Checked = true;
                    }
                }
                // Selecting index 0 fires cbSelChannel_SelectedIndexChanged, which loads channel
                // 0's stored times into the controls and sends its integration time.
                this.cbSelChannel.SelectedIndex = 0;
                this.CurrentCh = 0;

                // EnableCtl(true) reads pDeviceInfo[CurrentCh], so it must come after the array is
                // filled.
                EnableCtl(true);
            }
            else
            {
                CheckConText.Text = "The USB board does not work correctly.";
            }
        }

        /// <summary>
        /// Fills the pixel layout for one channel from its model name, resets its timing defaults,
        /// and initialises the channel with the chosen CCD type. Real pixels begin at
        /// EffectivePixelIndex in a full frame of nTOTPixelNo values; for an SM44 the range is 32
        /// to 32+3648=3680. The first matching branch wins. A model that matches none keeps
        /// whatever layout the entry already held.
        /// </summary>
        public Int16 DeviceSetup(string Model, Int16 Channel)
        {
            short sRet = 0;

            if (Model.Contains("SM24"))
            {
                pDeviceInfo[Channel].nTOTPixelNo = 2080;
                pDeviceInfo[Channel].nRealPixelNo = 2048;
                pDeviceInfo[Channel].EffectivePixelIndex = 32;
                pDeviceInfo[Channel].CCDType = 0;
            }
            else if (Model.Contains("SM44"))
            {
                pDeviceInfo[Channel].nTOTPixelNo = 3680;
                pDeviceInfo[Channel].nRealPixelNo = 3648;
                pDeviceInfo[Channel].EffectivePixelIndex = 32;
                pDeviceInfo[Channel].CCDType = 1;
            }
            else if (Model.Contains("SM303"))
            {
                pDeviceInfo[Channel].nTOTPixelNo = 1056;
                pDeviceInfo[Channel].nRealPixelNo = 1024;
                pDeviceInfo[Channel].EffectivePixelIndex = 10;
                pDeviceInfo[Channel].CCDType = 2;
            }
            else if (Model.Contains("SM304"))
            {
                pDeviceInfo[Channel].nTOTPixelNo = 512;// no dummy px
                pDeviceInfo[Channel].nRealPixelNo = 512;
                pDeviceInfo[Channel].EffectivePixelIndex = 0;
                pDeviceInfo[Channel].CCDType = 3;
            }
            else if (Model.Contains("SM642"))
            {
                pDeviceInfo[Channel].nTOTPixelNo = 2080;
                pDeviceInfo[Channel].nRealPixelNo = 2048;
                pDeviceInfo[Channel].EffectivePixelIndex = 10;
                pDeviceInfo[Channel].CCDType = 4;
            }

            pDeviceInfo[Channel].USBSpeed = 2;
            pDeviceInfo[Channel].lIntTime = 30;
            pDeviceInfo[Channel].lTimeAvg = 1;

            sRet = SPdbUSBm.spInitGivenChannel(pDeviceInfo[Channel].CCDType, Channel);

            return sRet;
        }

        private void cbSelChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int16 sRett = 0;
            // Values are copied from the stored entry into the controls; each assignment fires its
            // ValueChanged handler, which writes the same value back.
            this.CurrentCh = (short)cbSelChannel.SelectedIndex;

            nIntTime.Value = pDeviceInfo[CurrentCh].lIntTime;
            nTimeAvg.Value = pDeviceInfo[CurrentCh].lTimeAvg;

          
            // SM44 models take their integration time through spSetDblIntEx; all other models use
            // spSetIntEx.
            if (pDeviceInfo[CurrentCh].Model.ToString().Contains("SM44"))
            {
                sRett = SPdbUSBm.spSetDblIntEx(pDeviceInfo[CurrentCh].lIntTime, CurrentCh);
            }
            else
            { 
                sRett = SPdbUSBm.spSetIntEx(pDeviceInfo[CurrentCh].lIntTime, CurrentCh);
            }

            btnReadDark.Enabled = pDeviceInfo[CurrentCh].Model.ToString().Contains("SM304");


        }

        private void nIntTime_ValueChanged(object sender, EventArgs e)
        {
            int iRet= 0;

            if (this.sTotChnlNum <= 0)
                return;

            // The stored value must be updated first, because the call below sends the stored
            // value rather than the control's value.
            pDeviceInfo[CurrentCh].lIntTime = (int)nIntTime.Value;

            if (pDeviceInfo[CurrentCh].Model.ToString().Contains("SM44") )
            {
                 iRet = SPdbUSBm.spSetDblIntEx(pDeviceInfo[CurrentCh].lIntTime, CurrentCh);
            }
            else
            {
                 iRet = SPdbUSBm.spSetIntEx(pDeviceInfo[CurrentCh].lIntTime, CurrentCh);
            } 
        }


        public void Graph_Click(object sender, EventArgs e)
        {
            int rett = 0;

            // Opens a modal graph window for the current channel. It passes the frame sizes, the
            // output arrays, a worker thread and the factory wavelength table, plus the user
            // wavelengths when user calibration is selected.
            Graph graph = new Graph();
            graph.pParent = this;

            graph.TOTNo = pDeviceInfo[CurrentCh].nTOTPixelNo;
            graph.RealNo = pDeviceInfo[CurrentCh].nRealPixelNo;

            double[] wlTable = new double[pDeviceInfo[CurrentCh].nRealPixelNo];
            double[] userWL = new double[pDeviceInfo[CurrentCh].nRealPixelNo];
            rett = SPdbUSBm.spGetWLTable(wlTable, CurrentCh);

            if (rb_UserData.Checked)
            {
                for (int i = 0; i < pDeviceInfo[CurrentCh].nRealPixelNo; i++)
                {
                    SPdbUSBm.spPolyCalc(dCoefficient, 3, i + 1, userWL);
                    graph.dWL = userWL;
                }
            }

            graph.DataArray = new int[graph.TOTNo];
            graph.YPlotDataArray = new int[graph.RealNo];

            // A thread is started when none exists, and a new one is started when the existing
            // thread is no longer running.
            if (graph.DataThread == null)
            {
                graph.DataThread = new Thread(new ThreadStart(graph.Worker));
                graph.DataThread.Start();
            }
            if (graph.DataThread.IsAlive == false)
            {
                graph.DataThread = new Thread(new ThreadStart(graph.Worker));
                graph.DataThread.Start();
            }

            // The wavelength table is assigned after the worker has started, and ShowDialog blocks
            // until the window closes.
            graph.WLTableArray = wlTable;
            graph.ShowDialog();
        }

        public void GetDataAll_Click(object sender, EventArgs e)
        {
            GetDataNSave();
        }

        /// <summary>
        /// Reads lTimeAvg frames from the current channel and averages them per real pixel. It then
        /// writes one line per pixel (1-based index, wavelength, intensity) to a .txt file named
        /// from the text box in the application folder. If neither wavelength option is checked,
        /// the file holds only the header.
        /// </summary>
        private void GetDataNSave()
        {
            int rett = 0;
            DeviceInfo dev = pDeviceInfo[CurrentCh];
            int[] buf = new int[dev.nTOTPixelNo];
            double[] dWL = new double[dev.nRealPixelNo];
            double[] userWL = new double[dev.nRealPixelNo];
            int[] sum = new int[dev.nTOTPixelNo];
            string SaveFile = AppDomain.CurrentDomain.BaseDirectory + SaveFileName.Text + ".txt";

            // Save Data
            string sLine = "Index\tWavelength(nm)\t\tIntensity\r\n";

            // WriteAllText replaces any earlier file of the same name before lines are appended.
            System.IO.File.WriteAllText(SaveFile, sLine);

            rett = SPdbUSBm.spGetWLTable(dWL, CurrentCh);

            if (!bExtTrigger)
            {
                for (int i = 0; i < dev.lTimeAvg; i++)
                {
                    if (ChkOutTrigger.Checked)
                    {
                        rett = SPdbUSBm.spReadDataExOutTrg(buf, CurrentCh);
                    }
                    else
                    {
                        rett = SPdbUSBm.spReadDataEx(buf, CurrentCh);

                        // Only the real pixels are summed, so the leading EffectivePixelIndex
                        // entries of sum stay zero. It is allocated on each call, so sums
                        // never carry over from an earlier save.
                        for (int j = 0; j < dev.nRealPixelNo; j++)
                            sum[j + dev.EffectivePixelIndex] += buf[j + dev.EffectivePixelIndex];
                    }
                }
            }
            else
            {
                for (int i = 0; i < dev.lTimeAvg; i++)
                {
                    while ((rett = SPdbUSBm.spReadDataEx(buf, CurrentCh)) == 99) ;

                    for (int j = 0; j < dev.nRealPixelNo; j++)
                        sum[j + dev.EffectivePixelIndex] += buf[j + dev.EffectivePixelIndex];
                }
            }

            // Averages with rounding to nearest. For example, three reads of 100, 101 and 101 sum
            // to 302; 302/3 + 0.5 = 101.17, which truncates to 101.
            if (dev.lTimeAvg == 1)
            {
                Buffer.BlockCopy(sum, sizeof(Int32) * dev.EffectivePixelIndex, buf, sizeof(Int32) * dev.EffectivePixelIndex, sizeof(Int32) * dev.nRealPixelNo);
            }
            else
            {
                for (int i = 0; i < dev.nRealPixelNo; i++)
                {
                    buf[i + dev.EffectivePixelIndex] = (int)(sum[i + dev.EffectivePixelIndex] / (double)dev.lTimeAvg + 0.5);
                }
            }

            if (rb_UserData.Checked)
            {
                for (int i = 0; i < dev.nRealPixelNo; i++)
                {
                    SPdbUSBm.spPolyCalc(dCoefficient, 3, i + 1, userWL);

                    // The "####.####" format prints integers without leading zeros, so an
                    // intensity of 0 is written as an empty field.
                    string sLine1 = (i + 1).ToString() + "\t" +
                       userWL[0].ToString("####.####") + "\t\t" +
                       buf[i + dev.EffectivePixelIndex].ToString("####.####") + "\r\n";

                    File.AppendAllText(SaveFile, sLine1, Encoding.Default);
                }

            }
            else if (rb_FactoryData.Checked)
            {
                for (int i = 0; i < dev.nRealPixelNo; i++)
                {
                    string sLine1 = (i + 1).ToString() + "\t" +
                       dWL[i].ToString("####.####") + "\t\t" +
                       buf[i + dev.EffectivePixelIndex].ToString("####.####") + "\r\n";
                    File.AppendAllText(SaveFile, sLine1, Encoding.Default);
                }
            }
        }

        private void Close_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Turns the acquisition controls on or off as a group. Checking rb_FactoryData on enable
        /// makes factory wavelengths the default. The dark and correction controls are only ever
        /// enabled here, and only for an exact "SM304" model.
        /// </summary>
        private void EnableCtl(bool state)
        {
            GetDataAll.Enabled = state;
            this.Graph.Enabled = state;
            this.SaveFileName.Enabled = state;

            nIntTime.Enabled = state;
            nTimeAvg.Enabled = state;

            rb_FactoryData.Checked = state;
            // Check Connections stays enabled, so that a check that found no device can be tried again.
            CheckConnections.Enabled = true;

            if (state == true)
            {
                if (pDeviceInfo[CurrentCh].Model.ToString() == "SM304")
                {
                    btnReadDark.Enabled = true;
                    chkBaselineCorrection.Enabled = true;
                    chkOffsetCorrection.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Runs on both check and uncheck. It fits a cubic from twelve fixed pixel-to-nanometre
        /// pairs into dCoefficient, so the coefficients exist before Graph_Click or GetDataNSave
        /// uses them. The dWL array is allocated but never used.
        /// </summary>
        public void rb_UserData_CheckedChanged(object sender, EventArgs e)
        {
            DeviceInfo dev = pDeviceInfo[CurrentCh];

            int LineNo = 12;
            double[] m_dNmArray = new double[LineNo];
            double[] m_dPxArray = new double[LineNo];

            double[] dWL = new double[dev.nRealPixelNo];

            m_dNmArray[0] = 253.7;
            m_dPxArray[0] = 348.0;
            m_dNmArray[1] = 313.2;
            m_dPxArray[1] = 465.0;
            m_dNmArray[2] = 365.0;
            m_dPxArray[2] = 567.0;
            m_dNmArray[3] = 404.7;
            m_dPxArray[3] = 643.0;
            m_dNmArray[4] = 435.8;
            m_dPxArray[4] = 703.0;
            m_dNmArray[5] = 546.1;
            m_dPxArray[5] = 910.0;
            m_dNmArray[6] = 577.0;
            m_dPxArray[6] = 967.0;
            m_dNmArray[7] = 579.1;
            m_dPxArray[7] = 971.0;
            m_dNmArray[8] = 696.5;
            m_dPxArray[8] = 1186.0;
            m_dNmArray[9] = 763.5;
            m_dPxArray[9] = 1306.0;
            m_dNmArray[10] = 811.5;
            m_dPxArray[10] = 1392.0;
            m_dNmArray[11] = 912.3;
            m_dPxArray[11] = 1570.0;

            SPdbUSBm.spPolyFit(m_dPxArray, m_dNmArray, LineNo, dCoefficient, 3);
        }

        private void nTimeAvg_ValueChanged(object sender, EventArgs e)
        {
            // Only stored here; GetDataNSave reads it as the number of frames to average.
            pDeviceInfo[CurrentCh].lTimeAvg = (int)nTimeAvg.Value;
        }

        private void cbSelExOutTrgPin_SelectedIndexChanged(object sender, EventArgs e)
        {
            short sPin = (short)cbSelExOutTrgPin.SelectedIndex;
            short sRet = SPdbUSBm.spSetOutTrgPin(sPin,CurrentCh);
        }

        private void btnReadDark_Click(object sender, EventArgs e)
        {
            int[] lBuffer = new int[pDeviceInfo[CurrentCh].nTOTPixelNo];

            // The averaging count comes from the control rather than the stored value, and the
            // returned buffer is not kept. Enabling the correction boxes afterward lets them be
            // used once a dark read has been done.
            short sRet = SPdbUSBm.spReadDark(lBuffer, (int)nTimeAvg.Value, CurrentCh);

            chkBaselineCorrection.Enabled = true;
            chkOffsetCorrection.Enabled = true;
        }

        private void chkBaselineCorrection_CheckedChanged(object sender, EventArgs e)
        {
            Int16 sRet;
            Int16 StepSize = 2000;
            double K = 1.5;

            // Passes the box state together with the fixed step size of 2000 and factor of 1.5,
            // for the current channel only.
            sRet = SPdbUSBm.spSetBaseLineCorrection(chkBaselineCorrection.Checked, StepSize, K, CurrentCh);
        }

        private void chkOffsetCorrection_CheckedChanged(object sender, EventArgs e)
        {
            Int16 sRet;
            sRet = SPdbUSBm.spSetOffsetCorrection(chkOffsetCorrection.Checked, CurrentCh);
        }

        /// <summary>
        /// Applies the selected trigger radio button to the current channel. Devices reported as
        /// new get an integration mode or an edge mode. Other devices accept only free-run-previous
        /// (spSetTrgEx 11) and falling edge, and show a message for any other choice.
        /// </summary>
        private void btnTriggerMode_Click(object sender, EventArgs e)
        {
            Int16 sRet;
            short sIsNew = SPdbUSBm.spGetDevIsNew(CurrentCh);

            // The flag is cleared first, so an unsupported choice, or no choice, leaves
            // GetDataNSave in normal read mode.
            bExtTrigger = false;

            if (sIsNew == 1)
            {
                if (rbFreeRunPrev.Checked)
                    sRet = SPdbUSBm.spSetIntMode(1, pDeviceInfo[CurrentCh].lIntTime, CurrentCh);
                else if(rbFreeRunNext.Checked)
                    sRet = SPdbUSBm.spSetIntMode(2, pDeviceInfo[CurrentCh].lIntTime, CurrentCh);
                else if(rbSWTrigger.Checked)
                    sRet = SPdbUSBm.spSetIntMode(0, pDeviceInfo[CurrentCh].lIntTime, CurrentCh);            
                else if (rbExternalTrgFalling.Checked)
                {
                    bExtTrigger = true;
                    sRet = SPdbUSBm.spSetExtEdgeMode(0, CurrentCh);
                }
                else if (rbExternalTrgRising.Checked)
                {
                    bExtTrigger = true;
                    sRet = SPdbUSBm.spSetExtEdgeMode(1, CurrentCh);
                }
            }
            else
            {
                if (rbFreeRunPrev.Checked)
                    sRet = SPdbUSBm.spSetTrgEx(11, CurrentCh);
                else if (rbFreeRunNext.Checked || rbSWTrigger.Checked)
                    System.Windows.Forms.MessageBox.Show(string.Format("The device of USB Port #{0} does not support.", CurrentCh));
                else if (rbExternalTrgFalling.Checked)
                {
                    bExtTrigger = true;
                    sRet = SPdbUSBm.spSetExtEdgeMode(0, CurrentCh);
                }
                else if (rbExternalTrgRising.Checked)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("The device of USB Port #{0} does not support.", CurrentCh));
                }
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the form layout and connects the handlers. nIntTime accepts 1 to 65535. nTimeAvg
        /// has a minimum of 1 and the NumericUpDown default maximum of 100. The dark and correction
        /// controls start disabled, and the trigger-pin selector and output-trigger box are hidden.
        /// </summary>
        public void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.CheckConnections = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.GetDataAll = new System.Windows.Forms.Button();
            this.Graph = new System.Windows.Forms.Button();
            this.Close = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.ChnConfig = new System.Windows.Forms.GroupBox();
            this.nIntTime = new System.Windows.Forms.NumericUpDown();
            this.cbSelChannel = new System.Windows.Forms.ComboBox();
            this.cbSelExOutTrgPin = new System.Windows.Forms.ComboBox();
            this.CheckConText = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.DataAcq = new System.Windows.Forms.GroupBox();
            this.nTimeAvg = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ChkOutTrigger = new System.Windows.Forms.CheckBox();
            this.SaveFileName = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gb_WLData = new System.Windows.Forms.GroupBox();
            this.rb_UserData = new System.Windows.Forms.RadioButton();
            this.rb_FactoryData = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkOffsetCorrection = new System.Windows.Forms.CheckBox();
            this.chkBaselineCorrection = new System.Windows.Forms.CheckBox();
            this.btnReadDark = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbSWTrigger = new System.Windows.Forms.RadioButton();
            this.rbFreeRunNext = new System.Windows.Forms.RadioButton();
            this.rbExternalTrgRising = new System.Windows.Forms.RadioButton();
            this.rbExternalTrgFalling = new System.Windows.Forms.RadioButton();
            this.rbFreeRunPrev = new System.Windows.Forms.RadioButton();
            this.btnTriggerMode = new System.Windows.Forms.Button();
            this.ChnConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nIntTime)).BeginInit();
            this.DataAcq.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nTimeAvg)).BeginInit();
            this.gb_WLData.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // CheckConnections
            // 
            this.CheckConnections.Location = new System.Drawing.Point(19, 20);
            this.CheckConnections.Name = "CheckConnections";
            this.CheckConnections.Size = new System.Drawing.Size(137, 23);
            this.CheckConnections.TabIndex = 0;
            this.CheckConnections.Text = "Check Connections";
            this.CheckConnections.UseVisualStyleBackColor = true;
            this.CheckConnections.Click += new System.EventHandler(this.CheckConnections_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(176, -23);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 20);
            this.comboBox1.TabIndex = 2;
            // 
            // GetDataAll
            // 
            this.GetDataAll.Location = new System.Drawing.Point(19, 75);
            this.GetDataAll.Name = "GetDataAll";
            this.GetDataAll.Size = new System.Drawing.Size(137, 23);
            this.GetDataAll.TabIndex = 4;
            this.GetDataAll.Text = "Get Data And Save";
            this.GetDataAll.UseVisualStyleBackColor = true;
            this.GetDataAll.Click += new System.EventHandler(this.GetDataAll_Click);
            // 
            // Graph
            // 
            this.Graph.Location = new System.Drawing.Point(177, 75);
            this.Graph.Name = "Graph";
            this.Graph.Size = new System.Drawing.Size(171, 23);
            this.Graph.TabIndex = 5;
            this.Graph.Text = "View Data On a Graph";
            this.Graph.UseVisualStyleBackColor = true;
            this.Graph.Click += new System.EventHandler(this.Graph_Click);
            // 
            // Close
            // 
            this.Close.Location = new System.Drawing.Point(373, 75);
            this.Close.Name = "Close";
            this.Close.Size = new System.Drawing.Size(98, 23);
            this.Close.TabIndex = 6;
            this.Close.Text = "Close";
            this.Close.UseVisualStyleBackColor = true;
            this.Close.Click += new System.EventHandler(this.Close_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // ChnConfig
            // 
            this.ChnConfig.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ChnConfig.Controls.Add(this.nIntTime);
            this.ChnConfig.Controls.Add(this.cbSelChannel);
            this.ChnConfig.Controls.Add(this.cbSelExOutTrgPin);
            this.ChnConfig.Controls.Add(this.CheckConText);
            this.ChnConfig.Controls.Add(this.label6);
            this.ChnConfig.Controls.Add(this.label5);
            this.ChnConfig.Controls.Add(this.label2);
            this.ChnConfig.Controls.Add(this.CheckConnections);
            this.ChnConfig.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ChnConfig.Location = new System.Drawing.Point(13, 11);
            this.ChnConfig.Name = "ChnConfig";
            this.ChnConfig.Size = new System.Drawing.Size(480, 142);
            this.ChnConfig.TabIndex = 9;
            this.ChnConfig.TabStop = false;
            this.ChnConfig.Text = "Channel Configuration";
            // 
            // nIntTime
            // 
            this.nIntTime.Location = new System.Drawing.Point(383, 82);
            this.nIntTime.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nIntTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nIntTime.Name = "nIntTime";
            this.nIntTime.Size = new System.Drawing.Size(81, 21);
            this.nIntTime.TabIndex = 18;
            this.nIntTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nIntTime.ValueChanged += new System.EventHandler(this.nIntTime_ValueChanged);
            // 
            // cbSelChannel
            // 
            this.cbSelChannel.FormattingEnabled = true;
            this.cbSelChannel.Location = new System.Drawing.Point(162, 49);
            this.cbSelChannel.Name = "cbSelChannel";
            this.cbSelChannel.Size = new System.Drawing.Size(214, 20);
            this.cbSelChannel.TabIndex = 17;
            this.cbSelChannel.SelectedIndexChanged += new System.EventHandler(this.cbSelChannel_SelectedIndexChanged);
            // 
            // cbSelExOutTrgPin
            // 
            this.cbSelExOutTrgPin.FormattingEnabled = true;
            this.cbSelExOutTrgPin.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.cbSelExOutTrgPin.Location = new System.Drawing.Point(384, 109);
            this.cbSelExOutTrgPin.Name = "cbSelExOutTrgPin";
            this.cbSelExOutTrgPin.Size = new System.Drawing.Size(79, 20);
            this.cbSelExOutTrgPin.TabIndex = 16;
            this.cbSelExOutTrgPin.Visible = false;
            this.cbSelExOutTrgPin.SelectedIndexChanged += new System.EventHandler(this.cbSelExOutTrgPin_SelectedIndexChanged);
            // 
            // CheckConText
            // 
            this.CheckConText.Location = new System.Drawing.Point(162, 20);
            this.CheckConText.Multiline = true;
            this.CheckConText.Name = "CheckConText";
            this.CheckConText.ReadOnly = true;
            this.CheckConText.Size = new System.Drawing.Size(302, 23);
            this.CheckConText.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(94, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "Channel #";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(248, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "Set Out Trigger Pin :";
            this.label5.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(256, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "Integeration Time :";
            // 
            // DataAcq
            // 
            this.DataAcq.Controls.Add(this.nTimeAvg);
            this.DataAcq.Controls.Add(this.Graph);
            this.DataAcq.Controls.Add(this.label4);
            this.DataAcq.Controls.Add(this.label3);
            this.DataAcq.Controls.Add(this.Close);
            this.DataAcq.Controls.Add(this.ChkOutTrigger);
            this.DataAcq.Controls.Add(this.SaveFileName);
            this.DataAcq.Controls.Add(this.GetDataAll);
            this.DataAcq.Controls.Add(this.comboBox1);
            this.DataAcq.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DataAcq.Location = new System.Drawing.Point(14, 389);
            this.DataAcq.Name = "DataAcq";
            this.DataAcq.Size = new System.Drawing.Size(479, 116);
            this.DataAcq.TabIndex = 10;
            this.DataAcq.TabStop = false;
            this.DataAcq.Text = "Data Acquisition";
            // 
            // nTimeAvg
            // 
            this.nTimeAvg.Location = new System.Drawing.Point(381, 26);
            this.nTimeAvg.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nTimeAvg.Name = "nTimeAvg";
            this.nTimeAvg.Size = new System.Drawing.Size(81, 21);
            this.nTimeAvg.TabIndex = 16;
            this.nTimeAvg.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nTimeAvg.ValueChanged += new System.EventHandler(this.nTimeAvg_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(286, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 12);
            this.label4.TabIndex = 15;
            this.label4.Text = "Time Average:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "Save File Name:";
            // 
            // ChkOutTrigger
            // 
            this.ChkOutTrigger.AutoSize = true;
            this.ChkOutTrigger.Location = new System.Drawing.Point(19, 53);
            this.ChkOutTrigger.Name = "ChkOutTrigger";
            this.ChkOutTrigger.Size = new System.Drawing.Size(104, 16);
            this.ChkOutTrigger.TabIndex = 7;
            this.ChkOutTrigger.Text = "Output Trigger";
            this.ChkOutTrigger.UseVisualStyleBackColor = true;
            this.ChkOutTrigger.Visible = false;
            // 
            // SaveFileName
            // 
            this.SaveFileName.Location = new System.Drawing.Point(122, 26);
            this.SaveFileName.Name = "SaveFileName";
            this.SaveFileName.Size = new System.Drawing.Size(121, 21);
            this.SaveFileName.TabIndex = 12;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // gb_WLData
            // 
            this.gb_WLData.Controls.Add(this.rb_UserData);
            this.gb_WLData.Controls.Add(this.rb_FactoryData);
            this.gb_WLData.Location = new System.Drawing.Point(14, 162);
            this.gb_WLData.Name = "gb_WLData";
            this.gb_WLData.Size = new System.Drawing.Size(479, 58);
            this.gb_WLData.TabIndex = 12;
            this.gb_WLData.TabStop = false;
            this.gb_WLData.Text = "Wavelength Data";
            // 
            // rb_UserData
            // 
            this.rb_UserData.AutoSize = true;
            this.rb_UserData.Location = new System.Drawing.Point(160, 24);
            this.rb_UserData.Name = "rb_UserData";
            this.rb_UserData.Size = new System.Drawing.Size(142, 16);
            this.rb_UserData.TabIndex = 1;
            this.rb_UserData.TabStop = true;
            this.rb_UserData.Text = "User Calibration Data";
            this.rb_UserData.UseVisualStyleBackColor = true;
            this.rb_UserData.CheckedChanged += new System.EventHandler(this.rb_UserData_CheckedChanged);
            // 
            // rb_FactoryData
            // 
            this.rb_FactoryData.AutoSize = true;
            this.rb_FactoryData.Location = new System.Drawing.Point(9, 24);
            this.rb_FactoryData.Name = "rb_FactoryData";
            this.rb_FactoryData.Size = new System.Drawing.Size(136, 16);
            this.rb_FactoryData.TabIndex = 0;
            this.rb_FactoryData.TabStop = true;
            this.rb_FactoryData.Text = "Factory Default Data";
            this.rb_FactoryData.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkOffsetCorrection);
            this.groupBox1.Controls.Add(this.chkBaselineCorrection);
            this.groupBox1.Controls.Add(this.btnReadDark);
            this.groupBox1.Location = new System.Drawing.Point(14, 227);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(479, 68);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Signal Processing";
            // 
            // chkOffsetCorrection
            // 
            this.chkOffsetCorrection.AutoSize = true;
            this.chkOffsetCorrection.Enabled = false;
            this.chkOffsetCorrection.Location = new System.Drawing.Point(304, 34);
            this.chkOffsetCorrection.Name = "chkOffsetCorrection";
            this.chkOffsetCorrection.Size = new System.Drawing.Size(118, 16);
            this.chkOffsetCorrection.TabIndex = 1;
            this.chkOffsetCorrection.Text = "Offset Correction";
            this.chkOffsetCorrection.UseVisualStyleBackColor = true;
            this.chkOffsetCorrection.CheckedChanged += new System.EventHandler(this.chkOffsetCorrection_CheckedChanged);
            // 
            // chkBaselineCorrection
            // 
            this.chkBaselineCorrection.AutoSize = true;
            this.chkBaselineCorrection.Enabled = false;
            this.chkBaselineCorrection.Location = new System.Drawing.Point(161, 34);
            this.chkBaselineCorrection.Name = "chkBaselineCorrection";
            this.chkBaselineCorrection.Size = new System.Drawing.Size(135, 16);
            this.chkBaselineCorrection.TabIndex = 1;
            this.chkBaselineCorrection.Text = "Baseline Correction";
            this.chkBaselineCorrection.UseVisualStyleBackColor = true;
            this.chkBaselineCorrection.CheckedChanged += new System.EventHandler(this.chkBaselineCorrection_CheckedChanged);
            // 
            // btnReadDark
            // 
            this.btnReadDark.Enabled = false;
            this.btnReadDark.Location = new System.Drawing.Point(18, 28);
            this.btnReadDark.Name = "btnReadDark";
            this.btnReadDark.Size = new System.Drawing.Size(75, 23);
            this.btnReadDark.TabIndex = 0;
            this.btnReadDark.Text = "Read Dark";
            this.btnReadDark.UseVisualStyleBackColor = true;
            this.btnReadDark.Click += new System.EventHandler(this.btnReadDark_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbSWTrigger);
            this.groupBox2.Controls.Add(this.rbFreeRunNext);
            this.groupBox2.Controls.Add(this.rbExternalTrgRising);
            this.groupBox2.Controls.Add(this.rbExternalTrgFalling);
            this.groupBox2.Controls.Add(this.rbFreeRunPrev);
            this.groupBox2.Controls.Add(this.btnTriggerMode);
            this.groupBox2.Location = new System.Drawing.Point(14, 301);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(479, 82);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Triggering Mode";
            // 
            // rbSWTrigger
            // 
            this.rbSWTrigger.AutoSize = true;
            this.rbSWTrigger.Location = new System.Drawing.Point(18, 56);
            this.rbSWTrigger.Name = "rbSWTrigger";
            this.rbSWTrigger.Size = new System.Drawing.Size(91, 16);
            this.rbSWTrigger.TabIndex = 1;
            this.rbSWTrigger.TabStop = true;
            this.rbSWTrigger.Text = "S/W Trigger";
            this.rbSWTrigger.UseVisualStyleBackColor = true;
            // 
            // rbFreeRunNext
            // 
            this.rbFreeRunNext.AutoSize = true;
            this.rbFreeRunNext.Location = new System.Drawing.Point(18, 38);
            this.rbFreeRunNext.Name = "rbFreeRunNext";
            this.rbFreeRunNext.Size = new System.Drawing.Size(104, 16);
            this.rbFreeRunNext.TabIndex = 1;
            this.rbFreeRunNext.TabStop = true;
            this.rbFreeRunNext.Text = "Free Run Next";
            this.rbFreeRunNext.UseVisualStyleBackColor = true;
            // 
            // rbExternalTrgRising
            // 
            this.rbExternalTrgRising.AutoSize = true;
            this.rbExternalTrgRising.Location = new System.Drawing.Point(177, 38);
            this.rbExternalTrgRising.Name = "rbExternalTrgRising";
            this.rbExternalTrgRising.Size = new System.Drawing.Size(191, 16);
            this.rbExternalTrgRising.TabIndex = 1;
            this.rbExternalTrgRising.TabStop = true;
            this.rbExternalTrgRising.Text = "External Trigger(Rising Edge)";
            this.rbExternalTrgRising.UseVisualStyleBackColor = true;
            // 
            // rbExternalTrgFalling
            // 
            this.rbExternalTrgFalling.AutoSize = true;
            this.rbExternalTrgFalling.Location = new System.Drawing.Point(177, 20);
            this.rbExternalTrgFalling.Name = "rbExternalTrgFalling";
            this.rbExternalTrgFalling.Size = new System.Drawing.Size(193, 16);
            this.rbExternalTrgFalling.TabIndex = 1;
            this.rbExternalTrgFalling.TabStop = true;
            this.rbExternalTrgFalling.Text = "External Trigger(Falling Edge)";
            this.rbExternalTrgFalling.UseVisualStyleBackColor = true;
            // 
            // rbFreeRunPrev
            // 
            this.rbFreeRunPrev.AutoSize = true;
            this.rbFreeRunPrev.Location = new System.Drawing.Point(18, 20);
            this.rbFreeRunPrev.Name = "rbFreeRunPrev";
            this.rbFreeRunPrev.Size = new System.Drawing.Size(127, 16);
            this.rbFreeRunPrev.TabIndex = 1;
            this.rbFreeRunPrev.TabStop = true;
            this.rbFreeRunPrev.Text = "Free Run Previous";
            this.rbFreeRunPrev.UseVisualStyleBackColor = true;
            // 
            // btnTriggerMode
            // 
            this.btnTriggerMode.Location = new System.Drawing.Point(396, 49);
            this.btnTriggerMode.Name = "btnTriggerMode";
            this.btnTriggerMode.Size = new System.Drawing.Size(75, 23);
            this.btnTriggerMode.TabIndex = 0;
            this.btnTriggerMode.Text = "Set";
            this.btnTriggerMode.UseVisualStyleBackColor = true;
            this.btnTriggerMode.Click += new System.EventHandler(this.btnTriggerMode_Click);
            // 
            // SDK_USBm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(503, 507);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gb_WLData);
            this.Controls.Add(this.DataAcq);
            this.Controls.Add(this.ChnConfig);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SDK_USBm";
            this.Text = "SDK_USBm";
            this.TopMost = true;
            this.ChnConfig.ResumeLayout(false);
            this.ChnConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nIntTime)).EndInit();
            this.DataAcq.ResumeLayout(false);
            this.DataAcq.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nTimeAvg)).EndInit();
            this.gb_WLData.ResumeLayout(false);
            this.gb_WLData.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
