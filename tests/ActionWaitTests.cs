/*
 * Runs the real dialog and WifiLock wired as the program wires them, with two LockStub instances
 * answering on loopback. Each test runs its own message loop until the dialog closes itself or a
 * timer closes it. It then checks the timing, the tool's mode, the addresses found or the new log
 * line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ns_ActionWait;
using ns_mylog;
using Xunit;

namespace ns_iRemoteTool.Tests
{
    // 如程序一样连接ActionWait和WifiLock，两个门锁替身在127.0.0.2和127.0.0.3上应答
    public class ActionWaitTests
    {
        static ActionWaitTests()
        {
            // Each iteration's ip is captured separately, so the two threads bind different
            // addresses.
            foreach (string ip in new[] { "127.0.0.2", "127.0.0.3" })
                new Thread(() => ns_LockStub.LockStub.Main(new[] { ip })) { IsBackground = true }.Start();
            Thread.Sleep(200);
        }

        // 运行对话框直到它自己关闭，或到 closeAfterMs 时如用户一样关闭它；返回经过的秒数
        private static double Run(ActionWait wait, Action onShown, int closeAfterMs)
        {
            // A WinForms timer ticks on the dialog's thread. It starts only on Shown, so the delay
            // counts from when the dialog appears.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = closeAfterMs };
            closer.Tick += (s, e) => { closer.Stop(); wait.Close(); };
            wait.Shown += (s, e) => { closer.Start(); onShown(); };
            wait.StartProgressBar();
            Stopwatch watch = Stopwatch.StartNew();
            Application.Run(wait);
            closer.Dispose();
            return watch.Elapsed.TotalSeconds;
        }

        [Fact]
        public void DialogClosesAtEndOfCount_AndStopsSearch()
        {
            WifiLock tool = new WifiLock();
            double seconds = Run(new ActionWait(0, 2, tool), tool.StartSearchIpList, 5000);

            Assert.InRange(seconds, 0.5, 3);
            Assert.Equal(ToolWorkModle.ModeIdle, tool.GetWorkMode());
            // Replies come in any order, hence the sort, and this only passes when the configured
            // prefix reaches 127.0.0.x.
            Assert.Equal(new[] { "127.0.0.2", "127.0.0.3" }, tool.GetIpList().OrderBy(ip => ip));
        }

        [Fact]
        public void SendCmd_BringsAnswer_AndCloseStopsSend()
        {
            WifiLock tool = new WifiLock();
            string answer = null;
            tool.DataReceived += text => answer = text;
            Run(new ActionWait(0, 10, tool, "发送中..."), () => tool.StartSendCmd("127.0.0.2", "open"), 1500);

            Assert.Equal("open ok", answer);
            Assert.Equal(ToolWorkModle.ModeIdle, tool.GetWorkMode());
        }

        [Fact]
        public void StopProgressBar_KeepsDialogOpen()
        {
            ActionWait wait = new ActionWait(0, 2, new WifiLock());
            double seconds = Run(wait, () => wait.StopProgressBar(0, 2), 2500);

            // At least 2.4 s means the 2.5 s timer closed the dialog, not the end of the count.
            Assert.True(seconds >= 2.4, "closed after " + seconds + " s");
        }

        [Fact]
        public void FailedTick_IsLogged()
        {
            // The log is appended across runs, so only lines after this count are checked, and
            // Single requires exactly one new line.
            int before = File.Exists(myLog.LogFile) ? File.ReadAllLines(myLog.LogFile).Length : 0;
            Run(new ActionWait(0, 0, new WifiLock()), () => { }, 1500);

            string line = File.ReadAllLines(myLog.LogFile).Skip(before).Single();
            Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), line);
            Assert.Contains("Value", line);
        }
    }
}
