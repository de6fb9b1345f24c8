using System;
using System.Text;
using System.Net; 
using System.Net.Sockets;
using System.IO;

namespace GaldeBex
{
	/// <summary> http网络访问类
	/// <para>创建时间：2005年1月26日</para>
	/// <para>说明：本类通过http协议来获取网络资源</para>
	/// </summary>
	/// <remarks>
	///  本类通过http协议来获取网络资源，并有下载和显示文件的功能。其中远程代理的功能由UtilProxySocket通过远程代理服务器来实现
	/// </remarks>
	public class HttpSocket
	{
		private string url=string.Empty;				//要访问的url,绝对地址
		private string requestHeader=string.Empty;		//http请求头
		private string responseHeader=string.Empty;	//http响应头
		private int maxHeaderSize=1024;				//http响应头缓冲区的初始尺寸，不够时加倍
		private int receiveBufferSize=8192;				//针对socket的receiveBufferSize默认8K，若该值小于或等于0，则使用默认值
		private Socket socket;							//连接的socket
		private int contentLength;						//响应实体的总长度
		private Stream responseStream;					//响应实体的流
		private Uri uri;								//统一资源标识符
		private string host;							//主机名或者IP
		private int port;								//端口
		private string downLoadObject;					//要访问的地址(http://服务器名(或IP号):端口/)的部分
		private byte[] responseByteArray;				//存储响应实体的字节

		/// <summary>
		/// 设置Socket响应缓冲区大小
		/// </summary>
		public int ReceiveBufferSize
		{
			set
			{
				receiveBufferSize=value;
			}
			get
			{
				return receiveBufferSize;
			}
		}
		/// <summary>
		/// 文件总长度
		/// </summary>
		public int ContentLength
		{
			get
			{
				return contentLength;
			}
		}
		#region  构造函数

		/// <summary>
		/// 通过url地址构造httpSocket对象
		/// </summary>
		/// <param name="url">要获取网络文件的url</param>
		public HttpSocket(string url)
		{
			this.url=url;
			uri=new Uri(url);
			Init(uri);
		}
		#endregion

		private void Init(Uri uri)
		{
			host=uri.Host;
			port=uri.Port;
			downLoadObject=uri.PathAndQuery;
		}
		#region 获取网络文件字节数组或者文件内容字符串
		
		/// <summary>
		/// 通过HttpSocket方式获取指定URL的http响应
		/// </summary>
		public void GetResponse()
		{
			socket=GetSocket(host,port);															//获取一个连接到指定Url的socket
			// from=-1 skips the Range line, and empty cookie and referer add no header lines.
			requestHeader=FormatRequestHeader(host,downLoadObject,"","",-1,-1);						//格式化http请求
			string state=SendRequest(requestHeader)?GetServerState(responseHeader):string.Empty;	//发起http请求并获取服务器状态
			// A failed send or a status other than 2xx closes the socket and throws, so an error
			// or redirect page is not taken for the file.
			if(!state.StartsWith("2"))
			{
				Close();
				throw new Exception("http请求失败，服务器状态："+state);
			}
			try
			{
				// A missing or non-numeric Content-Length lands in the catch and leaves
				// contentLength 0, which makes ReceiveData() read until the connection closes.
				contentLength=int.Parse( GetField("Content-Length",responseHeader));		//获取文件大小，以便获取指定大小的数据
			}
			catch(Exception e)
			{
				contentLength=0;
			}
		}
		/// <summary>
		/// 获取网络文件的字节数组，使用该方法则会忽略文件大小，如果断网会将文件以字节数组的方式返回
		/// </summary>
		/// <returns>网络文件的字节数组</returns>
		private byte[] GetByteArr()
		{
			// The body is read once and cached; later calls return the same array without touching
			// the closed socket.
			if(responseByteArray==null)
			{
				responseByteArray=ReceiveData();			//得到请求文件的数据
				Close();													//关闭连接
			}
			return responseByteArray;									//返回响应实体数组
		}
		/// <summary>
		/// 在响应头之后接收响应实体数据
		/// </summary>
		/// <param name="size">响应实体数据长度</param>
		/// <returns>实际接收到的响应实体字节数组</returns>
		public  byte[] ReceiveData(int size)
		{
			if(socket==null || socket.Connected==false)
			{
				throw new Exception("没有建立连接，请检查在获取网络文件数据之前是否先调用getResponse（）方法请求http响应！");
			}
			int total=0,left=size,recvBytes=0;
			byte[] recvData=new byte[size];
			while(total<size)
			{
				// Receive may return fewer bytes than asked, so the offset and remaining count are
				// advanced until size bytes arrive or the peer closes; a short read leaves the
				// tail of the array zero.
				recvBytes=socket.Receive(recvData,total,left,SocketFlags.None);
				if(recvBytes==0)
				{
					break;
				}
				total+=recvBytes;
				left-=recvBytes;
			}
			return recvData;
		}
		/// <summary>
		/// 如果缓冲区中没有数据就接收之，否则直接返回响应的数据流
		/// </summary>
		/// <returns>响应数据流</returns>
		public Stream GetResponseStream()
		{
			if(responseByteArray==null)
			{
				if(socket==null || socket.Connected==false)
				{
					throw new Exception("没有建立连接，请检查在获取网络文件数据之前是否先调用getResponse（）方法请求http响应！");
				}
				// The stream is built over the socket after the header has been consumed, so reads
				// start at the body.
				NetworkStream stream=new NetworkStream(socket);
				responseStream=new BufferedStream(stream);	//从流中接收数据
			}
			return responseStream;											//返回响应实体数据流
		}
		#endregion

