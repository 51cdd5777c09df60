// Stand-in for the promotion server, which can't be had here: on this machine's loopback it answers
// a GET for any host name with the file of that path from a folder. A proxy setting such as
// http_proxy=http://127.0.0.1:8089 sends the code's fixed host to it.
using System.Net;
using System.Net.Sockets;
using System.Text;

public class FileServer : IDisposable
{
	readonly TcpListener listener;
	readonly string folder;

	public FileServer(string folder, int port)
	{
		this.folder = folder;
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(Serve);
	}

	public int port => ((IPEndPoint)listener.LocalEndpoint).Port;

	async Task Serve()
	{
		while (true)
		{
			using TcpClient client = await listener.AcceptTcpClientAsync();
			NetworkStream stream = client.GetStream();
			StreamReader reader = new StreamReader(stream);
			// A proxy request names the whole URL: "GET http://host/path HTTP/1.1".
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine()))
			{
			}
			string path = request.Length == 3 && request[0] == "GET" ? Path.Join(folder, Uri.UnescapeDataString(new Uri(new Uri("http://host/"), request[1]).AbsolutePath)) : "";
			byte[] body = File.Exists(path) ? File.ReadAllBytes(path) : null;
			string status = body == null ? "404 Not Found" : "200 OK";
			body ??= new byte[0];
			await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
			await stream.WriteAsync(body);
		}
	}

	public void Dispose()
	{
		listener.Stop();
	}
}
