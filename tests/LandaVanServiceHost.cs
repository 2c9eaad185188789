/*
 * Starts the LandaVan service as a child process on a free loopback port over a new
 * LandaVanFolder, and waits until the port answers. It makes tickets through MakeFT.exe and reads
 * back the stored file behind a ticket. Dispose kills the process and waits for its exit before
 * disposing the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace FrontEnd.Tests
{
	/// <summary>
	/// A LandaVan folder whose courier server is stubs/LandaVanService, started on a free loopback port.
	/// </summary>
	public class LandaVanServiceHost : IDisposable
	{
		public readonly LandaVanFolder Folder;
		public readonly string Url;
		private readonly Process process;

		public LandaVanServiceHost()
		{
			// Binding port 0 lets the system pick a free port, which is released at once so the
			// service can bind it.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint) free.LocalEndpoint).Port;
			free.Stop();
			Folder = new LandaVanFolder("http://127.0.0.1:" + port + "/FC/D/");
			Url = "http://127.0.0.1:" + port + "/fc/d/AdvancedT.asmx";

			ProcessStartInfo info = new ProcessStartInfo("mono",
				"\"" + Path.Combine(LandaVanFolder.Root, "bin", "LandaVanService.exe") + "\" \"" + Folder.Dir + "\" " + port);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			process = Process.Start(info);
			// Output is redirected and read with an empty handler so the child's standard output
			// keeps being drained.
			process.OutputDataReceived += (s, e) => { };
			process.BeginOutputReadLine();
			SmtpServer.WaitForPort(port, "The LandaVan service");
		}

		/// <summary>A ticket made by MakeFT on a new file of the given size: its ID and link.</summary>
		public int Ticket(string name, int size, out string link, params string[] advanced)
		{
			byte[] data = new byte[size];
			// Seeding with the size makes equal-sized files identical from run to run.
			new Random(size).NextBytes(data);
			string file = Folder.NewFile(name, "");
			File.WriteAllBytes(file, data);
			string[] args = advanced.Length == 0
				? new[] { Folder.Dir, file, "Ticket for " + name }
				: new[] { "-a", Folder.Dir, file, "Ticket for " + name }.Concat(advanced).ToArray();
			string printed = LandaVanFolder.Program("MakeFT.exe", args).Item2;
			// Only the last printed line counts, and it must read as the ticket ID, a space, then
			// the link.
			string[] last = printed.Trim().Split('\n');
			string[] parts = last[last.Length - 1].Trim().Split(' ');
			link = parts[1];
			return int.Parse(parts[0]);
		}

		public byte[] Original(int ticket)
		{
			return File.ReadAllBytes(Folder.FileOf(Folder.Ticket(ticket).File_ID).SavedName);
		}

		public void Dispose()
		{
			process.Kill();
			process.WaitForExit();
			Folder.Dispose();
		}
	}
}
