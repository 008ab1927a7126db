/*
 * Runs a text console session: trace output goes to a log file, the user enters credentials, and a
 * Client connects. While the client reports Connected, each pass handles pending server messages
 * and sends one typed command. Any exception is reported at user level before the log closes.
 */
using System;
using System.IO;
using System.Diagnostics;
using Garravio.WyvernClient.Core;

namespace Garravio.WyvernClient.TextMode
{
    class Driver
    {
        [STAThread]
        static void Main(string[] args)
        {
            FileStream fs = new FileStream(@"C:\Temp\WyvernClient.log", FileMode.Create);
            Trace.Listeners.Add(new TextWriterTraceListener(fs));
            // Flushing after every trace write keeps the log complete up to a failure.
            Trace.AutoFlush = true;

            try
            {
                Client client = new Client(null);

                Console.Write("Enter Userid: ");
                string userId = Console.ReadLine().Trim();
                Console.Write("Enter Password: ");
                string password = Console.ReadLine().Trim();

                client.Connect(userId, password);
                while (client.State == ClientState.Connected)
                {
                    client.ProcessServerMessages();
                    Console.Write("Enter Command: ");
                    string command = Console.ReadLine()?.Trim();
                    // ReadLine returns null at end of input, which ends the session.
                    if (command == null) break;
                    client.SendCommand(command);
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (Exception e)
            {
                Reporter.Error(ErrorLevel.User, e.ToString());
            }

            // Reached after normal exit and after a caught exception, since the catch does not
            // rethrow.
            fs.Close();
        }
    }
}
