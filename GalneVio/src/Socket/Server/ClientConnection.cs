/*
 * Serves one accepted socket. It reads asynchronously into a fixed buffer, splits the accumulated
 * ASCII text into lines and hands each line to the subclass through CommandReceived. After
 * construction, ReadStart must be called once; each completed read then starts the next until the
 * peer closes, a read fails or Close runs. Replies go out as ASCII lines ending in CR LF. Close
 * sets Closing, closes the reader and socket, and notifies the owning Daemon.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using GalneVio.Database;

namespace GalneVio.Socket.Server
{
	public abstract class ClientConnection
	{
		protected Database.Connection DatabaseConnection;
		private System.Net.Sockets.Socket Socket;
		private StreamReader StreamReader;
		private StreamWriter StreamWriter;

		private AsyncCallback CallbackRead;
		private AsyncCallback CallbackWrite;
		/// <summary>
		/// Set by Close; it stops further reads from starting and stops EndWrite on pending writes.
		/// </summary>
		bool Closing;

		/// <summary>
		/// A single read delivers at most 256 bytes, so a longer line is assembled across several
		/// reads in CommandBuffer.
		/// </summary>
		private byte[] Buffer = new byte[256];
		public Guid ID;

		public Daemon Server;
		// The data received so far.
		StringBuilder CommandBuffer;
		public abstract void CommandReceived(String command);

		/// <summary>
		/// Writes the raw bytes to the base stream, bypassing StreamWriter's buffer. Any error when
		/// starting the write is swallowed.
		/// </summary>
		public void TransmitToClient(String response)
		{
			Byte[] data = Encoding.ASCII.GetBytes(response + "\r\n");

			try
			{
				StreamWriter.BaseStream.BeginWrite(data, 0, data.Length, CallbackWrite, StreamWriter.BaseStream);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Opens the supplied database connection immediately, so it must be closed-ready when
		/// passed in.
		/// </summary>
		public ClientConnection(Daemon server, ref System.Net.Sockets.Socket acceptedSocket, Database.Connection databaseConnection)
		{
			Server = server;
			Socket = acceptedSocket;
			DatabaseConnection = databaseConnection;
			DatabaseConnection.Open();

			ID = Guid.NewGuid();

			CommandBuffer = new StringBuilder();

			CallbackRead = new AsyncCallback(OnReadComplete);

			NetworkStream networkStream = new NetworkStream(acceptedSocket);
			StreamReader = new StreamReader(networkStream);
			StreamWriter = new StreamWriter(networkStream);
			StreamWriter.NewLine = "\r\n";
			CallbackWrite = new AsyncCallback(OnWriteComplete);
		}

		public void ReadStart()
		{
			StreamReader.BaseStream.BeginRead(Buffer, 0, Buffer.Length, CallbackRead, null);
		}

		public virtual void Close()
		{
			Closing = true;

			StreamReader.Close();
			Socket.Close();

			Server.ClientConnection_Disconnected(this);
		}

		void OnWriteComplete(IAsyncResult ar)
		{
			if (!Closing) StreamWriter.BaseStream.EndWrite(ar);
		}

		void OnReadComplete(IAsyncResult ar)
		{
			int bytesRead;
			try
			{
				bytesRead = StreamReader.BaseStream.EndRead(ar);
			}
			catch
			{
				// A connection reset or aborted by the client ends like one it closed.
				bytesRead = 0;
			}

			// Closed connection.
			if (bytesRead == 0)
			{
				Close();
				return;
			}

			// Append the data received to the command buffer.
			String textReceived = Encoding.ASCII.GetString(Buffer, 0, bytesRead);
			CommandBuffer.Append(textReceived);

			// Pull out and process any complete commands received in this read.
			String command = CommandBuffer.ToString();
			if (command.Length > 0)
			{
				// Each pass cuts one line up to '\n'. Example: buffer "AB\r\nC" delivers "AB" and
				// keeps "C" until a later read brings its newline.
				int newLine = command.IndexOf('\n');
				while (newLine >= 0)
				{
					string lineReceived = command.Substring(0, newLine);
					if ((newLine + 1) == command.Length)
					{
						CommandBuffer.Length = 0;
					}
					else
					{
						CommandBuffer.Remove(0, newLine + 1);
					}

					// Dropping '\r' lets clients end lines with either CR LF or LF alone.
					lineReceived = lineReceived.Replace("\r", "");

					CommandReceived(lineReceived);

					command = CommandBuffer.ToString();
					newLine = command.IndexOf('\n');
				}
			}

			// Continue reading...
			if (!Closing)
			{
				// CommandReceived may have called Close, which is checked first; if restarting the
				// read throws, the connection is closed.
				try
				{
					ReadStart();
				}
				catch
				{
					Close();
				}
			}
		}

		/// <summary>
		/// Takes up to bytesToRead characters from CommandBuffer first, then blocks on the reader
		/// for the rest. Example: with "HELLO" buffered, a request for 3 returns "HEL" and leaves
		/// "LO"; a request for 8 takes all 5, clears the buffer and reads 3 more.
		/// </summary>
		public String Receive(int bytesToRead)
		{
			// Return any received data and mark those bytes as "Removed" in the buffer.
			String wantedBytes = CommandBuffer.ToString();
			if (wantedBytes.Length > 0 && wantedBytes.Length > bytesToRead)
			{
				wantedBytes = wantedBytes.Substring(0, bytesToRead);
				CommandBuffer.Remove(0, bytesToRead);
			}
			else
			{
				CommandBuffer.Length = 0;
			}

			// If we already have all the data then just return it straight away.
			bytesToRead -= wantedBytes.Length;
			if (bytesToRead == 0) return wantedBytes;

			char[] retrievedBytes = new char[bytesToRead];
			StreamReader.ReadBlock(retrievedBytes, 0, bytesToRead);
			return (wantedBytes + new String(retrievedBytes));
		}
	}
}
