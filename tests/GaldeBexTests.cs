/*
 * Checks HttpTcpClient against a one-shot HTTP server on the loopback address. Serve binds port 0
 * so the system picks a free port and hands back the URL. On a pool thread it accepts one
 * connection, reads past the headers, writes whatever text the answer function builds from the
 * request line, and yields that line. Each test then inspects what the client sent through the
 * task result, and what it parsed through the client.
 */
using System;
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
        // Serves one request on 127.0.0.1 with the reply that answer makes from the request line;
        // the task gives the request line.
        static Task<string> Serve(Func<string, string> answer, out string url)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            return Task.Run(() =>
            {
                using (TcpClient c = listener.AcceptTcpClient())
                {
                    // Stopping right after the accept means this server takes exactly one
                    // connection.
                    listener.Stop();
                    StreamReader reader = new StreamReader(c.GetStream(), Encoding.ASCII);
                    string requestLine = reader.ReadLine();
                    // Skips header lines up to the blank line that ends the request, so the reply
                    // is written only after the whole request has been read.
                    while (reader.ReadLine() != "") { }
                    byte[] reply = Encoding.ASCII.GetBytes(answer(requestLine));
                    // The reply is raw text, so the status line, headers and body are exactly the
                    // string given. An empty string sends nothing, and the connection closes when
                    // the client is disposed.
                    c.GetStream().Write(reply, 0, reply.Length);
                    return requestLine;
                }
            });
        }

        [Fact]
        public void HttpTcpClientDownloadsTheBody()
        {
            Task<string> server = Serve(line => "HTTP/1.1 200 OK\r\nContent-Length: 11\r\n\r\nhello world", out string url);

            HttpTcpClient client = new HttpTcpClient(url + "/update/file.txt");
            client.GetResponse();
            byte[] body = client.ReceiveData(client.ContentLength);
            client.Close();

            // The client requests HTTP/1.0 and sends only the path part of the URL.
            Assert.Equal("GET /update/file.txt HTTP/1.0", server.Result);
            // Content-Length 11 is the length of "hello world".
            Assert.Equal(11, client.ContentLength);
            Assert.Equal("hello world", Encoding.ASCII.GetString(body));
        }

        [Fact]
        public void HttpTcpClientFailsOnAnErrorStatusOrNoReply()
        {
            // One reply is a 404 with a body; the other is empty, so the server closes without a
            // status line. Both must make GetResponse throw.
            foreach (string reply in new[] { "HTTP/1.1 404 Not Found\r\nContent-Length: 9\r\n\r\nnot found", "" })
            {
                Task<string> server = Serve(line => reply, out string url);
                HttpTcpClient client = new HttpTcpClient(url + "/file.txt");
                // Assert.Throws matches the exact type, so the client must throw System.Exception
                // itself, not a subclass.
                Assert.Throws<Exception>(() => client.GetResponse());
                // Waiting for the server task keeps the next iteration from starting while this
                // listener's thread is still running.
                server.Wait();
            }
        }

        [Fact]
        public void HttpTcpClientGetsThePlainBodyWhereHttp11WouldBeChunked()
        {
            // The server uses chunked encoding only for a request line ending in HTTP/1.1. Getting
            // the plain "hello world" back shows the client asked with HTTP/1.0.
            Task<string> server = Serve(line => line.EndsWith("HTTP/1.1")
                ? "HTTP/1.1 200 OK\r\nTransfer-Encoding: chunked\r\n\r\nb\r\nhello world\r\n0\r\n\r\n"
                : "HTTP/1.0 200 OK\r\n\r\nhello world", out string url);

            HttpTcpClient client = new HttpTcpClient(url + "/file.txt");
            client.GetResponse();
            MemoryStream body = new MemoryStream();
            // No Content-Length is sent, so the body is copied until the stream ends.
            client.GetResponseStream().CopyTo(body);
            client.Close();
            server.Wait();

            Assert.Equal("hello world", Encoding.ASCII.GetString(body.ToArray()));
        }
    }
}
