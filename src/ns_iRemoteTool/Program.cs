/*
 * Runs WifiLock's search or single command behind a waiting dialog, chosen by the argument count.
 * Answers are posted from the receive thread to the dialog's thread. The work starts when the
 * dialog appears, and after the dialog closes a search shows the addresses found.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ns_ActionWait;

namespace ns_iRemoteTool
{
    static class Program
    {
        /// <summary>
        /// 无参数时搜索门锁；参数为 ip cmd 时向该门锁发送命令。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Fewer than two arguments means search, and any arguments past the second are
            // ignored.
            bool search = args.Length < 2;
            WifiLock tool = new WifiLock();
            ActionWait wait = search ? new ActionWait(0, 10, tool) : new ActionWait(0, 10, tool, "发送中...");
            // This is read after the dialog is created, because creating the first WinForms
            // control installs this context; read earlier it could be null and Post would fail.
            SynchronizationContext ui = SynchronizationContext.Current;

            //应答来自接收线程，交给对话框的线程显示
            tool.DataReceived += text => ui.Post(_ =>
            {
                wait.FillDisplayLableString(text);
                if (!search)
                    wait.StopProgressBar(0, 10);
            }, null);
            wait.Shown += (s, e) =>
            {
                if (search)
                    tool.StartSearchIpList();
                else
                    tool.StartSendCmd(args[0], args[1]);
            };
            wait.StartProgressBar();
            Application.Run(wait);

            if (search)
            {
                List<string> ips = tool.GetIpList();
                MessageBox.Show(ips.Count > 0 ? string.Join(Environment.NewLine, ips) : "没有门锁应答");
            }
        }
    }
}
