/*
 * Calls the licence and courier web services through their generated clients. EmailClient,
 * LanvitraUtil.QueuePath and LogUtil run inside throwaway application domains whose appSettings
 * Settings writes, so each test sees only the configuration it chose. Because the lambda runs in
 * the other domain, Settings.In passes one input in and one result out through domain data.
 */
using System;
using System.IO;
using System.Linq;
using System.Messaging;
using Common;
using Xunit;

namespace FrontEnd.Tests
{
	public class ServiceClientTests
	{
		[Fact]
		public void TheLicenceServiceRefuses()
		{
			using (LandaVanServiceHost host = new LandaVanServiceHost())
			{
				MilaZo.LicenseWebService license = new MilaZo.LicenseWebService();
				// Each web service sits beside AdvancedT.asmx under the same base URL.
				license.Url = host.Url.Replace("AdvancedT.asmx", "LicenseWebService.asmx");
				Assert.NotEqual(MilaZo.IssuerRequestStatus.SUCCESS, license.FirstTimeConnect(new MilaZo.ConnectRequest()));

				MilaZo.DownloadRequest request = new MilaZo.DownloadRequest();
				request.EmailAddress = "ann@localhost";
				MilaZo.CustomerProfile profile = license.RequestDownload(request);
				Assert.False(profile.IsGoodState);
				Assert.NotEqual(MilaZo.ErrorCodes.NO_ERROR, profile.ErrorCode);
				Assert.Equal("ann@localhost", profile.EmailAddress);
			}
		}

		[Fact]
		public void TheCourierServiceAnswersFromTheRequests()
		{
			using (LandaVanServiceHost host = new LandaVanServiceHost())
			{
				ZalsaTra.CourierService courier = new ZalsaTra.CourierService();
				courier.Url = host.Url.Replace("AdvancedT.asmx", "CourierService.asmx");
				// The issuer reads NOT_CONNECTED until Connect is called, and only afterwards does
				// IsRequested report a heartbeat, so the call order matters.
				Assert.Equal(RequestWaitingStatus.NOT_CONNECTED, courier.IsRequested(1001));
				Assert.Contains("1001", courier.Connect(1001));
				Assert.Equal(RequestWaitingStatus.HEATBEAT_SUCCESSFUL, courier.IsRequested(1001));

				ZalsaTra.BririRoIdentity identity = new ZalsaTra.BririRoIdentity();
				identity.IssuerID = 1001;
				identity.FileID = 42;
				string message = "hello courier";
				// GetRequest takes identity and message by ref, and the asserts require both to
				// come back unchanged.
				Assert.Equal(ZalsaTra.GetRequestStatus.REQUESTED, courier.GetRequest(ref identity, "1.0", ref message));
				Assert.Equal(42, identity.FileID);
				Assert.Equal("hello courier", message);
			}
		}
	}

	/// <summary>
	/// Runs a call in a new application domain whose configuration holds the given appSettings, as a
	/// program's .exe.config would; the call reads "input" and hands back "result" with SetData.
	/// </summary>
	internal static class Settings
	{
		/// <summary>
		/// QUEUE names the queue machine and label. LOG turns on debug tracing into
		/// /tmp/FrontEndTestLogs at InformationLevel 2 and names the mail server and admin that
		/// support lines go to.
		/// </summary>
		public const string QUEUE = "<add key='QueueMachine' value='localhost' /><add key='QueueLabel' value='FrontEndTests' />";
		public const string LOG = "<add key='LANDAVAN_DEBUG' value='true' /><add key='LogDir' value='/tmp/FrontEndTestLogs' />" +
			"<add key='InformationLevel' value='2' /><add key='SMTPServer' value='localhost' /><add key='SystemAdmin' value='admin@localhost' />";

		public static object In(string appSettings, object input, CrossAppDomainDelegate call)
		{
			string config = Path.GetTempFileName();
			File.WriteAllText(config, "<configuration><appSettings>" + appSettings + "</appSettings></configuration>");
			AppDomainSetup setup = new AppDomainSetup();
			// The new domain loads assemblies from the test's own directory, so the tested code
			// resolves there.
			setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
			setup.ConfigurationFile = config;
			AppDomain domain = AppDomain.CreateDomain("settings", null, setup);
			try
			{
				domain.SetData("input", input);
				domain.DoCallBack(call);
				// Returns whatever the callback stored with Result, or null if it stored nothing.
				return domain.GetData("result");
			}
			finally
			{
				// Runs even when the callback throws, so the domain is unloaded and the temp
				// config deleted on every path.
				AppDomain.Unload(domain);
				File.Delete(config);
			}
		}

		public static object Input
		{
			get { return AppDomain.CurrentDomain.GetData("input"); }
		}

