/*
 * Stands in for an Outlook item by producing a fixed value for each requested property from its
 * declared type, without reading any store or holding any state. GetPropertyValue answers standard
 * fields by OutlookFieldType, and GetUserPropertyValue answers user-defined fields by
 * UserPropertyType. Every other member of IOutlookItem and IOutlookErrorItem throws
 * NotImplementedException. Code given this object can therefore only read property values; it
 * cannot save, delete, read attachments, or ask for identifiers, the subject or the read state.
 */
using System;
using System.Net.Http;
using OutlookSyncDb.SynchronizeProfile;
using System.Collections.Generic;
using System.Data;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.Log;

namespace OutlookSyncDb.Outlook
{
    public class OutlookDummyItem : IOutlookItem, IOutlookErrorItem
    {
        public IOutlookItem GetOccurrenceItem(int index)
        {
            throw new NotImplementedException();
        }

        public IOutlookItem GetDeletedOccurrenceItem(int index, DateTime originalStart)
        {
            throw new NotImplementedException();
        }

        public void DeleteRecurrences()
        {
            throw new NotImplementedException();
        }

        public string EntryID
        {
            get { throw new NotImplementedException(); }
        }

        public string SourceKey
        {
            get { throw new NotImplementedException(); }
        }

        public string ChangeKey
        {
            get { throw new NotImplementedException(); }
        }

        public IOutlookItem BaseItem
        {
            get { throw new NotImplementedException(); }
        }

        public bool? IsRead
        {
            get { throw new NotImplementedException(); }
        }

        public string ConvertedEMailMessageClass
        {
            get { throw new NotImplementedException(); }
        }

        public int GetAttachmentsHashCode()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<IAttachment> Attachments
        {
            get { throw new NotImplementedException(); }
        }

        public void SetAttachments(DataTable dataTable)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Picks a sample value from fieldProperties.DataType alone, so two fields of the same type
        /// get equal values. A String field returns its own FieldName, so a field named Subject
        /// reads as "Subject". Data types without a case give null.
        /// </summary>
        public object GetPropertyValue(OutlookFieldProperties fieldProperties)
        {
            switch (fieldProperties.DataType)
            {
                case OutlookFieldType.Integer:
                    // Integer, Long and Double return boxed literals, so the runtime types are
                    // Int32, Int32 and Double; callers unboxing must match these types.
                    return 1;
                case OutlookFieldType.Decimal:
                    return 1.1M;
                case OutlookFieldType.Boolean:
                    return true;
                case OutlookFieldType.String:
                    return fieldProperties.FieldName;
                case OutlookFieldType.Date:
                    return new DateTime(2000,1,1);
                case OutlookFieldType.Double:
                    return 1.2;
                case OutlookFieldType.Long:
                    return 2;
                case OutlookFieldType.DevExpressXML:
                case OutlookFieldType.Binary:
                case OutlookFieldType.DevExpressBlob:
                case OutlookFieldType.Var:
                case OutlookFieldType.AttendeesXML:
                case OutlookFieldType.CategoriesXML:
                    // These types have no fixed sample value here, so the field's configured
                    // DefaultValue is returned unchanged.
                    return fieldProperties.DefaultValue;
                case OutlookFieldType.DateOnly:
                    return new DateTime(2000, 1, 1);
                case OutlookFieldType.Time:
                    // Time fields get a noon value on a fixed base day, so only the time-of-day
                    // part carries meaning.
                    return new DateTime(1900, 1, 1, 12, 0, 0);
                default:
                    return null;
            }
        }

        public void SetPropertyValue(OutlookFieldProperties fieldProperties, object value)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Applies the same approach to user properties, keyed on UserPropertyType. Text returns
        /// the property's Name, olNumber and olInteger both return the int 1, olDuration returns
        /// the int 60, and olKeywords returns two entries separated by a semicolon.
        /// </summary>
        public object GetUserPropertyValue(UserFieldProperties userfieldProperties)
        {
            switch (userfieldProperties.Type)
            {
                case UserPropertyType.olText:
                    return userfieldProperties.Name;
                case UserPropertyType.olNumber:
                case UserPropertyType.olInteger:
                    return 1;
                case UserPropertyType.olDateTime:
                    return new DateTime(2000, 1, 1);
                case UserPropertyType.olYesNo:
                    return false;
                case UserPropertyType.olDuration:
                    return 60;
                case UserPropertyType.olKeywords:
                    return "Keyword1;Keyword2";
                case UserPropertyType.olPercent:
                    return 0.5;
                case UserPropertyType.olCurrency:
                    return 1.1M;
            }
            // Any UserPropertyType without a case above returns null instead of throwing.
            return null;            
        }


        public void SetUserPropertyValue(UserFieldProperties userfieldProperties, object value, UserPropertyAddMethod method)
        {
            throw new NotImplementedException();
        }

        public void Delete(DeleteFlag flag)
        {
            throw new NotImplementedException();
        }

        public void Save()
        {
            throw new NotImplementedException();
        }

        public string Subject
        {
            get { throw new NotImplementedException(); }
        }
    }
}
