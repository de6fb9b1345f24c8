using System;
using System.Text;
using System.Net; 
using System.Net.Sockets;
using System.IO;

namespace GaldeBex.HttpUpdate
{
	/// <summary> http网络访问类
	/// <para>创建时间：2005年1月26日</para>
	/// <para>修改时间：2005年3月12日 整合与照搬C#中的方式来改进速度</para>
	/// <para>说明：本类通过http协议来获取网络资源</para>
	/// </summary>
	/// <remarks>
	///  本类通过http协议来获取网络资源，并有下载和显示文件的功能。
	/// </remarks>
	public class HttpTcpClient
	{
		private string url=string.Empty;				//要访问的url,绝对地址
		private string requestHeader=string.Empty;		//http请求头
		private string responseHeader=string.Empty;	//http响应头
		private int maxHeaderSize=1024;				//http响应头缓冲区的初始尺寸，不够时加倍
		private int receiveBufferSize=8192;				//针对socket的receiveBufferSize默认8K，若该值小于或等于0，则使用默认值
		private TcpClient tcpClient;					//连接的socket
		private int contentLength;						//响应实体的总长度
		private Uri uri;								//统一资源标识符
		private string host;							//主机名或者IP
		private int port;								//端口
		private string downLoadObject;					//要访问的地址(http://服务器名(或IP号):端口/)的部分
		private byte[] responseByteArr;				//存储响应实体的字节
		private Stream responseStream;					//响应实体的流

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
		/// 通过url地址构造httpTcpClient对象
		/// </summary>
		/// <param name="url">要获取网络文件的url</param>
		public HttpTcpClient(string url)
		{
			this.url=url;
			uri=new Uri(url);
			Init(uri);
		}
		/// <summary>
		/// 通过uri对象构造httpTcpClient对象
		/// </summary>
		/// <param name="uri">要获取网络文件的url</param>
		public HttpTcpClient(Uri uri)
		{
			// This constructor leaves the url and uri fields unset; only host, port and path are
			// filled.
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
		/// 重新获取指定URL的http响应
		/// </summary>
		public void GetResponse()
		{
			tcpClient=GetTcpClient(host,port);														//获取一个与主机建立连接的TcpClient
			requestHeader=FormatRequestHeader(host,downLoadObject,"","",-1,-1);						//格式化http请求
			string state=SendRequest(requestHeader)?GetServerState(responseHeader):string.Empty;	//发起http请求并获取服务器状态
			// A failed send or a status other than 2xx closes the connection and throws, so an
			// error or redirect page is not taken for the file.
			if(!state.StartsWith("2"))
			{
				Close();
				throw new Exception("http请求失败，服务器状态："+state);
			}
			try
			{
				// int.Parse fails on a missing field (empty string) or a value over int.MaxValue,
				// and the catch then sets contentLength to 0.
				contentLength=int.Parse( GetField("Content-Length",responseHeader));		//获取文件大小，以便获取指定大小的数据
			}
			catch(Exception e)
			{
				contentLength=0;
			}
		}
		/// <summary>
		/// 获取网络文件的字节数组，使用该方法则忽略文件大小，直接接收数据，如果断网会将文件以字节数组的方式返回
		/// </summary>
		/// <returns>网络文件的字节数组</returns>
		private byte[] GetByteArray()
		{
			// Once read, the body is cached and the connection closed, so later calls must not
			// read again.
			if(responseByteArr==null)
			{
				responseByteArr=ReceiveData();						//将流中的数据读入缓冲区byte[]
				Close();																//关闭连接
			}
			return responseByteArr;											//返回字节
		}
		/// <summary>
		/// 在响应头之后接收响应实体数据
		/// </summary>
		/// <param name="size">响应实体数据长度</param>
		/// <returns>实际接收到的响应实体字节数组</returns>
		public  byte[] ReceiveData(int size)
		{
			if(tcpClient==null || tcpClient.Connected==false)
			{
				throw new Exception("没有建立连接，请检查在获取网络文件数据之前是否先调用getResponse（）方法请求http响应！");
			}
			int total=0,left=size,recvBytes=0;
			byte[] recvData=new byte[size];
			while(total<size)
			{
				// Read can return fewer bytes than requested, so the loop advances by what
				// arrived; if the server closes early the remaining bytes stay zero.
				recvBytes=tcpClient.GetStream().Read(recvData,total,left);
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
			if(responseByteArr==null)
			{
				if(tcpClient==null || tcpClient.Connected==false)
				{
					throw new Exception("没有建立连接，请检查在获取网络文件数据之前是否先调用getResponse（）方法请求http响应！");
				}
				// The BufferedStream wraps the same network stream the header was read from, so
				// reading starts at the body.
				responseStream=new BufferedStream(tcpClient.GetStream());	//从流中接收数据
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
		/// <returns>指向指定端口的TcpClient对象</returns>
		private TcpClient GetTcpClient(string host,int port)
		{
			// An existing connection is closed first so the old TcpClient is not left open when
			// the field is replaced.
			if(tcpClient!=null && tcpClient.Connected)//若已经连接则关闭之
			{
				Close();
			}
			TcpClient s=new TcpClient();
			try
			{
				// A value of zero or less keeps TcpClient's default receive buffer.
				if(receiveBufferSize>0)
				{
					s.ReceiveBufferSize=receiveBufferSize;
				}
				// The buffer size is set before Connect so it applies from the start of the
				// connection.
				s.Connect(host,port);
			}
			catch(Exception e)
			{
				s.Close();
				// Only the message is kept; the original exception type and stack trace are lost.
				throw new Exception(e.Message);
			}
			return s;
		}
		#endregion

		#region 格式化http请求头的方法
		
		/// <summary>
		/// 格式化http请求头
		/// </summary>
		/// <param name="host">HttpTcpClient请求的主机</param>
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
			// Only positive from adds a Range line; to is appended only when greater than from,
			// e.g. from=200,to=500 gives "bytes=200-500".
			if(from>0)
			{
				requestHeader.AppendFormat("Range: bytes={0}-",from);
				if(to>from)
				{
					requestHeader.Append(to);
				}
				requestHeader.Append("\r\n");
			}
			// This empty line closes the header block and must stay last.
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
			if(!tcpClient.Connected||requestHeader==null||requestHeader.Equals(""))
			{
				return false;
			}
			// The header is encoded with the system default code page, which matches ASCII for the
			// fixed header text.
			Byte[] requestByteArray=System.Text.Encoding.Default.GetBytes(requestHeader);
			try
			{
				tcpClient.GetStream().Write(requestByteArray,0,requestByteArray.Length);
			}
			catch
			{
				return false;
			}
			// The header is read only after a successful write; on any failure responseHeader
			// keeps its previous value.
			responseHeader=GetResponseHeader();							//获取http响应头部信息
			return true;
		}
		#region 获取http响应头
		/// <summary>
		/// 从流中获取http响应头，但不关闭源数据流
		/// </summary>
		/// <returns>http响应头部信息</returns>
		private string GetResponseHeader()
		{
			// Reading one byte per call stops exactly at the blank line, leaving the body in the
			// stream for later reads; a header past the buffer doubles the buffer.
			Byte[] httpHeader=new byte[maxHeaderSize];								//用于存储响应头数据的字节数组
			int bytes=0;															//指向响应头字节数
			if(tcpClient.Connected )												//若已经连接
			{
				bool headDone=false;												//文件头是否已完成
				byte[] buffer=new byte[1];											//缓冲器
				int bytesRead=0;													//本次访问读取的字节数
				while(!headDone)													//未读完文件头则一直读文件头
				{
					bytesRead=tcpClient.GetStream().Read(buffer,0,buffer.Length);	//从客户端响应流中读取响应数据到缓冲器
					if(bytesRead<=0)												//连接已关闭则跳出循环
					{
						break;
					}
					if(bytes==httpHeader.Length)
					{
						Array.Resize(ref httpHeader,bytes*2);
					}
					httpHeader[bytes]=buffer[0];									//将缓冲区的数据存储到字节数组中
					//最后读到的4个字节为\r\n\r\n时响应头结束
					if(bytes>=3 && httpHeader[bytes]==(byte)'\n' && httpHeader[bytes-3]==(byte)'\r' && httpHeader[bytes-2]==(byte)'\n' && httpHeader[bytes-1]==(byte)'\r')	
					{
						headDone=true;
					}
					bytes++;														//指针下移
				}
			}
			return System.Text.Encoding.Default.GetString(httpHeader,0,bytes);		//将字节数组转换成字符串
		}
		#endregion

		#region 获取响应头信息属性


		#region 获取与HTTP响应头相关属性的方法
		/// <summary>
		/// 获取http响应状态码，正常是200
		/// </summary>
		/// <param name="responseHeader">http响应头</param>
		/// <returns>相应状态码</returns>
		private string GetServerState(string responseHeader)
		{
			//字符 在该http响应头中的0-9指下标。
			//第9-11位，即该http响应头中的第10-12个字符才是http相应状态码。
			//比如HTTP/1.1 200 OK，则返回200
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
			pos=responseHeader.IndexOf(fieldName,0,responseHeader.Length-1);		//找到对应的响应类型
			if(pos!=-1)															//找到
			{
				pos=pos+fieldName.Length;											//对应的响应类型值
				pos=pos+1;														//越过“：”，到应答头的值
				// If no \r\n follows the value, endPos is -1 and Substring throws.
				int endPos=responseHeader.IndexOf("\r\n",pos,responseHeader.Length-pos);//该部分的响应头值结束
				fieldValue=responseHeader.Substring(pos,endPos-pos).Trim();		//获取该响应头值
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
			if(tcpClient==null || tcpClient.Connected==false)
			{
				throw new Exception("没有建立连接，请检查在获取网络文件数据之前是否先调用getResponse（）方法请求http响应！");
			}
			int total=0;
			MemoryStream fileStream=new MemoryStream();		//要接收的文件流
			byte[] buffer=new byte[1024];						//一次接收的数据
			int recvBytes=0;									//实际接收到的字节数
			do
			{
				// The loop ends when total reaches contentLength or the stream returns 0; a
				// contentLength of 0 reads until the server closes, which Connection:Close makes
				// it do.
				recvBytes=tcpClient.GetStream().Read(buffer,0,buffer.Length);
				total=total+recvBytes;
				// total already includes this read, so a zero read does not change it before
				// breaking.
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
		/// 关闭连接
		/// </summary>
		public void Close()
		{
			if(tcpClient!=null)
			{
				tcpClient.Close();
			}
		}
	}
}
