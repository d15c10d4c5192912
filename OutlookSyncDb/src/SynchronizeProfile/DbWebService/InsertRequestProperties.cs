/*
 * Settings for the insert request: an XPath for the primary key and a stylesheet string, plus
 * query string and body overrides. These overrides pass straight through to the base members and
 * add only localized descriptions.
 */
using System;
using System.Xml.XPath;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.Localization;
using OutlookSyncDb.SynchronizeProfile.DbWebService.View;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    public class InsertRequestProperties : RequestProperties
    {
        [LocalizedDescription("InsertRequestProperties_PkRequestXPath")]
        public String PkRequestXPath { get; set; }

        [LocalizedDescription("InsertRequestProperties_XslStyleSheet")]
        public string XslStyleSheet { get; set; }

        [LocalizedDescription("InsertRequestProperties_QueryString")]
        public override NamedValueItemCollection QueryString
        {
            get { return base.QueryString; }
            set { base.QueryString = value; }
        }

        [LocalizedDescription("InsertRequestProperties_Body")]
        public override string Body
        {
            get { return base.Body; }
            set { base.Body = value; }
        }
    }
}
