// Stand-in for the courier server and the sender's LandaVan service, which cannot be had here:
//   mono LandaVanService.exe <LandaVanDir> <port>
// An HttpListener on 127.0.0.1:<port> answering SOAP 1.1 posts to /FC/D/AdvancedT.asmx (the path
// matched without case) in the wire format of the DownloadPage proxy: document/literal, wrapped,
// namespace http://tempuri.org/. Its answers are computed from the LandaVan folder through
// FendaLix.AccessDB and Common, and it keeps the ticket's records as the sender's service would.
// It also answers MilaZo's LicenseWebService.asmx as a licence server that always refuses, and
// ZalsaTra's CourierService.asmx as a plain stand-in whose answers come from the requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Common;
using DownloadPage;
using FendaLix.AccessDB;

namespace LandaVanService
{
	internal class LandaVanService
	{
		private const string SOAP = "http://schemas.xmlsoap.org/soap/envelope/";
		private const string TEMPURI = "http://tempuri.org/";
		private const string LICENSING = "https://licensing.example/webservices/";
		private const string TRANSFER = "https://transfer.example/webservices/";
		private const int MAX_BLOCKSIZE = 64 * 1024;

		private string m_conn;
		private int m_instID;
		private ulong m_issuerID;
		// The download record of each transfer, by the UniqueID its header handed out.
		private Dictionary<Guid, int> m_downloads = new Dictionary<Guid, int>();
		// The issuers that connected to the courier service.
		private HashSet<long> m_connected = new HashSet<long>();
		private static Dictionary<string, XmlSerializer> m_serializers = new Dictionary<string, XmlSerializer>();

