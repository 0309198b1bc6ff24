/*
 * Gathers activation analytics into a single lazily created record and sends it to an analytics
 * forwarder. Reading IsActive creates the record when the user takes part in software improvement.
 * The two RefreshDongleDeviceAnalytics overloads then fill in token, status and device details.
 * CollectAnalyticsData sends the record and clears it. So IsActive must be read before the Refresh
 * calls, or they do nothing.
 */
using DALRONORAnalytics;
using DALRONORAnalytics.Data;
using DALRONORDongle;
using SiSActivation.Logging;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
namespace TalveTor
{
	public class SiCActivationAnalyticsManager : DependencyObject
	{
		private static SiCActivationAnalyticsManager instance;

		public SiCActivationData AnalyticsData
		{
			get;
			private set;
		}

		public bool IsActive
		{
			get
			{
				// The record is created only when participation is enabled. Otherwise IsActive
				// stays false, and the Refresh and Collect methods return without effect.
				if (AnalyticsData == null && SiCGlobals.ParticipateInSoftwareImprovement())
				{
					this.createAnalyticsData();
				}
				return AnalyticsData != null;
			}
		}

		public static SiCActivationAnalyticsManager Instance
		{
			get
			{
				SiCActivationAnalyticsManager.InitInstance();
				return SiCActivationAnalyticsManager.instance;
			}
		}

		internal static void InitInstance()
		{
			// The object is created on the first call here or through Instance, and every later
			// access returns the same object.
			if (SiCActivationAnalyticsManager.instance == null)
			{
				SiCActivationAnalyticsManager.instance = new SiCActivationAnalyticsManager();
			}
		}

		private SiCActivationAnalyticsManager()
		{
		}

		~SiCActivationAnalyticsManager()
		{
		}

		internal void CollectAnalyticsData(bool sync)
		{
			if (this.AnalyticsData == null)
			{
				return;
			}
			// With an invalid token nothing is sent, and the record is kept as it is.
			if (this.AnalyticsData.token.token_status == SiCTokenData.TokenStatus.INVALID)
			{
				return;
			}
			// The task is only built here. Depending on sync, it runs either on the calling thread
			// or is started on the current task scheduler.
			Task task = new Task(delegate
			{
				LanreLixAnalytics lanrelixAnalytics = new LanreLixAnalytics();
				LanreLixBaseMessage lanrelixBaseMessage = new LanreLixBaseMessage
				{
					logtype = "licensemanager",
					actiontype = "activation",
					subtype = "license",
					data = this.AnalyticsData
				};
				lanrelixAnalytics.AddEntry(lanrelixBaseMessage);
				lanrelixAnalytics.Dump();
				lanrelixAnalytics.SendAnalyticsInfo(SiCGlobals.AnalyticsForwarderPath);
				// Clearing the record after sending means the next IsActive read starts a fresh
				// one, so each record is reported once.
				this.AnalyticsData = null;
			});
			if (sync)
			{
				task.RunSynchronously();
				return;
			}
			task.Start();
		}

		private void createAnalyticsData()
		{
			this.AnalyticsData = new SiCActivationData
			{
				manager_version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion
			};
		}

		internal void RefreshDongleDeviceAnalytics(SiCASDongle activationDongle, string activationReport, SiCActivationData.ActivationStatus activationStatus)
		{
			if (this.AnalyticsData != null && activationDongle != null)
			{
				this.AnalyticsData.activation_status = activationStatus;
				this.AnalyticsData.status_report = activationReport;
				this.updateDongleData(activationDongle);
			}
		}

		internal void RefreshDongleDeviceAnalytics(string licensekeyToActivate, string productTicketInfoToActivate, SiCASDongle activationDongle)
		{
			if (this.AnalyticsData != null && activationDongle != null)
			{
				this.AnalyticsData.token.code = licensekeyToActivate;
				this.AnalyticsData.token.name = productTicketInfoToActivate;
				this.updateDongleData(activationDongle);
			}
		}

		private void updateDongleData(SiCASDongle activationDongle)
		{
			this.AnalyticsData.device.count = SiCDongleDetectionManager.Instance.AllContainers.Count;
			// The serial numbers of the detected containers are joined with semicolons, and null
			// entries are skipped. For example, containers with serials 100 and 200 give
			// "100;200".
			this.AnalyticsData.device.array = "";
			SiCASDongle[] containers = SiCDongleDetectionManager.Instance.AllContainers.ToArray();
			for (int i = 0; i < containers.Length; i++)
			{
				SiCASDongle container = containers[i];
				if (container != null)
				{
					if (i > 0)
					{
						this.AnalyticsData.device.array += ";";
					}
					this.AnalyticsData.device.array += container.Serialnumber;
				}
			}
			this.AnalyticsData.device.status = (activationDongle.IsLocked ? "Locked" : "Ready");
			this.AnalyticsData.device.selected = activationDongle.Serialnumber.ToString();
			this.AnalyticsData.device.selected_fwversion = activationDongle.GetDongleFirmwareVersion().ToString();
			this.AnalyticsData.device.selected_iscmact = (activationDongle.IsActContainer ? 1 : 0);
			// When the product list is null or empty, product_count keeps the value it already
			// had.
			if (activationDongle.FirmCodeItems.Products != null && activationDongle.FirmCodeItems.Products.Count != 0)
			{
				this.AnalyticsData.device.product_count = activationDongle.FirmCodeItems.Products.Count;
			}
		}

		private static readonly SiCClassLogger log = new SiCClassLogger(MethodBase.GetCurrentMethod().DeclaringType);
	}
}