		#region 创建连接的socket对象

		/// <summary>
		/// 获取连接到指定Host的socket
		/// </summary>
		/// <param name="host">IP或者域名</param>
		/// <param name="port">服务器端口</param>
		/// <returns>创建一个连接到指定端口的socket对象</returns>
		private Socket GetSocket(string host,int port)
		{
			// An open socket is shut before reconnecting, so one instance holds one connection at
			// a time.
			if(socket!=null && socket.Connected)
			{
				Close();
			}
			IPAddress[] addrs=Dns.GetHostAddresses(host);
			// Only the first address DNS returns is tried.
			IPAddress ipAddr=addrs[0];
			IPEndPoint endPoint=new IPEndPoint(ipAddr,port);
			Socket s;
			UtilProxySocket.ProxySocket proxySocket=new UtilProxySocket.ProxySocket();
			try
			{
				// Zero or negative keeps the proxy socket's own default buffer size.
				if(receiveBufferSize>0)
				{
					proxySocket.ReceiveBufferSize=receiveBufferSize;
				}
				s=proxySocket.GetSocket(endPoint);
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
			return s;
		}
		#endregion

		#region 格式化http请求头的方法
		
		/// <summary>
		/// 格式化http请求头
		/// </summary>
		/// <param name="host">HttpSocket请求的主机</param>
		/// <param name="downLoadObject">请求的文件目录虚拟路径</param>
		/// <param name="cookie">初始Cookie</param>
		/// <param name="referer">引用页地址</param>
		/// <param name="from">下载文件的起始位置</param>
		/// <param name="to">下载文件停止的位置</param>
		/// <returns>http请求的字符串格式</returns>
		private string FormatRequestHeader(string host,string downLoadObject,string cookie,string referer,long from,long to)
		{
			StringBuilder requestHeader=new StringBuilder();
			// HTTP/1.0 keeps the server from answering with a chunked body, which is not decoded here.
			requestHeader.AppendFormat("GET {0} HTTP/1.0\r\n",downLoadObject).AppendFormat("Host:{0}\r\n",host);
			if(referer!=null && !referer.Equals(""))
			{
				requestHeader.AppendFormat("Referer:{0}\r\n",referer);
			}
			requestHeader.AppendFormat("Accept:*/*\r\n").AppendFormat("User-Agent:Mozilla/4.0(compatible; MSIE 5.00; Windows 98)\r\n").AppendFormat("Connection:Close\r\n");
			
			if(cookie!=null && !cookie.Equals(""))
			{
				requestHeader.AppendFormat("Set Cookie:0:{0}\r\n",cookie);
			}
			// A Range line is added only for from>0; with to<=from the range stays open-ended,
			// e.g. from=100,to=0 gives "bytes=100-".
			if(from>0)
			{
				requestHeader.AppendFormat("Range: bytes={0}-",from);
				if(to>from)
				{
					requestHeader.Append(to);
				}
				requestHeader.Append("\r\n");
			}
			// The blank line ends the header block; without it the server keeps waiting for more
			// headers.
			requestHeader.Append("\r\n");
			return requestHeader.ToString();
		}
		#endregion
		/// <summary>
		/// 发送格式化后的http请求数据
		/// </summary>
		/// <param name="requestHeader">要发送的http头请求信息</param>
		/// <returns>发送成功返回true，否则返回false</returns>
		private bool SendRequest(string requestHeader)
		{
			if(!socket.Connected||requestHeader==null||requestHeader.Equals(""))
			{
				return false;
			}
			Byte[] requestByteArray=System.Text.Encoding.Default.GetBytes(requestHeader);
			try
			{
				socket.Send(requestByteArray,requestByteArray.Length,SocketFlags.None);
			}
			catch
			{
				return false;
			}
			// The response header is read right after sending, so responseHeader is set only when
			// the send succeeds.
			responseHeader=GetResponseHeader();							//获取http响应头部信息
			return true;
		}
		#region 获取http响应头
		/// <summary>
		/// 从流中获取http响应头
		/// </summary>
		/// <returns>http响应头部信息</returns>
		private string GetResponseHeader()
		{
			// Bytes are read one at a time so no body byte is consumed with the header; a header
			// longer than the buffer doubles the buffer.
			Byte[] httpHeader=new byte[maxHeaderSize];
			int bytes=0;
			if(socket!=null && socket.Connected )
			{
				bool headDone=false;
				byte[] buffer=new byte[1];
				int bytesRead=0;
				while(!headDone)
				{
					bytesRead=socket.Receive(buffer,buffer.Length,SocketFlags.None);
                    if(bytesRead<=0) break;
					if(bytes==httpHeader.Length) Array.Resize(ref httpHeader,bytes*2);
					httpHeader[bytes]=buffer[0];
					// The header ends when the last four bytes read are \r\n\r\n; bytes>=3 keeps
					// the look-back inside the array, e.g. at bytes=3 it checks indexes 0..3.
					if(bytes>=3  && httpHeader[bytes]==(byte)'\n' && httpHeader[bytes-3]==(byte)'\r' && httpHeader[bytes-2]==(byte)'\n' && httpHeader[bytes-1]==(byte)'\r')
					{
						headDone=true;
					}
					bytes++;
				}
			}
			return  System.Text.Encoding.Default.GetString(httpHeader,0,bytes);
		}
		#endregion

		#region 获取响应头信息属性


		#region 获取与HTTP响应头相关属性的方法
		/// <summary>
		/// 获取http响应状态码，一般是200
		/// </summary>
		/// <param name="responseHeader">http响应头</param>
		/// <returns>相应状态码</returns>
		private string GetServerState(string responseHeader)
		{
				// Characters 9..11 hold the status code, e.g. "HTTP/1.1 200 OK" gives "200"; a
				// header shorter than 12 characters gives "".
				return responseHeader.Length<12?string.Empty:responseHeader.Substring(9,3);
		}
		/// <summary>
		/// 获取响应头中各种响应属性的方法，例如属性类型有：Content-Length等
		/// </summary>
		/// <param name="fieldName">响应属性类型，例如Content-Length</param>
		/// <param name="responseHeader">http响应头</param>
		/// <returns>响应属性值</returns>
		private string GetField(string fieldName,string responseHeader)
		{
			string fieldValue=string.Empty;
			int pos=-1;
			// The match is a plain substring search from index 0, so the first occurrence of the
			// name anywhere in the header wins, including inside another header's text.
			pos=responseHeader.IndexOf(fieldName,0,responseHeader.Length-1);
			if(pos!=-1)
			{
				pos=pos+fieldName.Length;
				// Skips the colon after the name; the value is trimmed, e.g. "Content-Length: 512"
				// and "Content-Length:512" both give "512".
				pos=pos+1;
				// With no \r\n after the value endPos is -1 and Substring throws; a header ended
				// by \r\n\r\n always has one.
				int endPos=responseHeader.IndexOf("\r\n",pos,responseHeader.Length-pos);
				fieldValue=responseHeader.Substring(pos,endPos-pos).Trim();
			}
			return fieldValue;
		}
		#endregion
		#endregion
		/// <summary>
		/// 接收上次请求的文件
		/// </summary>
		/// <returns>上次显示的文件字节</returns>
		private byte[] ReceiveData()
		{
			if(socket==null || socket.Connected==false)
			{
				throw new Exception("没有建立连接，请检查在获取网络文件数据之前是否先调用getResponse（）方法请求http响应！");
			}
			int total=0;
			MemoryStream fileStream=new MemoryStream();		//要接收的文件流
			byte[] buffer=new byte[1024];						//一次接收的数据
			int recvBytes=0;									//实际接收到的字节数
			do
			{
				
				// The loop stops when total equals contentLength or the peer closes; with
				// contentLength 0 it runs until the connection closes, because total is never 0
				// after a non-empty read.
				recvBytes=socket.Receive(buffer,buffer.Length,SocketFlags.None);
				total=total+recvBytes;
				// total has already added recvBytes, so a zero read leaves total unchanged and the
				// loop ends here.
				if(recvBytes<=0)
				{
					break;
				}
				fileStream.Write(buffer,0,recvBytes);
			}
			while(total!=contentLength);
			return fileStream.ToArray();
		}
		/// <summary>
		/// http访问结束后关闭流和连接
		/// </summary>
		public void Close()
		{
			if(socket!=null)
			{
				if(socket.Connected) socket.Shutdown(SocketShutdown.Both);
				socket.Close();
			}
		}
	}
}
