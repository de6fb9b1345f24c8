/*
 * Downloads the http address given as the first argument with HttpTcpClient and saves the body to
 * the second argument, or to download.out when only one argument is given. It returns exit code 1
 * when there is no argument or the request throws, and 0 once the file is written and a summary
 * line is printed.
 */
using System;
using System.IO;
using GaldeBex.HttpUpdate;

namespace GaldeBexExample
{
    /// <summary>
    /// GaldeBex 示例：用 HttpTcpClient 下载命令行给出的 http 地址，保存到文件
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: GaldeBexExample.exe http://host[:port]/path [output file]");
                return 1;
            }
            string output = args.Length > 1 ? args[1] : "download.out";
            HttpTcpClient client = new HttpTcpClient(args[0]);
            try
            {
                client.GetResponse();
            }
            catch (Exception ex)
            {
                Console.WriteLine("download failed: " + ex.Message);
                return 1;
            }
            byte[] body;
            // Only a positive length is read by count; any other value, including 0, goes to the
            // branch below.
            if (client.ContentLength > 0)
            {
                body = client.ReceiveData(client.ContentLength);
            }
            else
            {
                // 没有Content-Length时读到服务器关闭连接为止
                MemoryStream ms = new MemoryStream();
                client.GetResponseStream().CopyTo(ms);
                body = ms.ToArray();
            }
            client.Close();
            File.WriteAllBytes(output, body);
            Console.WriteLine("{0}: Content-Length {1}, {2} bytes saved to {3}", args[0], client.ContentLength, body.Length, output);
            return 0;
        }
    }
}
