/*
 * Wraps a TcpClient with line-based text I/O in the system default encoding. Initialise must run
 * after connecting and before Send or Read. Send flushes each line at once.
 */
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace GalneVio.Email
{
	class ClientConnection : TcpClient
	{
		private NetworkStream _NetworkStream;
		private StreamReader _StreamReader;
		private StreamWriter _StreamWriter;

		public void Initialise()
		{
			_NetworkStream = base.GetStream();
			_StreamReader = new StreamReader(_NetworkStream, Encoding.Default, false, base.ReceiveBufferSize);
			_StreamWriter = new StreamWriter(_NetworkStream, Encoding.Default, base.SendBufferSize);
		}

		public void Send(string s)
		{
			_StreamWriter.WriteLine(s);
			_StreamWriter.Flush();
		}

		public string Read()
		{
			return _StreamReader.ReadLine();
		}
	}
}
