using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FrontEnd.Tests
{
	/// <summary>
	/// Debian's python3-aiosmtpd on localhost:25, where System.Web.Mail sends; it prints each mail.
	/// </summary>
	public class SmtpServer : IDisposable
	{
		private readonly Process process;
		private readonly StringBuilder printed = new StringBuilder();

		public SmtpServer()
		{
			ProcessStartInfo info = new ProcessStartInfo("/usr/bin/python3",
				"-u -m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Debugging stdout");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			process = Process.Start(info);
			process.OutputDataReceived += (s, e) => { lock (printed) printed.AppendLine(e.Data); };
			process.BeginOutputReadLine();
			WaitForPort(25, "The SMTP server");
		}

		/// <summary>Waits until a server listens on the loopback port.</summary>
		public static void WaitForPort(int port, string server)
		{
			for (int i = 0; i < 100; i++)
			{
				try
				{
					new TcpClient("127.0.0.1", port).Close();
					return;
				}
				catch (SocketException)
				{
					Thread.Sleep(100);
				}
			}
			throw new InvalidOperationException(server + " did not start.");
		}

		/// <summary>What the server printed once it holds the given number of mails.</summary>
		public string Mails(int count)
		{
			for (int i = 0; i < 100; i++)
			{
				lock (printed)
				{
					string text = printed.ToString();
					if (text.Split(new[] { "END MESSAGE" }, StringSplitOptions.None).Length > count)
						return text;
				}
				Thread.Sleep(100);
			}
			lock (printed)
				return printed.ToString();
		}

		public void Dispose()
		{
			process.Kill();
			process.WaitForExit();
		}
	}
}
