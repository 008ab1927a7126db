/*
 * A line-based TCP client. Connect opens a socket to the host on port 4000 and sends the user id
 * and password as newline-terminated lines. After that, SendCommand writes further lines, and
 * ProcessServerMessages prints any waiting server text without blocking. Connect must run first,
 * because the other two methods use its socket.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Text;

namespace Garravio.WyvernClient.Core
{
    enum ClientState
    {
        Disconnected,
        Connected
    }

    enum ErrorLevel
    {
        User
    }

    static class Reporter
    {
        public static void Error(ErrorLevel level, string message)
        {
            // The level name becomes the trace category.
            Trace.WriteLine(message, level.ToString());
            Console.Error.WriteLine(message);
        }
    }

    class Client
    {
        string _host;
        Socket _socket;

        public ClientState State { get; private set; }

        public Client(string host)
        {
            // A null host falls back to localhost for Connect.
            _host = host ?? "localhost";
        }

        public void Connect(string userId, string password)
        {
            _socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
            _socket.Connect(_host, 4000);
            SendCommand(userId);
            // The password is written directly rather than through SendCommand, so it is not
            // traced.
            _socket.Send(Encoding.UTF8.GetBytes(password + "\n"));
            State = ClientState.Connected;
        }

        public void ProcessServerMessages()
        {
            byte[] buffer = new byte[4096];
            // A zero timeout makes Poll return at once, so only data already waiting is read;
            // callers must call again later.
            while (_socket.Poll(0, SelectMode.SelectRead))
            {
                int count = _socket.Receive(buffer);
                // A zero-byte receive means the server closed the connection.
                if (count == 0)
                {
                    State = ClientState.Disconnected;
                    return;
                }
                string text = Encoding.UTF8.GetString(buffer, 0, count);
                Trace.Write("Received: " + text);
                Console.Write(text);
            }
        }

        public void SendCommand(string command)
        {
            Trace.WriteLine("Sent: " + command);
            _socket.Send(Encoding.UTF8.GetBytes(command + "\n"));
        }
    }
}
