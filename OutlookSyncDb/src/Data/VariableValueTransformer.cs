/*
 * Replaces any synchronized value with a value read from the running environment, in both
 * directions: the current Windows user name, with or without domain, or the current time. The
 * constructor falls back to a default parameter. Both conversion methods ignore their input and
 * call one resolver, which reads the value again on each call.
 */
using System;
using System.Security.Principal;
using OutlookSyncDb;
using OutlookSyncDb.Data;

namespace OutlookSyncDb.Data
{
    class VariableValueTransformer : ITransformer
    {
        private VariableValueParameter parameter;

        #region ITransformer Members

        public BaseParameter GetDefaultParameter()
        {
            return new VariableValueParameter();
        }

        #endregion

        public VariableValueTransformer(VariableValueParameter parameter)
        {
            if (parameter != null)
            {
                this.parameter = parameter;
            }
            else
            {
                this.parameter = (VariableValueParameter)GetDefaultParameter();
            }
        }

        #region ITransformer Members

        public object FromDbToOutlookValue(object value)
        {
            return getVariableValue();
        }

        #endregion

        #region ITransformer Members

        public object FromOutlookToDbValue(object value)
        {
            return getVariableValue();
        }

        #endregion

        private object getVariableValue()
        {
            switch (parameter.Kind)
            {
                case VariableValueType.Username:
                    using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                    {
                        return identity.Name.Substring(identity.Name.IndexOf("\\")+1);
                    }
                case VariableValueType.DomainAndUsername:
                    using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                    {
                        return identity.Name;
                    }
                case VariableValueType.CurrentTime:
                    return DateTime.Now;
                case VariableValueType.CurrentTimeUnixTime:
                    // Local now is converted to UTC before it goes to the helper, whereas
                    // CurrentTime returns local time.
                    return UnixTimeHelper.DateTimeToUnixTimeStamp(DateTime.Now.ToUniversalTime());
                default:
                    return null;
            }
        }
    }
}
