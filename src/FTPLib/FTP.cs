using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace LANTERIX.FTPLib
{
    /// <summary>
    /// A plain FTP client: log in, upload one stream block by block over a passive data
    /// connection, and log out.
    /// </summary>
    public class FTP
    {
        private const int Port = 21;
        private const int BlockSize = 4096;

        private string server;
        private string user;
        private string password;

        private TcpClient control;
        private StreamReader reader;
        private TcpClient data;
        private Stream upload;

        public FTP(string server, string user, string password)
        {
            this.server = server;
            this.user = user;
            this.password = password;
        }

        /// <summary>
        /// Opens the control connection and logs in; a refused login throws with the server's reply.
        /// </summary>
        public void Connect()
        {
            control = new TcpClient(server, Port);
            control.ReceiveTimeout = 30000;
            reader = new StreamReader(control.GetStream(), Encoding.ASCII);
            Expect(ReadReply(), 220);
            string reply = SendCommand("USER " + user);
            if (reply.StartsWith("331"))
            {
                reply = SendCommand("PASS " + password);
            }
            Expect(reply, 230);
        }

        /// <summary>
        /// Sets binary mode, opens a passive data connection and starts the transfer. With resume,
        /// an existing remote file is appended to from its current size on.
        /// </summary>
        public void OpenUpload(Stream stream, string remoteFileName, bool resume)
        {
            upload = stream;
            Expect(SendCommand("TYPE I"), 200);
            string command = "STOR ";
            if (resume)
            {
                string size = SendCommand("SIZE " + remoteFileName);
                if (size.StartsWith("213"))
                {
                    upload.Seek(long.Parse(size.Substring(4).Trim()), SeekOrigin.Begin);
                    command = "APPE ";
                }
            }
            string pasv = SendCommand("PASV");
            Expect(pasv, 227);
            Match m = Regex.Match(pasv, @"(\d+),(\d+),(\d+),(\d+),(\d+),(\d+)");
            string host = string.Join(".", m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value);
            data = new TcpClient(host, int.Parse(m.Groups[5].Value) * 256 + int.Parse(m.Groups[6].Value));
            string reply = SendCommand(command + remoteFileName);
            if (!reply.StartsWith("150") && !reply.StartsWith("125"))
            {
                data.Close();
                throw new IOException("FTP upload refused: " + reply);
            }
        }

        /// <summary>
        /// Sends the next block and returns its size; returns 0 once the stream is done, after the
        /// data connection is closed and the server has confirmed the transfer.
        /// </summary>
        public long DoUpload()
        {
            byte[] buffer = new byte[BlockSize];
            int count = upload.Read(buffer, 0, buffer.Length);
            if (count > 0)
            {
                data.GetStream().Write(buffer, 0, count);
                return count;
            }
            data.Close();
            Expect(ReadReply(), 226);
            return 0;
        }

        public void Disconnect()
        {
            SendCommand("QUIT");
            control.Close();
        }

        private string SendCommand(string command)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(command + "\r\n");
            control.GetStream().Write(bytes, 0, bytes.Length);
            return ReadReply();
        }

        /// <summary>
        /// Reads one reply and gives its last line; a multi-line reply ends with the line that
        /// repeats its code followed by a blank.
        /// </summary>
        private string ReadReply()
        {
            string line = reader.ReadLine();
            if (line != null && line.Length > 3 && line[3] == '-')
            {
                string end = line.Substring(0, 3) + " ";
                while (line != null && !line.StartsWith(end))
                {
                    line = reader.ReadLine();
                }
            }
            if (line == null) throw new IOException("FTP server closed the connection.");
            return line;
        }

        private static void Expect(string reply, int code)
        {
            if (!reply.StartsWith(code.ToString()))
            {
                throw new IOException("FTP server replied: " + reply);
            }
        }
    }
}
