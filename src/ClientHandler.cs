using System.Net.Sockets;

namespace TalvoVik
{
	/// <summary>
	/// One connection from the phone's client.
	/// </summary>
	public class ClientHandler
	{
		private TcpClient client;

		private MainWin mainWin;

		public ClientHandler(TcpClient client, MainWin mainWin)
		{
			this.client = client;
			this.mainWin = mainWin;
		}

		public bool Alive
		{
			get { return false; }
		}

		public void Start()
		{
		}

		public void Stop()
		{
			this.client.Close();
		}
	}
}
