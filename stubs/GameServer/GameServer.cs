// Stand-in for the game's HTTP report and activation server (not reachable here): a small listener on 127.0.0.1
// that keeps every request posted to it (path and body) and refuses every activation code.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class GameServer
{
	public class Post
	{
		public string path;
		public string body;
		public int status;
	}

	private static HttpListener _listener;
	private static List<Post> _posts = new List<Post>();

	/// <summary>Starts listening on the port (0: a free one) and returns the base URL, ending in "/".</summary>
	public static string Start(int port = 0)
	{
		if (port == 0)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		string url = "http://127.0.0.1:" + port + "/";
		lock (_posts)
		{
			_posts.Clear();
		}
		_listener = new HttpListener();
		_listener.Prefixes.Add(url);
		_listener.Start();
		HttpListener listener = _listener;
		Thread thread = new Thread(() => _Serve(listener));
		thread.IsBackground = true;
		thread.Start();
		return url;
	}

	public static void Stop()
	{
		if (_listener != null)
		{
			_listener.Close();
			_listener = null;
		}
	}

	/// <summary>What was posted so far, oldest first.</summary>
	public static Post[] posts
	{
		get
		{
			lock (_posts)
			{
				return _posts.ToArray();
			}
		}
	}

	private static void _Serve(HttpListener listener)
	{
		while (true)
		{
			try
			{
				_Answer(listener.GetContext());
			}
			catch (System.Exception)
			{
				// The listener stopped (the program is ending), maybe while a post was being answered.
				if (!listener.IsListening)
				{
					return;
				}
			}
		}
	}

	private static void _Answer(HttpListenerContext context)
	{
		Post post = new Post();
		post.path = context.Request.Url.AbsolutePath;
		using (StreamReader reader = new StreamReader(context.Request.InputStream))
		{
			post.body = reader.ReadToEnd();
		}
		// Every activation code is refused; reports are taken.
		bool activation = post.path.StartsWith("/activation");
		post.status = activation ? 403 : 200;
		lock (_posts)
		{
			_posts.Add(post);
		}
		byte[] answer = System.Text.Encoding.UTF8.GetBytes(activation ? "{\"result\":\"refused\"}" : "{\"result\":\"ok\"}");
		context.Response.StatusCode = post.status;
		context.Response.OutputStream.Write(answer, 0, answer.Length);
		context.Response.Close();
	}
}
