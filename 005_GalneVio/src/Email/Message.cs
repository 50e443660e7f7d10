using System;
using System.Text;
using GalneVio.Socket;

namespace GalneVio.Email
{
	/// <summary>
	/// Summary description for cyvoraEmailMessage.
	/// </summary>
	public class Message
	{
		private string Response = "";

		private ClientConnection tcp;
		public string MailServer = "127.0.0.1";
		public string From = "";
		public string ReplyTo = "";
		public string To = "";
		public StringBuilder Body = new StringBuilder();
		public string Subject = "";
		
		public void Send()
		{
			//Open a connection to the SMTP server
			tcp = new ClientConnection();
			tcp.Connect(this.MailServer, 25);
			tcp.Initialise();

			SendCommandToServer("HELO localhost");
			SendCommandToServer("MAIL FROM: "+ StripLineBreaks(From) + "\r\n");
			SendCommandToServer("RCPT TO: "+ StripLineBreaks(To) + "\r\n");
			string messageHead = "";
			messageHead += "From: " + StripLineBreaks(From) + "\r\n";
			messageHead += "To: " + StripLineBreaks(To) + "\r\n";
			messageHead += "Reply-To: " + StripLineBreaks(ReplyTo) + "\r\n";
			messageHead += "Subject: " + StripLineBreaks(Subject) + "\r\n";
			messageHead += "Content-type: text/plain; charset=\"ISO-8859-1\"\r\n";
			SendCommandToServer("DATA\r\n" + messageHead);
			SendCommandToServer(Body + "\r\n.\r\n");

			//Quit from server
			SendCommandToServer("QUIT\r\n");
		}

		private void SendCommandToServer(string cmd)
		{
			tcp.Send(cmd);
			Response = tcp.Read();
		}

		private static string StripLineBreaks(string value)
		{
			if (value == null)
			{
				return null;
			}
			return value.Replace("\r", "").Replace("\n", "");
		}
	}
}
