using System;
using System.Text;
using System.Text.RegularExpressions;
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
			// The server's greeting comes first, so each reply read below is the one to its command.
			Response = tcp.Read();

			SendCommandToServer("HELO localhost");
			SendCommandToServer("MAIL FROM: "+ StripLineBreaks(From));
			SendCommandToServer("RCPT TO: "+ StripLineBreaks(To));
			string messageHead = "";
			messageHead += "From: " + StripLineBreaks(From) + "\r\n";
			messageHead += "To: " + StripLineBreaks(To) + "\r\n";
			messageHead += "Reply-To: " + StripLineBreaks(ReplyTo) + "\r\n";
			messageHead += "Subject: " + StripLineBreaks(Subject) + "\r\n";
			messageHead += "Content-type: text/plain; charset=\"ISO-8859-1\"\r\n";
			SendCommandToServer("DATA\r\n" + messageHead);
			// A body line that starts with "." gets a second one, so it cannot end the message.
			SendCommandToServer(Regex.Replace(Body.ToString(), "^\\.", "..", RegexOptions.Multiline) + "\r\n.");

			//Quit from server
			SendCommandToServer("QUIT");
			tcp.Close();
		}

		private void SendCommandToServer(string cmd)
		{
			tcp.Send(cmd);
			Response = tcp.Read();
			// A 4xx or 5xx reply, or none, means the server did not take the message.
			if (Response == null || Response.StartsWith("4") || Response.StartsWith("5"))
			{
				throw new ApplicationException("Mail server refused \"" + cmd + "\": " + Response);
			}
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