		private static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.WriteLine("Usage: LandaVanService.exe <LandaVanDir> <port>");
				return 3;
			}
			string conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(args[0], "CFC.mdb");
			using (tblApplInstance inst = new tblApplInstance(conn, "LandaVanService"))
			{
				LandaVanService service = new LandaVanService();
				service.m_conn = conn;
				service.m_instID = inst.ApplicationInstanceID;
				service.m_issuerID = Convert.ToUInt64(new tblLandaVan(conn, inst.ApplicationInstanceID).LandaVan_ID);

				HttpListener listener = new HttpListener();
				listener.Prefixes.Add("http://127.0.0.1:" + args[1] + "/");
				listener.Start();
				Console.WriteLine("Serving {0} on port {1}", args[0], args[1]);
				while (true)
					service.Answer(listener.GetContext());
			}
		}

		private void Answer(HttpListenerContext context)
		{
			object response;
			int status = 200;
			try
			{
				string path = context.Request.Url.AbsolutePath.ToLower();
				XElement body = XDocument.Load(context.Request.InputStream)
					.Element(XName.Get("Envelope", SOAP)).Element(XName.Get("Body", SOAP));
				// Wrapped operations are named by the body's element, bare ones by the SOAP action.
				string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
				Console.WriteLine("{0} {1} {2}", DateTime.Now.ToString("HH:mm:ss"), path, action);
				if (path == "/fc/d/advancedt.asmx")
					response = AdvancedT((XElement) body.FirstNode);
				else if (path.EndsWith("/licensewebservice.asmx"))
					response = LicenseWebService((XElement) body.FirstNode);
				else if (path.EndsWith("/courierservice.asmx"))
					response = CourierService(action.Substring(action.LastIndexOf('/') + 1), body);
				else
					throw new FileNotFoundException("No service at " + path);
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				status = 500;
				response = new XElement(XName.Get("Fault", SOAP),
					new XElement("faultcode", "soap:Server"), new XElement("faultstring", e.Message));
			}
			XDocument envelope = new XDocument(new XElement(XName.Get("Envelope", SOAP),
				new XAttribute(XNamespace.Xmlns + "soap", SOAP),
				new XElement(XName.Get("Body", SOAP), response)));
			byte[] answer = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
			context.Response.StatusCode = status;
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.ContentLength64 = answer.Length;
			context.Response.OutputStream.Write(answer, 0, answer.Length);
			context.Response.Close();
		}

		/// <summary>
		/// The licence service (wrapped, namespace https://licensing.example/webservices/): a licence
		/// server, so it refuses every request.
		/// </summary>
		private XElement LicenseWebService(XElement operation)
		{
			string name = operation.Name.LocalName;
			XElement response = new XElement(XName.Get(name + "Response", LICENSING));
			switch (name)
			{
				case "FirstTimeConnect":
					response.Add(Write(name + "Result", MilaZo.IssuerRequestStatus.ISSUER_NOT_FOUND, LICENSING));
					break;
				case "RequestDownload":
					MilaZo.DownloadRequest request = Read<MilaZo.DownloadRequest>(Param(operation, "request_", LICENSING), LICENSING);
					MilaZo.CustomerProfile refused = new MilaZo.CustomerProfile();
					refused.IsGoodState = false;
					refused.ErrorCode = MilaZo.ErrorCodes.NOT_REGISTERED;
					refused.EmailAddress = request.EmailAddress;
					refused.Message = "No licence for " + request.EmailAddress + ": this licence server refuses every request.";
					response.Add(Write(name + "Result", refused, LICENSING));
					break;
				default:
					throw new NotSupportedException("No operation " + name);
			}
			return response;
		}

		/// <summary>
		/// The courier service (bare, namespace https://transfer.example/webservices/): its answers come
		/// from the requests it got.
		/// </summary>
		private XElement[] CourierService(string name, XElement body)
		{
			switch (name)
			{
				case "Connect":
					long issuer = XmlConvert.ToInt64((string) Param(body, "issuerID_", TRANSFER));
					m_connected.Add(issuer);
					return new[] { Write("ConnectResult", "Issuer " + issuer + " is connected.", TRANSFER) };
				case "IsRequested":
					byte waiting = m_connected.Contains(XmlConvert.ToInt64((string) Param(body, "issuerID_", TRANSFER)))
						? RequestWaitingStatus.HEATBEAT_SUCCESSFUL : RequestWaitingStatus.NOT_CONNECTED;
					return new[] { Write("IsRequestedResult", (short) waiting, TRANSFER) };
				case "GetRequest":
					ZalsaTra.BririRoIdentity identity = Read<ZalsaTra.BririRoIdentity>(Param(body, "bririRoID_", TRANSFER), TRANSFER);
					ZalsaTra.GetRequestStatus requested = m_connected.Contains(identity.IssuerID)
						? ZalsaTra.GetRequestStatus.REQUESTED : ZalsaTra.GetRequestStatus.NOT_CONNECTED;
					return new[] { Write("GetRequestResult", requested, TRANSFER), Write("bririRoID_", identity, TRANSFER),
						Write("message_", (string) Param(body, "message_", TRANSFER), TRANSFER) };
				default:
					throw new NotSupportedException("No operation " + name);
			}
		}

		private XElement AdvancedT(XElement operation)
		{
			string name = operation.Name.LocalName;
			XElement response = new XElement(XName.Get(name + "Response", TEMPURI));
			switch (name)
			{
				case "ReceiveFileHeader":
					BririRoIdentity asked = new BririRoIdentity();
					asked.StartBlockNumber = (int) (long) Param(operation, "startBlockNumber_");
					asked.TicketPassword = (string) Param(operation, "password_") ?? "";
					asked.IsInfoOnly = (bool) Param(operation, "infoOnly_");
					ReceiverSignature signature = Read<ReceiverSignature>(Param(operation, "signature_"));
					if (signature != null)
					{
						asked.ReceiverCustomerID = signature.ReceiverCustomerID;
						asked.ReceiverEmailAddress = signature.ReceiverEmailAddress;
					}
					BririRoKey key = new BririRoKey((string) Param(operation, "bririroParam_") ?? "");
					if (key.valid && key.fcid == m_issuerID && key.ftid <= int.MaxValue)
						asked.FileID = (long) key.ftid;
					response.Add(Write("ReceiveFileHeaderResult", FileHeader(asked)));
					break;
				case "ReceiveFileHeaderRetry":
					BririRoIdentity retry = Read<BririRoIdentity>(Param(operation, "bririRoID_"));
					FileHeader header = FileHeader(retry);
					response.Add(Write("ReceiveFileHeaderRetryResult", header), Write("bririRoID_", header.BririRoID));
					break;
				case "ReceiveBlock":
					response.Add(Write("ReceiveBlockResult", Block(Read<BririRoIdentity>(Param(operation, "bririRoID_")))));
					break;
				case "CompeteDownload":
					EndDownload(Read<BririRoIdentity>(Param(operation, "bririRoID_")), "Completed");
					break;
				case "CancelDownload":
					EndDownload(Read<BririRoIdentity>(Param(operation, "bririRoID_")), "Cancelled");
					break;
				default:
					throw new NotSupportedException("No operation " + name);
			}
			return response;
		}

		/// <summary>
		/// The header of the ticket the identity names (FileID is the ticket ID), or the error that
		/// stops its download. A header that is not for information only begins a download.
		/// </summary>
		private FileHeader FileHeader(BririRoIdentity identity)
		{
			FileHeader header = new FileHeader();
			header.FileHeaderVersion = (int) FileHeaderVersion.ORIGINAL_FILE_HEADER;
			header.ErrorCode = (int) ErrorCodes.SUCCESS;
			header.BririRoID = identity;
			identity.IssuerID = (long) m_issuerID;
			identity.PreviousUniqueID = identity.UniqueID;
			identity.UniqueID = Guid.NewGuid();

			tblBririRo.UpdateBririRoState(m_conn, m_instID);
			tblBririRo ticket = Ticket(identity);
			if (ticket == null)
				return Error(header, ErrorCodes.FT_NOTFOUND, "This BririRo does not exist.");
			switch (ticket.BririRoState_ID)
			{
				case "READY":
					break;
				case "EXPIRED":
					return Error(header, ErrorCodes.FT_EXPIRED, ticket.ExpiryDateTime.ToString());
				case "MAXSENT":
					return Error(header, ErrorCodes.FT_MAXED, "This BririRo has reached its maximum number of downloads.");
				case "PWLOCKED":
					return Error(header, ErrorCodes.FT_PWLOCKED, "This BririRo is password locked.");
				default:
					return Error(header, ErrorCodes.FT_CANCELED, "This BririRo is " + ticket.BririRoState_ID + ".");
			}
			FileInfo file = StoredFile(ticket);
			if (!file.Exists)
				return Error(header, ErrorCodes.FT_FILEMISSING, "The file of this BririRo is missing.");

			header.Name = new tblFile(m_conn, m_instID, ticket.File_ID).NameExt;
			header.Size = file.Length;
			long blockSize = BlockSize(file.Length);
			header.NumberOfBlocks = Math.Max(1, (file.Length + blockSize - 1) / blockSize);
			header.Description = ticket.Description;
			header.Signature = (ticket.FirstName + " " + ticket.LastName).Trim();
			header.ExpirationDate = ticket.ExpiryDateTime;
			header.IsPasswordProtected = ticket.DownloadPassword.Length > 0;
			header.MaxDownloadCount = ticket.MaxDownloads;
			header.DownloadCount = ticket.DownloadsCompleted;
			if (identity.IsInfoOnly)
				return header;

			if (identity.TicketPassword != ticket.DownloadPassword)
			{
				ticket.IncrementInvalidPwdCount(m_conn, m_instID);
				return Error(header, ErrorCodes.FT_INVALIDPWD, "The password is not correct.");
			}
			int download;
			if (m_downloads.TryGetValue(identity.PreviousUniqueID, out download))
				m_downloads.Remove(identity.PreviousUniqueID);
			else
			{
				ticket.IncrementDownloadsStarted(m_conn, m_instID);
				int holder = identity.ReceiverCustomerID > 0 ? (int) identity.ReceiverCustomerID : 1;
				download = new tblDownload(m_conn, m_instID, ticket.BririRo_ID, holder).Download_ID;
			}
			m_downloads[identity.UniqueID] = download;
			return header;
		}

		private static FileHeader Error(FileHeader header, ErrorCodes code, string message)
		{
			header.ErrorCode = (int) code;
			header.ErrorMessage = message;
			return header;
		}

		/// <summary>Block StartBlockNumber (numbered from 1) of the ticket's file.</summary>
		private BlockHeader Block(BririRoIdentity identity)
		{
			tblBririRo ticket = Ticket(identity);
			if (ticket == null || ticket.DownloadPassword != (identity.TicketPassword ?? ""))
				throw new UnauthorizedAccessException("No such BririRo download.");
			FileInfo file = StoredFile(ticket);
			long blockSize = BlockSize(file.Length);
			long offset = (identity.StartBlockNumber - 1) * blockSize;
			if (identity.StartBlockNumber < 1 || offset > file.Length)
				throw new ArgumentOutOfRangeException("StartBlockNumber");

			BlockHeader block = new BlockHeader();
			block.BlockNumber = identity.StartBlockNumber;
			block.DataSent = new byte[Math.Min(blockSize, file.Length - offset)];
			using (FileStream stream = file.OpenRead())
			{
				stream.Seek(offset, SeekOrigin.Begin);
				stream.Read(block.DataSent, 0, block.DataSent.Length);
			}
			block.Size = block.DataSent.Length;
			block.IsFileEnd = offset + block.Size >= file.Length;
			block.BririRoID = identity;
			return block;
		}

		private void EndDownload(BririRoIdentity identity, string state)
		{
			int download;
			if (!m_downloads.TryGetValue(identity.UniqueID, out download))
				return;
			m_downloads.Remove(identity.UniqueID);
			if (state == "Completed")
				tblBririRo.IncrementDownloadsCompleted(m_conn, m_instID, (int) identity.FileID);
			new tblDownload(m_conn, m_instID, download).DownloadState_ID = state;
		}

		private tblBririRo Ticket(BririRoIdentity identity)
		{
			if (identity.FileID <= 0 || identity.FileID > int.MaxValue)
				return null;
			try
			{
				return new tblBririRo(m_conn, m_instID, (int) identity.FileID);
			}
			catch (ApplicationException)
			{
				return null;
			}
		}

		private FileInfo StoredFile(tblBririRo ticket)
		{
			return new FileInfo(new tblFile(m_conn, m_instID, ticket.File_ID).SavedName);
		}

		/// <summary>
		/// The largest power-of-two multiple of 2048 bytes, up to 64KB, that is at most half the file,
		/// so that the receiver's SaveForm.CalBlockSize works out the same size from the file size and
		/// block count.
		/// </summary>
		private static long BlockSize(long fileSize)
		{
			long blockSize = 2048;
			while (blockSize < MAX_BLOCKSIZE && fileSize >= 4 * blockSize)
				blockSize *= 2;
			return blockSize;
		}

		private static object Param(XElement operation, string name, string ns = TEMPURI)
		{
			XElement element = operation.Element(XName.Get(name, ns));
			if (element == null)
				return null;
			switch (name)
			{
				case "startBlockNumber_":
					return XmlConvert.ToInt64(element.Value);
				case "infoOnly_":
					return XmlConvert.ToBoolean(element.Value);
				case "signature_":
				case "bririRoID_":
				case "request_":
					return element;
				default:
					return element.Value;
			}
		}

		private static T Read<T>(object element, string ns = TEMPURI) where T : class
		{
			XElement xml = element as XElement;
			if (xml == null)
				return null;
			using (XmlReader reader = xml.CreateReader())
				return (T) Serializer(typeof(T), xml.Name.LocalName, ns).Deserialize(reader);
		}

		private static XElement Write<T>(string name, T value, string ns = TEMPURI)
		{
			StringWriter text = new StringWriter();
			Serializer(typeof(T), name, ns).Serialize(text, value);
			return XElement.Parse(text.ToString());
		}

		// One serializer a type and element name: each new one builds an assembly.
		private static XmlSerializer Serializer(Type type, string name, string ns)
		{
			XmlSerializer serializer;
			if (!m_serializers.TryGetValue(type.FullName + " " + name, out serializer))
			{
				serializer = new XmlSerializer(type, new XmlRootAttribute(name) { Namespace = ns });
				m_serializers[type.FullName + " " + name] = serializer;
			}
			return serializer;
		}
	}
}
