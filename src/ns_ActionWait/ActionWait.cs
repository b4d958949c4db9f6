/*
 * Shows a small form whose progress bar advances one step per timer tick after StartProgressBar is
 * called, closing itself once the bar reaches its maximum or sits at or below its minimum. The
 * range and the WifiLock come from the constructor, and on close the form tells the WifiLock to
 * stop whichever operation matches its current work mode.
 */
using System;
using System.Windows.Forms;

namespace ns_ActionWait
{
    /// <summary>
    /// 此对话框用于表示一个模拟的旋转的进度条。
    /// </summary>
    public partial class ActionWait : Form
    {
        private int progressBarMin;
        private int progressBarMax;     //进度条最大最小值，由传入参数确定

        private ns_iRemoteTool.WifiLock _Tool;
        private string _title;

        public ActionWait()
        {
            InitializeComponent();
        }

        public ActionWait(int min, int max, ns_iRemoteTool.WifiLock tool, string title)
        {
            progressBarMin = min;
            progressBarMax = max;
            _Tool = tool;
            InitializeComponent();
            _title = title;
        }

        public ActionWait(int min, int max, ns_iRemoteTool.WifiLock tool)
        {
            progressBarMin = min;
            progressBarMax = max;
            _Tool = tool;
            InitializeComponent();
            _title = "搜索中...";
        }

        private Timer processBarTimer = new Timer();

        private void ActionWait_Load(object sender, EventArgs e)
        {
            //以一个Timer来控制进度条的值
            processBarTimer.Tick += new EventHandler(ProcessBarTimer_tick);
            // Interval is in milliseconds, so the bar moves one step per second; the timer does
            // not run until StartProgressBar is called.
            processBarTimer.Interval = 1000;

            // Value is set while the bar still has its default 0 to 100 range, before the caller's
            // range is applied. Example: with min 0 and max 10 the bar starts at 1 and the form
            // closes after nine ticks.
            progressBar_actionWait.Value = 1;
            progressBar_actionWait.Minimum = progressBarMin;
            progressBar_actionWait.Maximum = progressBarMax;

            this.Text = _title;
        }

        private void ProcessBarTimer_tick(object sender, EventArgs e)
        {           
            try
            {
                progressBar_actionWait.Value++;
                // Closing raises FormClosing and FormClosed, which stop the timer again and halt
                // the tool's work.
                if (progressBar_actionWait.Value >= progressBar_actionWait.Maximum ||  //当进度条数值超过限定值时停止timer
                    progressBar_actionWait.Value <= progressBar_actionWait.Minimum)       //且退出
                {
                    processBarTimer.Stop();
                    this.Close();
                }
            }
            catch (Exception er)
            {
                // Raising Value past Maximum throws, and the error is only logged here.
                ns_mylog.myLog.Write(er.Message);
            }
        }

        public void StartProgressBar()
        {
            processBarTimer.Start();
        }

        public void StopProgressBar(int min, int max)
        {
            processBarTimer.Stop();
        }

        private void ActionWait_FormClosing(object sender, FormClosingEventArgs e)
        {
            processBarTimer.Stop();
        }

        public void FillDisplayLableString(String value)
        {
            label_display.Text = value;
        }

        private void ActionWait_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the search and send-command modes have a stop call; in any other mode the tool
            // is left untouched.
            if(_Tool.GetWorkMode() == ns_iRemoteTool.ToolWorkModle.ModeSearchIp)
                _Tool.StopSearchIpList();
            else if(_Tool.GetWorkMode() == ns_iRemoteTool.ToolWorkModle.ModeSendCmd)
            {
                _Tool.StopSendCmd();
            }
        }        
    }
}
