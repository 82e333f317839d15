/*
 * Keeps one TCP connection to a reader in a static client that every ReaderService instance
 * shares; Connect opens it, IsConnected, GetStream and GetSocket expose it, and SendCommand writes
 * ASCII lines to it. Calls other than Connect and IsConnected expect a client to have been set
 * first.
 */
using System;
using System.Net.Sockets;
using System.Text;
using Selvaro.Mobile.Forms.Helpers;

namespace Selvaro.Mobile.Forms.Configuration
{
	public class ReaderService : IReaderService
	{
		static TcpClient client;
		readonly IAppManager appManager;

		public ReaderService(IAppManager appManager)
		{
			this.appManager = appManager;
		}

		public bool Connect(string ip, string port)
		{
			try
			{
				// A non-numeric port makes Convert.ToInt32 throw, and the catch then returns
				// false. A client left from an attempt that timed out is closed first.
				client?.Close();
				client = new TcpClient();
				// Waits at most 3000 ms for the connection; a timeout does not throw, so the
				// result comes from IsConnected.
				client.Client.BeginConnect(ip, Convert.ToInt32(port), null, null)
					.AsyncWaitHandle.WaitOne(3000, true);
				return IsConnected();
			}
			catch (Exception)
			{
				client.Client.Close();
				client = null;
				return false;
			}
		}

		public bool IsConnected()
		{
			return client != null && client.Connected;
		}

		public NetworkStream GetStream()
		{
			return client.GetStream();
		}

		public Socket GetSocket()
		{
			return client.Client;
		}

		public void NullClient()
		{
			client = null;
		}

		public void ShutdownClient()
		{
			try
			{
				client.Client.Shutdown(SocketShutdown.Both);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Each command ends with CR LF, and with doBeep a second "set do_beep" line follows; a
		/// logged command replaces the placeholder text or is appended, each followed by a blank
		/// line.
		/// </summary>
		public void SendCommand(string command, bool doBeep = true, bool shouldLog = true, bool shouldAlert = true)
		{
			byte[] data = Encoding.ASCII.GetBytes(command + "\r\n");
			client.Client.Send(data);

			if (doBeep)
			{
				byte[] beep = Encoding.ASCII.GetBytes("set do_beep\r\n");
				client.Client.Send(beep);
			}

			if (shouldLog && !appManager.AppState.BoardState.Paused)
			{
				if (appManager.AppState.BoardState.Log.Contains("Nothing logged yet."))
				{
					appManager.AppState.BoardState.Log = command + "\r\n\r\n";
				}
				else
				{
					appManager.AppState.BoardState.Log += command + "\r\n\r\n";
				}
			}

			if (shouldAlert)
			{
				DialogService.ShowSuccess("Command sent successfully.");
			}
		}
	}
}