		public static void Result(object result)
		{
			AppDomain.CurrentDomain.SetData("result", result);
		}
	}

	public class EmailClientTests
	{
		[Fact]
		public void SendMailQueuesASubstanceThatReadsBack()
		{
			string address = Guid.NewGuid().ToString("N") + "@localhost";
			object read = Settings.In(Settings.QUEUE, address, () =>
			{
				string to = (string) Settings.Input;
				EmailClient.GetInstance().SendMail(7, to, CustomerEmailLabels.REGISTRATION_LABEL, "welcome");
				using (MessageQueue queue = new MessageQueue(LanvitraUtil.QueuePath()))
				{
					queue.Formatter = new XmlMessageFormatter(new Type[] { typeof(EmailSubstance) });
					EmailSubstance substance;
					// The queue may hold other messages, so reading continues until the one for
					// this test's unique address; Receive throws if nothing arrives within 10
					// seconds.
					do
						substance = (EmailSubstance) queue.Receive(TimeSpan.FromSeconds(10)).Body;
					while (substance.EmailAddress != to);
					Settings.Result(substance.CustomerID + " " + substance.Label + " " + substance.EmailParameter);
				}
			});
			Assert.Equal("7 REG CONFIRM welcome", read);
		}

		[Fact]
		public void SendMailChecksItsArguments()
		{
			Settings.In(Settings.QUEUE, null, () =>
			{
				EmailClient client = EmailClient.GetInstance();
				// A customer ID of 0 is an argument error, and a null address or label is a
				// null-argument error.
				Assert.Throws<ArgumentException>(() => client.SendMail(0, "ann@localhost", "label"));
				Assert.Throws<ArgumentNullException>(() => client.SendMail(7, null, "label"));
				Assert.Throws<ArgumentNullException>(() => client.SendMail(7, "ann@localhost", null));
			});
		}

		[Fact]
		public void QueuePathTakesMachineAndLabelFromTheSettingsOrDefaults()
		{
			CrossAppDomainDelegate path = () => Settings.Result(LanvitraUtil.QueuePath());
			Assert.Equal(@"localhost\private$\FrontEndTests", Settings.In(Settings.QUEUE, null, path));
			// With empty settings the machine defaults to this host's name and the label to
			// LanvitraMail.
			Assert.Equal(System.Net.Dns.GetHostName() + @"\private$\LanvitraMail", Settings.In("", null, path));
		}
	}

	public class LogUtilTests
	{
		private static string TraceOf(string text)
		{
			// The trace file is picked by the test's unique text, since the folder can hold
			// several.
			return Directory.GetFiles("/tmp/FrontEndTestLogs").Select(File.ReadAllText).FirstOrDefault(t => t.Contains(text));
		}

		[Fact]
		public void LogLineWritesTheTraceFileAndASupportLineMailsTheAdmin()
		{
			string text = Guid.NewGuid().ToString("N");
			using (SmtpServer smtp = new SmtpServer())
			{
				Settings.In(Settings.LOG, text, () =>
				{
					LogUtil.LogLine("production " + Settings.Input, LogUtil.PRODUCTION);
					LogUtil.LogLine("support " + Settings.Input, LogUtil.SUPPORT);
				});
				// Waits for one mail: only the SUPPORT line goes to SystemAdmin through
				// SMTPServer.
				string mails = smtp.Mails(1);
				Assert.Contains("To: <admin@localhost>", mails);
				Assert.Contains("support " + text, mails);
			}
			string trace = TraceOf(text);
			Assert.Contains("*  Begin Trace for ", trace);
			// The "Trace at" prefix shows PRODUCTION traced at 3 and SUPPORT at 6.
			Assert.Contains("Trace at 3: production " + text, trace);
			Assert.Contains("Trace at 6: support " + text, trace);
		}

		[Fact]
		public void ALineBelowTheInformationLevelIsNotWritten()
		{
			string text = Guid.NewGuid().ToString("N");
			Settings.In(Settings.LOG, text, () =>
			{
				LogUtil.LogLine("information " + Settings.Input, LogUtil.INFORMATION);
				LogUtil.LogLine("warning " + Settings.Input, LogUtil.WARNING);
				// No mail server listens here: the support line is still only traced.
				LogUtil.LogLine("support " + Settings.Input, LogUtil.SUPPORT);
			});
			string trace = TraceOf(text);
			Assert.Contains("Trace at 2: warning " + text, trace);
			Assert.Contains("Trace at 6: support " + text, trace);
			// By the test's name, INFORMATION falls below InformationLevel 2 and is dropped, while
			// WARNING is traced at 2.
			Assert.DoesNotContain("information " + text, trace);
		}
	}
}
