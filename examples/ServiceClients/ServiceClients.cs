/*
 * Calls each client once and prints what comes back. First come the licence service's
 * FirstTimeConnect and RequestDownload. Next come the courier service's Connect, IsRequested and
 * GetRequest for issuer 1001. It then sends one mail through EmailClient and takes a message back
 * off the queue at the same path. Last, it writes two log lines. The service addresses are the
 * clients' own Url values, and the queue path comes from LanvitraUtil.
 */
using System;
using System.Messaging;
using Common;

namespace ServiceClients
{
	/// <summary>
	/// Example of the service clients and Common's queue and log, with the addresses and settings of
	/// ServiceClients.exe.config: MilaZo's licence service, ZalsaTra's courier service,
	/// EmailClient's queue and LogUtil's trace.
	/// </summary>
	internal class ServiceClients
	{
		private static int Main(string[] args)
		{
			MilaZo.LicenseWebService license = new MilaZo.LicenseWebService();
			Console.WriteLine("License service {0}", license.Url);
			Console.WriteLine("  FirstTimeConnect: {0}", license.FirstTimeConnect(new MilaZo.ConnectRequest()));
			MilaZo.DownloadRequest request = new MilaZo.DownloadRequest();
			request.EmailAddress = "ann@localhost";
			request.BririroID = 42;
			MilaZo.CustomerProfile profile = license.RequestDownload(request);
			Console.WriteLine("  RequestDownload: IsGoodState {0}, ErrorCode {1}, Message {2}",
				profile.IsGoodState, profile.ErrorCode, profile.Message);

			ZalsaTra.CourierService courier = new ZalsaTra.CourierService();
			Console.WriteLine("Courier service {0}", courier.Url);
			Console.WriteLine("  Connect: {0}", courier.Connect(1001));
			Console.WriteLine("  IsRequested: {0}", courier.IsRequested(1001));
			ZalsaTra.BririRoIdentity identity = new ZalsaTra.BririRoIdentity();
			identity.IssuerID = 1001;
			identity.FileID = 42;
			string message = "hello courier";
			// identity and message go by ref, so the values printed next are the ones the call
			// left in them, which may differ from 1001, 42 and "hello courier".
			ZalsaTra.GetRequestStatus status = courier.GetRequest(ref identity, "1.0", ref message);
			Console.WriteLine("  GetRequest: {0}, IssuerID {1}, FileID {2}, message {3}", status, identity.IssuerID,
				identity.FileID, message);

			Console.WriteLine("Email queue {0}", LanvitraUtil.QueuePath());
			EmailClient.GetInstance().SendMail(7, "ann@localhost", CustomerEmailLabels.REGISTRATION_LABEL, "welcome");
			using (MessageQueue queue = new MessageQueue(LanvitraUtil.QueuePath()))
			{
				// The formatter must list EmailSubstance, or the XML body cannot be turned back
				// into that type.
				queue.Formatter = new XmlMessageFormatter(new Type[] { typeof(EmailSubstance) });
				// Takes the first message in the queue, which is the one just sent only if the
				// queue held nothing before. Receive waits up to ten seconds and throws a
				// MessageQueueException when nothing arrives, and nothing here catches it.
				EmailSubstance substance = (EmailSubstance) queue.Receive(TimeSpan.FromSeconds(10)).Body;
				Console.WriteLine("  Read back: CustomerID {0}, EmailAddress {1}, Label {2}, EmailParameter {3}",
					substance.CustomerID, substance.EmailAddress, substance.Label, substance.EmailParameter);
			}
			try
			{
				// Only an ArgumentException is caught and printed here. Any other exception from
				// this call ends the program.
				EmailClient.GetInstance().SendMail(0, "ann@localhost", CustomerEmailLabels.REGISTRATION_LABEL);
			}
			catch (ArgumentException e)
			{
				Console.WriteLine("  Customer ID 0: {0}", e.Message);
			}

			LogUtil.LogLine("ServiceClients traced an information line", LogUtil.INFORMATION);
			LogUtil.LogLine("ServiceClients asks for support", LogUtil.SUPPORT);
			Console.WriteLine("Log lines written to {0}", System.Configuration.ConfigurationSettings.AppSettings["LogDir"]);
			// Mono's RabbitMQ messaging provider keeps its connection threads running after the queue is closed.
			Environment.Exit(0);
			return 0;
		}
	}
}
