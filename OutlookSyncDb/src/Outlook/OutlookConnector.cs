/*
 * Chooses an Outlook backend once from the profile's logon method, either EWS or RDO, and forwards
 * item lookup and creation to it.
 */
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Outlook
{
	internal class OutlookConnector : IOutlookConnector
	{
		private IOutlookConnector connector;
		private Profile profile;

		public OutlookConnector(Profile profile)
		{
			this.profile = profile;
			// Any logon method other than the Exchange Web Service one falls to RDO.
			if (profile.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon) {
				connector = new Ews.EwsConnector(profile);
			} else {
				connector = new Rdo.RdoConnector(profile);
			}
		}

		public void LogoffSession()
		{
			// Only the RDO backend has a session to close; for EWS this does nothing.
			if (IsRdoConnector) {
				((Rdo.RdoConnector)connector).Logoff();
			}
		}

		public bool IsRdoConnector {
			get { return connector is Rdo.RdoConnector; }
		}

		public IOutlookItem GetOutlookItem(IAnalysisItem item)
		{
			return connector.GetOutlookItem(item);
		}

		public IOutlookItem AddOutlookItem(string messageClass)
		{
			return connector.AddOutlookItem(messageClass);
		}

	}
}
