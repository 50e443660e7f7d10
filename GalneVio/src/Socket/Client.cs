using System;
using System.IO;
using System.Net.Sockets;

namespace GalneVio.Socket
{
    /// <summary>
    /// Base for line-based TCP clients: set Server and Port, call Connect, then exchange lines with
    /// Transmit and Receive until Disconnect.
    /// </summary>
    public abstract class Client
    {
        private TcpClient                TcpClient;
        private NetworkStream            NetworkStream;
        private StreamReader             StreamReader;
        private StreamWriter             StreamWriter;
        private String _server;
        private int _port;

        public String Receive()
        {
            // Blocks until a full line arrives; returns null once the remote side closes the
            // stream. Throws if Connect has not succeeded.
            return StreamReader.ReadLine();
        }

        /// <summary>
        /// Услуга нуждается в подключении в сети. Имя подключения к службе
        /// </summary>
        public String Server
        {
            get
            {
                return _server;
            }

            set
            {
                _server = value;
            }
        }

        /// <summary>
        /// Услуга нуждается в подключении в сети. Порт подключения к службе
        /// </summary>
        public int Port
        {
            get
            {
                return _port;
            }

            set
            {
                _port = value;
            }
        }

        /// <summary>
        /// Устанавливает соединение с глобальными переменными компьютера и портом.
        /// </summary>
        /// <returns>true - если удалось установить соединение</returns>
        public virtual bool Connect()
        {
            try
            {
                // This constructor resolves the host and connects at once, so a bad host, port or
                // refused connection lands in the catch below.
                TcpClient = new TcpClient(Server, Port);

                NetworkStream = TcpClient.GetStream();
                StreamReader = new StreamReader(NetworkStream);
                // Outgoing lines end in CR LF whatever the local platform default is, so the
                // service sees one line terminator.
                StreamWriter = new StreamWriter(NetworkStream)
                {
                    NewLine = "\r\n"
                };
            }
            catch
            {
                // Any failure is reported only as false; the exception detail is discarded.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Отправляет строку через установленное соединение.
        /// </summary>
        public void Transmit(String line)
        {
            StreamWriter.WriteLine(line);
            // Flush is needed because StreamWriter buffers; without it the line may sit unsent
            // while the caller waits in Receive.
            StreamWriter.Flush();
        }

        /// <summary>
        /// Отключение соединения компьютера
        /// </summary>
        public virtual void Disconnect()
        {
            // Closing the reader and writer also closes the shared NetworkStream, so the later
            // Close call repeats it.
            StreamReader.Close();
            StreamWriter.Close();
            NetworkStream.Close();
        }
    }
}
