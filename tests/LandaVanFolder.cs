/*
 * Builds a throwaway installation for tests. The constructor runs the schema script into a unique
 * temp folder and points an OLE DB connection string at its database. Helpers create input files,
 * read records back through a "Tests" instance, and run the bin programs under Mono and capture
 * what they print. Dispose removes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using FendaLix.AccessDB;

namespace FrontEnd.Tests
{
	/// <summary>
	/// A LandaVan installation folder made by the schema script in a temp dir, and the programs
	/// in bin/ run from their start.
	/// </summary>
	public class LandaVanFolder : IDisposable
	{
		/// <summary>
		/// Two levels up from the test assembly's folder is taken as the repository root.
		/// </summary>
		public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));

		public readonly string Dir;
		public readonly string Conn;

		public LandaVanFolder(string courierServer = "http://127.0.0.1:8080/FC/D/")
		{
			// Dir ends with "/", so Conn and Store append names to it directly.
			Dir = Path.Combine(Path.GetTempPath(), "landavan" + Guid.NewGuid().ToString("N")) + "/";
			Conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Dir + "CFC.mdb";
			Run("bash", Path.Combine(Root, "FendaLix.AccessDB", "make-landavan.sh"), Dir, courierServer);
		}

		public string Store
		{
			get { return Dir + "Store"; }
		}

		public string NewFile(string name, string text)
		{
			// Each file gets its own new folder, so the same name can be used twice without a
			// clash.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(path);
			path = Path.Combine(path, name);
			File.WriteAllText(path, text);
			return path;
		}

		public tblBririRo Ticket(int id)
		{
			using (tblApplInstance inst = new tblApplInstance(Conn, "Tests"))
				return new tblBririRo(Conn, inst.ApplicationInstanceID, id);
		}

		public tblFile FileOf(int fileId)
		{
			using (tblApplInstance inst = new tblApplInstance(Conn, "Tests"))
				return new tblFile(Conn, inst.ApplicationInstanceID, fileId);
		}

		/// <summary>Runs a program of bin/ under Mono: its exit code and what it printed.</summary>
		public static Tuple<int, string> Program(string exe, params string[] args)
		{
			return Run("mono", new[] { Path.Combine(Root, "bin", exe) }.Concat(args).ToArray());
		}

		public static Tuple<int, string> Run(string file, params string[] args)
		{
			// Each argument is wrapped in double quotes, and any quote inside it is
			// backslash-escaped.
			ProcessStartInfo info = new ProcessStartInfo(file, string.Join(" ", args.Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")));
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			using (Process process = Process.Start(info))
			{
				// Standard output is read to its end before waiting, so a full pipe cannot stall
				// the child.
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return Tuple.Create(process.ExitCode, output);
			}
		}

		public void Dispose()
		{
			try
			{
				// File attributes are reset to Normal first so that read-only files do not stop
				// the delete. An IOException leaves the folder in place.
				foreach (string file in Directory.GetFiles(Dir, "*", SearchOption.AllDirectories))
					File.SetAttributes(file, FileAttributes.Normal);
				Directory.Delete(Dir, true);
			}
			catch (IOException)
			{
			}
		}
	}
}
