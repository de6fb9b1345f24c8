using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using GaldeBex.HttpUpdate;
using Xunit;

namespace Tests
{
    public class GaldeBexTests
    {
        [Fact]
        public void HttpTcpClientDownloadsTheBody()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task<string> server = Task.Run(() =>
            {
                using (TcpClient c = listener.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(c.GetStream(), Encoding.ASCII);
                    string requestLine = reader.ReadLine();
                    while (reader.ReadLine() != "") { }
                    byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 11\r\n\r\nhello world");
                    c.GetStream().Write(reply, 0, reply.Length);
                    return requestLine;
                }
            });

            HttpTcpClient client = new HttpTcpClient("http://127.0.0.1:" + port + "/update/file.txt");
            client.GetResponse();
            byte[] body = client.ReceiveData(client.ContentLength);
            client.Close();
            listener.Stop();

            Assert.Equal("GET /update/file.txt HTTP/1.1", server.Result);
            Assert.Equal(11, client.ContentLength);
            Assert.Equal("hello world", Encoding.ASCII.GetString(body));
        }
    }
}
