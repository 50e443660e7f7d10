using System;

namespace GalneVio.Socket.Server
{
	/// <summary>
	/// Base daemon class
	/// </summary>
	/// <example>
	/// Example commands using <see cref="System.Net.Sockets.TcpClient"/>
	/// NetworkStream ns = TcpClient.GetStream();
	/// StreamReader sr = new StreamReader(ns);
	/// StreamWriter sw = new StreamWriter(ns);
	/// 
	/// //==========================================
	/// //Send command 'moo' and get response
	/// //==========================================
	/// 
	/// //Send command moo
	/// sw.WriteLine("moo");
	/// sw.Flush();
	/// 
	/// //Get response from sever
	/// Console.WriteLine( sr.ReadLine() );
	/// 
	/// //==========================================
	/// //SETSTRING (key value)
	/// //==========================================
	/// //Set hash key mydata
	/// sw.WriteLine("SETSTRING mydata Cyvoraandhashtables");
	/// sw.Flush();
	/// 
	/// //Get response from sever
	/// Console.WriteLine( sr.ReadLine() );
	/// 
	/// //==========================================
	/// //GETSTRING (key)
	/// //==========================================
	/// //get data back from the server
	/// sw.WriteLine("GETSTRING mydata");
	/// sw.Flush();
	/// Console.WriteLine( sr.ReadLine() );
	/// </example>
	public abstract class Daemon
	{
		/// <summary>
		/// Listen for TCP connections using this object
		/// </summary>
		private System.Net.Sockets.TcpListener tcpListener;
		
		/// <summary>
		/// Where to listen for incoming connections
		/// </summary>
		private string _listenAddress;

		/// <summary>
		/// Which port to listen for connections on
		/// </summary>
		private int _listenPort;

		public System.Collections.Hashtable Client;
		
		/// <summary>
		/// Start listening and waiting for clients to connect
		/// </summary>
		/// <param name="args">Not used in daemon</param>
		/// <remarks>
		/// Calls ClientConnect when they connect
		/// </remarks>
		public virtual void Run(string[] args)
		{
			System.Net.IPAddress myListenAddress = System.Net.IPAddress.Parse(this.ListenAddress);
			this.tcpListener = new System.Net.Sockets.TcpListener(myListenAddress, this.ListenPort);
			System.Console.WriteLine("Starting listener on " + this.ListenAddress + ":" + this.ListenPort);
			this.tcpListener.Start();

			// Clients are added here and removed from their own read callbacks, on other threads.
			Client = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());

			bool RunFlag = true;
			while(RunFlag)
			{
				System.Console.WriteLine("Waiting for client to connect");

				//Open a new connection with a new ID
				System.Net.Sockets.Socket acceptedSocket;
				try
				{
                    acceptedSocket = this.tcpListener.AcceptSocket();
				}
				catch
				{
					RunFlag = false;
					break;
				}

				System.Console.WriteLine("Client connected");
				ClientConnection myClient = ClientConnect(this, ref acceptedSocket);
				Client.Add(myClient.ID, myClient);
				myClient.ReadStart();
			}
		}

		/// <summary>
		/// When a client connects (in the Daemon.Run() function), this function is called
		/// </summary>
		/// <param name="server">this daemon object</param>
		/// <param name="acceptedSocket">Socket of client just connected</param>
		/// <returns>Clientconnection object</returns>
		/// <remarks>
		/// A different ClientConnection is used for each client, but one Daemon object.
		/// This function is where you insert your own ClientConnection descendant object
		/// </remarks>
		protected abstract ClientConnection ClientConnect(Daemon server,ref System.Net.Sockets.Socket acceptedSocket);

		/// <summary>
		/// Event exposer for when a command is received from a client.
		/// Intended to be overridden, the parameters supplied by the ClientConnection
		/// </summary>
		/// <param name="sender">Object sending the command, most likely the ClientConnection.ClientID</param>
		/// <param name="command">Command sent from client</param>
		public virtual void ClientConnection_CommandReceived(
			object sender,
			string command){}

		public string ListenAddress {
			get { return _listenAddress; }
			set { _listenAddress = value; }
		}

		public virtual void ClientConnection_Disconnected(object sender)
		{
			ClientConnection myClient = (ClientConnection)sender;
			Client.Remove(myClient.ID);
		}

		public virtual void Stop()
		{
			tcpListener.Stop();
		}

		public int ListenPort {
			get { return _listenPort; }
			set { _listenPort = value; }
		}
	}
}
