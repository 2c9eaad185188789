// Stand-in for the vendor's Xceed.Compression library, which no package registry serves.
// Only the members that Common.Compress calls, compressing for real with raw deflate
// (System.IO.Compression). The licence key is only stored: nothing makes or checks one.
using System;
using System.IO;
using System.IO.Compression;

namespace Xceed.Compression
{
	public enum CompressionMethod
	{
		Deflated
	}

	public enum CompressionLevel
	{
		Normal,
		Highest
	}

	public class CompressionException : Exception
	{
		public CompressionException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	public sealed class Licenser
	{
		private static string m_licenseKey;

		public static string LicenseKey
		{
			get { return m_licenseKey; }
			set { m_licenseKey = value; }
		}
	}

	public sealed class QuickCompression
	{
		public static byte[] Compress(byte[] buffer, CompressionMethod method, CompressionLevel level)
		{
			return Compress(buffer, 0, buffer.Length, method, level);
		}

		public static byte[] Compress(byte[] buffer, int offset, int count, CompressionMethod method, CompressionLevel level)
		{
			MemoryStream output = new MemoryStream();
			using (DeflateStream deflate = new DeflateStream(output, System.IO.Compression.CompressionLevel.Optimal, true))
			{
				deflate.Write(buffer, offset, count);
			}
			return output.ToArray();
		}

		public static byte[] Decompress(byte[] buffer, CompressionMethod method)
		{
			try
			{
				MemoryStream output = new MemoryStream();
				using (DeflateStream inflate = new DeflateStream(new MemoryStream(buffer), CompressionMode.Decompress))
				{
					inflate.CopyTo(output);
				}
				return output.ToArray();
			}
			catch (Exception e)
			{
				throw new CompressionException("The data is not valid deflate data.", e);
			}
		}
	}
}
