// 门锁设备的替身（手边没有真正的Wi-Fi门锁）：绑定在命令行给出的地址和WifiLock的端口上，
// 应答搜索报文，并以“命令 ok”应答命令。用法：LockStub.exe 127.0.0.2
using System.Net;
using System.Net.Sockets;
using System.Text;
using ns_iRemoteTool;

namespace ns_LockStub
{
    public static class LockStub
    {
        public static void Main(string[] args)
        {
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Parse(args[0]), WifiLock.LockPort));
            IPEndPoint from = null;
            while (true)
            {
                string cmd = Encoding.UTF8.GetString(udp.Receive(ref from));
                byte[] answer = Encoding.UTF8.GetBytes(cmd == WifiLock.SearchCmd ? cmd : cmd + " ok");
                udp.Send(answer, answer.Length, from);
            }
        }
    }
}
