/*
 * Talks to locks over UDP port 8899 and gathers their replies on a background thread. Start closes
 * any earlier socket, opens a new one and starts a listener tied to that socket and mode, so Send
 * only works after a Start. A search sends the search text to hosts 1 to 254 under the configured
 * prefix and records each distinct replying address. A command goes to one address and its reply
 * text is passed on. Stop closes the socket, which ends the listener.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ns_iRemoteTool
{
    /// <summary>
    /// 工具的工作模式
    /// </summary>
    public enum ToolWorkModle
    {
        ModeIdle,       //空闲
        ModeSearchIp,   //搜索门锁IP
        ModeSendCmd     //向门锁发送命令
    }

    /// <summary>
    /// 通过UDP在局域网中搜索Wi-Fi门锁，并向门锁发送命令。
    /// </summary>
    public class WifiLock
    {
        public const int LockPort = 8899;               //门锁监听的端口
        public const string SearchCmd = "SEARCH_LOCK";  //搜索报文

        /// <summary>
        /// 搜索到的门锁IP，或门锁对命令的应答；在接收线程上触发。
        /// </summary>
        public event Action<string> DataReceived;

        private ToolWorkModle _workMode = ToolWorkModle.ModeIdle;
        private UdpClient _udp;
        private readonly List<string> _ipList = new List<string>();

        public ToolWorkModle GetWorkMode()
        {
            return _workMode;
        }

        public List<string> GetIpList()
        {
            lock (_ipList)
            {
                // The copy is made under the lock, so callers can enumerate it while the listener
                // keeps adding.
                return new List<string>(_ipList);
            }
        }

        public void StartSearchIpList()
        {
            lock (_ipList)
            {
                _ipList.Clear();
            }
            Start(ToolWorkModle.ModeSearchIp);
            string prefix = Properties.Settings.Default.LockIpPrefix;
            for (int i = 1; i <= 254; i++)
                Send(prefix + i, SearchCmd);
        }

        public void StartSendCmd(string ip, string cmd)
        {
            Start(ToolWorkModle.ModeSendCmd);
            Send(ip, cmd);
        }

        public void StopSearchIpList()
        {
            Stop();
        }

        public void StopSendCmd()
        {
            Stop();
        }

        private void Start(ToolWorkModle mode)
        {
            Stop();
            // Port 0 lets the system pick a free local port, and replies come back to it.
            UdpClient udp = new UdpClient(0);
            _udp = udp;
            _workMode = mode;
            new Thread(() => Listen(udp, mode)) { IsBackground = true }.Start();
        }

        private void Stop()
        {
            // Clearing the field before closing makes the listener's udp == _udp test fail, so its
            // final error ends the thread instead of being skipped.
            UdpClient udp = _udp;
            _udp = null;
            _workMode = ToolWorkModle.ModeIdle;
            if (udp != null)
                udp.Close();
        }

        private void Send(string ip, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            _udp.Send(data, data.Length, ip, LockPort);
        }

        private void Listen(UdpClient udp, ToolWorkModle mode)
        {
            IPEndPoint from = null;
            while (true)
            {
                byte[] data;
                try
                {
                    data = udp.Receive(ref from);
                }
                catch (SocketException er) when (er.SocketErrorCode == SocketError.ConnectionReset && udp == _udp)
                {
                    continue;   //Windows上无人监听的地址会回报端口不可达
                }
                catch (Exception)
                {
                    return;     //Stop已关闭socket
                }

                string text = Encoding.UTF8.GetString(data);
                if (mode == ToolWorkModle.ModeSearchIp)
                {
                    // In search mode the reply's content is ignored and the sender's address
                    // becomes the text.
                    text = from.Address.ToString();
                    lock (_ipList)
                    {
                        // A lock that replies twice is recorded and reported only once.
                        if (_ipList.Contains(text))
                            continue;
                        _ipList.Add(text);
                    }
                }
                DataReceived?.Invoke(text);
            }
        }
    }
}
