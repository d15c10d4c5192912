/*
 * Copies one mapped field value onto the wrapped Exchange item, choosing the target by Outlook
 * item type and field name. Many names set a typed EWS property or an extended property at once.
 * Others are only buffered in fields that later cases or SaveInternal read: the sender and
 * on-behalf-of parts, the e-mail entry updaters, the recurrence info, the time zones, the
 * online-meeting flag and the left half of the subject. The caller's field order therefore
 * matters, for example AllDayEvent and StartTimeZone before Start, Start before Duration, and
 * SubjectLeft before SubjectRight. Names a branch does not list are ignored for that item type.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Net.Mail;
using DevExpress.XtraEditors.DXErrorProvider;
using System.IO;
using System.Data.OleDb;
using System.Data;
using Infralution.Licensing;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Log;
using System.Linq.Expressions;
using System.Linq;
using System.Xml.Linq;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.Data;
using System.Runtime.CompilerServices;
using System.Collections;
using Exx = Microsoft.Exchange.WebServices;
using ExD = Microsoft.Exchange.WebServices.Data;
using System.Threading.Tasks;
using OutlookSyncDb.Common;


namespace OutlookSyncDb.Ews {
	public partial class EwsItem : IOutlookItem, IOutlookErrorItem {

		/// <summary>
		/// Called once per mapped field. Apart from the picture cases, failures propagate, for
		/// example an unknown time zone id or a value that Convert cannot turn into the needed
		/// type.
		/// </summary>
		public void SetPropertyValue(OutlookFieldProperties fieldProperties, Object value) {
			string fieldPropName = fieldProperties.FieldName;
			int itemType = fieldProperties.ItemType;
			switch (itemType) {
				// Contact names run through two switches in turn, and each name appears in at most
				// one of them.
				case (int)OutlookItemType.olContactItem:
					switch (fieldPropName) {
						case "RefId":
							// An empty id removes the extended property, so no old reference stays
							// on the item.
							string itemId = getValidXmlString(value);
							if (!string.IsNullOrEmpty(itemId)) {
								item.SetExtendedProperty(GetPropertyDefinition(fieldProperties), itemId);
							} else {
								item.RemoveExtendedProperty(GetPropertyDefinition(fieldProperties));
							}
							break;
						case "ContactPicturePath":
							try {
								string picturePath = getValidXmlString(value);
								// The image at the path is scaled into a thumbnail in a new
								// temporary file, whose path is kept in pictureTempPath so it can
								// be deleted after the save. The source path itself is stored in
								// the field's extended property.
								if (!string.IsNullOrEmpty(picturePath)) {
									pictureTempPath = Path.GetTempFileName();
									using (var orgBitmap = new System.Drawing.Bitmap(picturePath)) {
										FileHelpers.CreateThumbnailBitmap(orgBitmap, pictureTempPath);
									}
									// On an existing item that already has a picture, the old
									// picture is removed before the new one is attached.
									if (!item.IsNew && hasPicture(item)) {
										((ExD.Contact)item).RemoveContactPicture();
									}
									((ExD.Contact)item).SetContactPicture(pictureTempPath);
									item.SetExtendedProperty(GetPropertyDefinition(fieldProperties), picturePath);
								} else {
									// An empty path removes the picture and the stored path
									// property, but only when the item had a picture.
									if (!item.IsNew && hasPicture(item)) {
										((ExD.Contact)item).RemoveContactPicture();
										item.RemoveExtendedProperty(GetPropertyDefinition(fieldProperties));
									}
								}
							} catch (Exception ex) {
								// Any image error is logged as a contact-picture warning and not
								// rethrown, so the item's remaining fields are still set.
								profile.LogWriter.WriteWithRef(Resources.ImportPictureError, ex, EventIdType.ContactPicturePathWarning);
							}
							break;
						case "ContactPicturePathEntry":
							string picturePathEntry = getValidXmlString(value);
							if (!string.IsNullOrEmpty(picturePathEntry)) {
								item.SetExtendedProperty(GetPropertyDefinition(fieldProperties), picturePathEntry);
							} else {
								item.RemoveExtendedProperty(GetPropertyDefinition(fieldProperties));
							}
							break;
						case "ContactPicture":
							try {
								if (value != null) {
									// The raw bytes are copied into a stream and rewound to
									// position 0 so Bitmap reads the image from its start. A value
									// that is not a byte array fails the cast and lands in the
									// logged catch below.
									using (MemoryStream s = new MemoryStream()) {
										byte[] bytes = (byte[])value;
										s.Write(bytes, 0, bytes.Length);
										s.Position = 0;
										pictureTempPath = Path.GetTempFileName();
										using (var orgBitmap = new System.Drawing.Bitmap(s)) {
											FileHelpers.CreateThumbnailBitmap(orgBitmap, pictureTempPath);
										}
										if (!item.IsNew && hasPicture(item)) {
											((ExD.Contact)item).RemoveContactPicture();
										}

										((ExD.Contact)item).SetContactPicture(pictureTempPath);
									}
								} else {
									// A null value removes an existing picture; there is no path
									// property to clear in this case.
									if (!item.IsNew && hasPicture(item)) {
										((ExD.Contact)item).RemoveContactPicture();
									}
								}
							} catch (Exception ex) {
								profile.LogWriter.WriteWithRef(Resources.ImportPictureError, ex, EventIdType.ContactPicturePathWarning);
							}
							break;
						#region other Contact
						case "Anniversary":
							((ExD.Contact)item).WeddingAnniversary = getNullableDate(value);
							break;
						case "AssistantName":
							((ExD.Contact)item).AssistantName = getValidXmlString(value);
							break;
						case "Birthday":
							((ExD.Contact)item).Birthday = getNullableDate(value);
							break;
						case "Children":
							string childrenStr = value as string;
							// Children arrive as one ';'-separated string, so "Ann;Ben" becomes
							// two entries; empty input clears the list.
							if (!string.IsNullOrEmpty(childrenStr)) {
								string[] childrenArray = childrenStr.Split(';');
								((ExD.Contact)item).Children = new ExD.StringList(childrenArray);
							} else {
								((ExD.Contact)item).Children = null;
							}
							break;
						case "CompanyName":
							((ExD.Contact)item).CompanyName = getValidXmlString(value);
							break;
						case "Department":
							((ExD.Contact)item).Department = getValidXmlString(value);
							break;
						case "FileAs":
							((ExD.Contact)item).FileAs = getValidXmlString(value);
							break;
						case "FileUnderId":
							((ExD.Contact)item).FileAsMapping = (ExD.FileAsMapping)Convert.ToInt32(value);
							break;
						case "FirstName":
							((ExD.Contact)item).GivenName = getValidXmlString(value);
							break;
						case "Initials":
							((ExD.Contact)item).Initials = getValidXmlString(value);
							break;
						case "JobTitle":
							((ExD.Contact)item).JobTitle = getValidXmlString(value);
							break;
						case "LastName":
							((ExD.Contact)item).Surname = getValidXmlString(value);
							break;
						case "MiddleName":
							((ExD.Contact)item).MiddleName = getValidXmlString(value);
							break;
						case "NickName":
							((ExD.Contact)item).NickName = getValidXmlString(value);
							break;
						case "OfficeLocation":
							((ExD.Contact)item).OfficeLocation = getValidXmlString(value);
							break;
						case "Profession":
							((ExD.Contact)item).Profession = getValidXmlString(value);
							break;
						case "SelectedMailingAddress":
							// 0 means none, 1 home, 2 business and 3 other; any other number
							// leaves no postal address selected.
							int mailingAddressIndex = Convert.ToInt32(value);
							switch (mailingAddressIndex) {
								case 0:
									((ExD.Contact)item).PostalAddressIndex = ExD.PhysicalAddressIndex.None;
									break;
								case 1:
									((ExD.Contact)item).PostalAddressIndex = ExD.PhysicalAddressIndex.Home;
									break;
								case 2:
									((ExD.Contact)item).PostalAddressIndex = ExD.PhysicalAddressIndex.Business;
									break;
								case 3:
									((ExD.Contact)item).PostalAddressIndex = ExD.PhysicalAddressIndex.Other;
									break;
								default: ((ExD.Contact)item).PostalAddressIndex = null;
									break;
							}
							break;
						case "Spouse":
							((ExD.Contact)item).SpouseName = getValidXmlString(value);
							break;
							#endregion
					}
					#region other Contact
					// The second contact switch covers fields that are gathered by helper updaters
					// or stored as extended properties.
					switch (fieldPropName) {
						case "Email1Address":
							// The three e-mail entries are only collected here; SaveInternal
							// applies them through UpdateIfNeeded and derives the subject from
							// them. A null value stays null through ?.ToString().
							emailAddress1Updater.SetAddress(value?.ToString());
							break;
						case "Email1AddressType":
							emailAddress1Updater.SetRoutingType(value?.ToString());
							break;
						case "Email1DisplayName":
							emailAddress1Updater.SetName(value?.ToString());
							break;
						case "Email2Address":
							emailAddress2Updater.SetAddress(value?.ToString());
							break;
						case "Email2AddressType":
							emailAddress2Updater.SetRoutingType(value?.ToString());
							break;
						case "Email2DisplayName":
							emailAddress2Updater.SetName(value?.ToString());
							break;
						case "Email3Address":
							emailAddress3Updater.SetAddress(value?.ToString());
							break;
						case "Email3AddressType":
							emailAddress3Updater.SetRoutingType(value?.ToString());
							break;
						case "Email3DisplayName":
							emailAddress3Updater.SetName(value?.ToString());
							break;
						case "AssistantTelephoneNumber":
							// Each telephone field maps to one EWS PhoneNumberKey through
							// setPhoneNumber.
							setPhoneNumber(ExD.PhoneNumberKey.AssistantPhone, value);
							break;
						case "Business2TelephoneNumber":
							setPhoneNumber(ExD.PhoneNumberKey.BusinessPhone2, value);
							break;
						case "BusinessFaxNumber":
							setPhoneNumber(ExD.PhoneNumberKey.BusinessFax, value);
							break;
						case "BusinessTelephoneNumber":
							setPhoneNumber(ExD.PhoneNumberKey.BusinessPhone, value);
							break;
						case "CallbackTelephoneNumber":
							setPhoneNumber(ExD.PhoneNumberKey.Callback, value);
							break;
						case "CarTelephoneNumber":
							setPhoneNumber(ExD.PhoneNumberKey.CarPhone, value);
							break;
						case "CompanyMainTelephoneNumber":
							setPhoneNumber(ExD.PhoneNumberKey.CompanyMainPhone, value);
							break;
						case "Home2TelephoneNumber":
							setPhoneNumber(ExD.PhoneNumberKey.HomePhone2, value);
							break;
						case "HomeFaxNumber":
							setPhoneNumber(ExD.PhoneNumberKey.HomeFax, value);
							break;
						case "HomeTelephoneNumber":
							setPhoneNumber(ExD.PhoneNumberKey.HomePhone, value);
							break;
						case "ISDNNumber":
							setPhoneNumber(ExD.PhoneNumberKey.Isdn, value);
							break;
						case "OtherFaxNumber":
							setPhoneNumber(ExD.PhoneNumberKey.OtherFax, value);
							break;
						case "OtherTelephoneNumber":
							setPhoneNumber(ExD.PhoneNumberKey.OtherTelephone, value);
							break;
						case "MobileTelephoneNumber":
							setPhoneNumber(ExD.PhoneNumberKey.MobilePhone, value);
							break;
						case "PagerNumber":
							setPhoneNumber(ExD.PhoneNumberKey.Pager, value);
							break;
						case "PrimaryTelephoneNumber":
							setPhoneNumber(ExD.PhoneNumberKey.PrimaryPhone, value);
							break;
						case "RadioTelephoneNumber":
							setPhoneNumber(ExD.PhoneNumberKey.RadioPhone, value);
							break;
						case "TelexNumber":
							setPhoneNumber(ExD.PhoneNumberKey.Telex, value);
							break;
						case "TTYTDDTelephoneNumber":
							setPhoneNumber(ExD.PhoneNumberKey.TtyTddPhone, value);
							break;
						case "BusinessAddressCity":
							// Address parts are gathered per address kind (business, home, other)
							// by their entry updaters rather than written to the item one by one.
							businessAddressEntryUpdater.SetCity(value?.ToString());
							break;
						case "BusinessAddressCountry":
							businessAddressEntryUpdater.SetCountryOrRegion(value?.ToString());
							break;
						case "BusinessAddressPostalCode":
							businessAddressEntryUpdater.SetPostalCode(value?.ToString());
							break;
						case "BusinessAddressState":
							businessAddressEntryUpdater.SetState(value?.ToString());
							break;
						case "BusinessAddressStreet":
							businessAddressEntryUpdater.SetStreet(value?.ToString());
							break;
						case "HomeAddressCity":
							homeAddressEntryUpdater.SetCity(value?.ToString());
							break;
						case "HomeAddressCountry":
							homeAddressEntryUpdater.SetCountryOrRegion(value?.ToString());
							break;
						case "HomeAddressPostalCode":
							homeAddressEntryUpdater.SetPostalCode(value?.ToString());
							break;
						case "HomeAddressState":
							homeAddressEntryUpdater.SetState(value?.ToString());
							break;
						case "HomeAddressStreet":
							homeAddressEntryUpdater.SetStreet(value?.ToString());
							break;
						case "OtherAddressCity":
							otherAddressEntryUpdater.SetCity(value?.ToString());
							break;
						case "OtherAddressCountry":
							otherAddressEntryUpdater.SetCountryOrRegion(value?.ToString());
							break;
						case "OtherAddressPostalCode":
							otherAddressEntryUpdater.SetPostalCode(value?.ToString());
							break;
						case "OtherAddressState":
							otherAddressEntryUpdater.SetState(value?.ToString());
							break;
						case "OtherAddressStreet":
							otherAddressEntryUpdater.SetStreet(value?.ToString());
							break;
						case "Hobby":
						case "Title":
						case "User1":
						case "User2":
						case "User3":
						case "User4":
						case "MailingAddressCity":
						case "GovernmentIDNumber":
						case "InternetFreeBusyAddress":
						case "MailingAddress":
						case "ContactAccount":
						case "HomeAddress":
						case "ManagerName":
						case "YomiFirstName":
						case "Language":
						case "CustomerID":
						case "ReferredBy":
						case "Gender":
						case "Suffix":
						case "IMAddress":
						case "OrganizationalIDNumber":
						case "MailingAddressPostalCode":
						case "HomeAddressPostOfficeBox":
						case "MailingAddressStreet":
						case "MailingAddressState":
						case "ComputerNetworkName":
						case "MailingAddressCountry":
						case "OtherAddressPostOfficeBox":
						case "BusinessAddress":
						case "YomiCompanyName":
						case "BusinessHomePage":
						case "PersonalHomePage":
						case "MailingAddressPostOfficeBox":
						case "OtherAddress":
						case "YomiLastName":
						case "BusinessAddressPostOfficeBox":
						case "FTPSite":
						case "Journal":
						case "WebPage":
							// These contact fields are not set through a typed EWS property here
							// but through setPropertyValueWithExtendedPropertyDefinition, using
							// the field's definition.
							setPropertyValueWithExtendedPropertyDefinition(value, fieldProperties);
							break;
					}
					#endregion
					break;
				case (int)OutlookItemType.olAppointmentItem:
					switch (fieldPropName) {
						case "CxriCount":
							// The Cxri values only fill cxriRecurrenceInfo; SaveInternal turns
							// them into the recurrence pattern.
							cxriRecurrenceInfo.Count = Convert.ToInt32(value);
							break;
						case "CxriDayNumber":
							cxriRecurrenceInfo.DayNumber = Convert.ToInt32(value);
							break;
						case "CxriDayType":
							cxriRecurrenceInfo.DayType = Convert.ToInt32(value);
							break;
						case "CxriFinish":
							// A null value, or any date that is not after the 1900 threshold, sets
							// Finish to null.
							if (value != null && Convert.ToDateTime(value) > new DateTime(1900, 1, 1)) {
								cxriRecurrenceInfo.Finish = Convert.ToDateTime(value);
							} else {
								cxriRecurrenceInfo.Finish = null;
							}
							break;
						case "CxriIsRecurrence":
							cxriRecurrenceInfo.IsRecurrence = Convert.ToBoolean(value);
							break;
						case "CxriOccurDays":
							cxriRecurrenceInfo.OccurDays = Convert.ToString(value);
							break;
						case "CxriPeriodicity":
							cxriRecurrenceInfo.Periodicity = Convert.ToInt32(value);
							break;
						case "CxriRecurrence":
							cxriRecurrenceInfo.Recurrence = Convert.ToInt32(value);
							break;
						case "CxriStart":
							cxriRecurrenceInfo.Start = Convert.ToDateTime(value);
							break;
						case "CxriFlag":
							cxriRecurrenceInfo.Flag = Convert.ToString(value);
							break;
						case "DurationHHmm":
							// The duration is added to the Start already on the appointment, so
							// Start must be set earlier; "01:30" after a 09:00 start gives an end
							// of 10:30.
							DateTime startDate = ((ExD.Appointment)item).Start;
							SetEnd((startDate.Add(TimeSpan.Parse(Convert.ToString(value)))));
							break;
						case "Duration":
							DateTime startDateMin = ((ExD.Appointment)item).Start;
							// The value is a number of minutes, so 90 after a 09:00 start gives an
							// end of 10:30.
							SetEnd((startDateMin.Add(TimeSpan.FromMinutes(Convert.ToDouble(value)))));
							break;
						case "MeetingWorkflowActive":
							// Stored per item only; nothing is written to the appointment here.
							ewsMeetingWorkflowActivePerItemActive = Convert.ToBoolean(value);
							break;
						case "RequiredAttendeesEmail":
							// The Email variants split a ';' list and the Xml variants read the
							// addresses from XML. The boolean argument is true only for required
							// attendees.
							setAttendees(((ExD.Appointment)item).RequiredAttendees, Convert.ToString(value).Split(';'), true);
							break;
						case "RequiredAttendeesXml":
							setAttendees(((ExD.Appointment)item).RequiredAttendees, getMailAddressesFromXml(value as string), true);
							break;
						case "OptionalAttendeesEmail":
							setAttendees(((ExD.Appointment)item).OptionalAttendees, Convert.ToString(value).Split(';'), false);
							break;
						case "OptionalAttendeesXml":
							setAttendees(((ExD.Appointment)item).OptionalAttendees, getMailAddressesFromXml(value as string), false);
							break;
						case "ResourcesEmail":
							setAttendees(((ExD.Appointment)item).Resources, Convert.ToString(value).Split(';'), false);
							break;
						case "ResourcesXml":
							setAttendees(((ExD.Appointment)item).Resources, getMailAddressesFromXml(value as string), false);
							break;
						case "HTMLBodyAttendees":
							// The HTML is passed through getHtmlBodyWithoutAttendees and stored as
							// an HTML body.
							item.Body = new ExD.MessageBody(ExD.BodyType.HTML, getHtmlBodyWithoutAttendees(getValidXmlString(value)));
							break;
						case "DevExpressXmlRecurrenceInfo":
							// Both recurrence formats are applied only when RecurrenceType was set
							// to 1 by an earlier call; otherwise the value is ignored.
							if (recurrenceType == 1) {
								DevExpressXmlConvert.SetRecurrencePatternFromXml(Convert.ToString(value), item);
							}
							break;
						case "RRule":
							if (recurrenceType == 1) {
								RRuleConvert.SetRecurrencePatternFromRRule(Convert.ToString(value), item);
							}
							break;
						case "AllDayEvent":
							((ExD.Appointment)item).IsAllDayEvent = Convert.ToBoolean(value);
							break;
						case "BusyStatus":
							((ExD.Appointment)item).LegacyFreeBusyStatus = (ExD.LegacyFreeBusyStatus)Convert.ToInt32(value);
							break;
						case "EndTimeZone":
							string endTimeZoneStr = Convert.ToString(value);
							if (!string.IsNullOrEmpty(endTimeZoneStr)) {
								// A non-empty value must be a system time zone id, or
								// FindSystemTimeZoneById throws. An empty value falls back to the
								// connector's time zone.
								toSetEndTimeZone = TimeZoneInfo.FindSystemTimeZoneById(endTimeZoneStr);
							} else {
								toSetEndTimeZone = connector.TimeZone;
							}
							break;
						case "End":
							SetEnd(Convert.ToDateTime(value));
							break;
						case "IsOnlineMeeting":
							// Only remembered here; SaveInternal creates the Teams meeting from
							// it.
							isOnlineMeeting = Convert.ToBoolean(value);
							break;
						case "IsRecurring":
							isRecurring = Convert.ToBoolean(value);
							break;
						case "Location":
							((ExD.Appointment)item).Location = getValidXmlString(value);
							break;
						case "ReminderMinutesBeforeStart":
							((ExD.Appointment)item).ReminderMinutesBeforeStart = Convert.ToInt32(value);
							break;
						case "StartTimeZone":
							string startTimeZoneStr = Convert.ToString(value);
							if (!string.IsNullOrEmpty(startTimeZoneStr)) {
								toSetStartTimeZone = TimeZoneInfo.FindSystemTimeZoneById(startTimeZoneStr);
							} else {
								toSetStartTimeZone = connector.TimeZone;
							}
							break;
						case "Start":
							DateTime start = Convert.ToDateTime(value);
							// All-day normalization reads IsAllDayEvent from the item, so
							// AllDayEvent has to be set before Start.
							if (profile.EwsFolder.NormalizeAllDayEvent && ((ExD.Appointment)item).IsAllDayEvent) {
								// Outlook likes 00:00 exactly, otherwise it dislikes 
								// the event for being All-Day.
								if (profile.EwsFolder.NormalizeAllDayEventToLocal) {
									// Converts to UTC and relabels the same ticks as Local without
									// shifting them back. At UTC+2, a 01:00 start becomes 23:00 of
									// the previous day and, after the truncation below, lands on
									// that previous day's midnight.
									var to_utc = start.ToUniversalTime();
									start = new DateTime(
										to_utc.Ticks, DateTimeKind.Local
									);
								}
								// Drops the time of day, leaving 00:00.
								start = start.Date;
							}
							// An explicit start time zone set by an earlier call is put on the
							// appointment before Start, so Start is read in that zone.
							if (toSetStartTimeZone != null) {
								((ExD.Appointment)item).StartTimeZone = toSetStartTimeZone;
								((ExD.Appointment)item).Start = start;
							} else {
								// New items take the start as given.
								if (item.IsNew) {
									((ExD.Appointment)item).Start = start;
								} else {
									// Older schemas get the time zone that was loaded with the
									// item put back before Start changes.
									if (!hasExchange2010OrHigherSchema) {
										((ExD.Appointment)item).StartTimeZone = loadedItemStartTimeZone;
									}
									// Times arrive in the connector's zone and are converted when
									// the item was loaded in another zone; 10:00 in a UTC+1
									// connector zone becomes 09:00 for an item in UTC.
									if (loadedItemStartTimeZone != connector.TimeZone) {
										((ExD.Appointment)item).Start = TimeZoneInfo.ConvertTime(start, connector.TimeZone, loadedItemStartTimeZone);
									} else
										((ExD.Appointment)item).Start = start;
								}
							}
							break;
						case "RecurrenceType":
							// Read by the RRule and DevExpressXmlRecurrenceInfo cases, so it must
							// be set before them.
							recurrenceType = Convert.ToInt32(value);
							break;
						case "ApptColor":
						case "ReplyTime":
						case "MeetingStatus":
						case "SendAsICal":
							setPropertyValueWithExtendedPropertyDefinition(value, fieldProperties);
							break;
					}
					break;
				case (int)OutlookItemType.olTaskItem:
					switch (fieldPropName) {
						case "ActualWork":
							((ExD.Task)item).ActualWork = Convert.ToInt32(value);
							break;
						case "Complete":
							// PercentComplete moves to 100 or 0 only when the task is new or its
							// completion state actually changes. An existing task at 40 percent
							// that is given false keeps its 40.
							if (Convert.ToBoolean(value) && (item.IsNew || !((ExD.Task)item).IsComplete)) {
								((ExD.Task)item).PercentComplete = 100;
							} else if (!Convert.ToBoolean(value) && (item.IsNew || ((ExD.Task)item).IsComplete)) {
								((ExD.Task)item).PercentComplete = 0;
							}
							break;
						case "DateCompleted":
							((ExD.Task)item).CompleteDate = getNullableDate(value);
							break;
						case "DueDate":
							// With the profile's alternative task date option, start and due dates
							// go to extended properties instead of the typed DueDate and
							// StartDate.
							if (profile.SyncProperties.UseAlternativeTaskStartAndDueDateProps) {
								setPropertyValueWithExtendedPropertyDefinition(value, fieldProperties);
							}
							else {
								((ExD.Task)item).DueDate = getNullableDate(value);
							}
							break;
						case "PercentComplete":
							((ExD.Task)item).PercentComplete = Convert.ToInt32(value);
							break;
						case "StartDate":
							if (profile.SyncProperties.UseAlternativeTaskStartAndDueDateProps) {
								setPropertyValueWithExtendedPropertyDefinition(value, fieldProperties);
							}
							else {
								((ExD.Task)item).StartDate = getNullableDate(value);
							}
							break;
						case "Status":
							((ExD.Task)item).Status = (ExD.TaskStatus)Convert.ToInt32(value);
							break;
						case "TotalWork":
							((ExD.Task)item).TotalWork = Convert.ToInt32(value);
							break;
						case "Ordinal":
						case "StatusOnCompletionRecipients":
							setPropertyValueWithExtendedPropertyDefinition(value, fieldProperties);
							break;
					}
					break;
				case (int)OutlookItemType.olNoteItem:
					switch (fieldPropName) {
						case "Color":
						case "Height":
						case "Left":
						case "Top":
						case "Width":
							// Note items handle only these five fields, all as extended
							// properties.
							setPropertyValueWithExtendedPropertyDefinition(value, fieldProperties);
							break;
					}
					break;
				case (int)OutlookItemType.olJournalItem:
					switch (fieldPropName) {
						case "DocPosted":
						case "DocRouted":
						case "DocPrinted":
						case "DocSaved":
						case "Duration":
						case "End":
						case "Start":
							setPropertyValueWithExtendedPropertyDefinition(value, fieldProperties);
							break;
						case "Type":
							// The Type text is parsed by JournalType. Its LogType and icon index
							// are each written only when present, and the description goes to the
							// mapped field.
							JournalType journalType = new JournalType(getValidXmlString(value));
							if (!string.IsNullOrEmpty(journalType.LogType)) {
								item.SetExtendedProperty(JournalTypePropertyDefinition, journalType.LogType);
							}
							if (journalType.IconIndex != null) {
								// The integer extended property 0x1080 receives the icon index.
								item.SetExtendedProperty(new Exx.Data.ExtendedPropertyDefinition(0x1080, Exx.Data.MapiPropertyType.Integer), journalType.IconIndex.Value);
							}
							setPropertyValueWithExtendedPropertyDefinition(journalType.LogTypeDesc, fieldProperties);
							break;
					}
					break;
				#region email+post
				default:
					switch (fieldPropName) {
						// RTF text is converted to HTML and stored as an HTML body; a null value
						// leaves an empty plain-text body.
						case "BodyRtfPlain":
							if (value != null) {
								using (RichEditConverter richEditConvert = new RichEditConverter()) {
									string result;
									richEditConvert.TryConvertText(getValidXmlString(value), out result, DataFormat.Rtf, DataFormat.Html);
									item.Body = new ExD.MessageBody(ExD.BodyType.HTML, result);

								}
							} else {
								item.Body = new ExD.MessageBody(ExD.BodyType.Text, string.Empty);
							}
							break;
						case "LinkId":
							// Clearing the link empties the mapped field and removes both
							// Common-set properties, 0x853A and 0x8585, that a link sets below.
							if (value == null) {
								setPropertyValueWithExtendedPropertyDefinition(null, fieldProperties);
								item.RemoveExtendedProperty(new Exx.Data.ExtendedPropertyDefinition(Exx.Data.DefaultExtendedPropertySet.Common, 0x853A, Exx.Data.MapiPropertyType.StringArray));
								item.RemoveExtendedProperty(new Exx.Data.ExtendedPropertyDefinition(Exx.Data.DefaultExtendedPropertySet.Common, 0x8585, Exx.Data.MapiPropertyType.Binary));
							} else {
								// The link id is resolved to a synchronized item, which is bound
								// by its source key with only EntryID and Subject loaded. If the
								// lookup yields nothing, or either property is missing, the item
								// is left unchanged.
								var analysisItem = profile.ContactLinkSettings.GetAnalysisItemFromLinkId(value.ToString());
								if (analysisItem != null) {
									Exx.Data.PropertySet propertySet = new Exx.Data.PropertySet();
									propertySet.Add(EntryIDPropertyDefinition);
									propertySet.Add(ExD.ItemSchema.Subject);
									var linkedItem = ExD.Item.Bind(connector.Service, new ExD.ItemId(analysisItem.OutlookSourceKey), propertySet);
									byte[] entryIds;
									if (!linkedItem.TryGetProperty(EntryIDPropertyDefinition, out entryIds)) return;
									string subject;
									if (!linkedItem.TryGetProperty(ExD.ItemSchema.Subject, out subject)) return;
									setPropertyValueWithExtendedPropertyDefinition(subject, fieldProperties);
									// The linked item's subject fills the mapped field and is also
									// stored as a one-element string array.
									item.SetExtendedProperty(new Exx.Data.ExtendedPropertyDefinition(Exx.Data.DefaultExtendedPropertySet.Common, 0x853A, Exx.Data.MapiPropertyType.StringArray), new string[] { Convert.ToString(subject) });
									// Pads the entry id to a multiple of 4 bytes. A 70-byte id
									// leaves 70 % 4 = 2, so 2 zero bytes follow; an id that is
									// already a multiple of 4 gets 0 padding instead of 4.
									int paddingLength = 4 - Convert.ToInt32(entryIds.Length % 4);
									if (paddingLength == 4) paddingLength = 0;
									string padding = "";
									int z = 0;
									while (z < paddingLength) {
										padding += "00";
										z++;
									};
									List<byte> rowEntry = new List<byte>();
									// The buffer has 4+4+4+32+4 header bytes, then the id and the
									// padding. The second integer, 40 + length + padding,
									// therefore counts every byte after itself, which is 112 for a
									// 70-byte id.
									rowEntry.AddRange(BitConverter.GetBytes(1));
									rowEntry.AddRange(BitConverter.GetBytes(40 + entryIds.Length + paddingLength));
									rowEntry.AddRange(BitConverter.GetBytes(35 + entryIds.Length));
									rowEntry.AddRange(getBytesFromHex("00000000FE42AA0A18C71A10E8850B651C240000030000000400000000000000"));
									rowEntry.AddRange(BitConverter.GetBytes(Convert.ToUInt32(entryIds.Length)));
									rowEntry.AddRange(entryIds);
									if (!string.IsNullOrEmpty(padding)) {
										rowEntry.AddRange(getBytesFromHex(padding));
									}
									item.SetExtendedProperty(new Exx.Data.ExtendedPropertyDefinition(Exx.Data.DefaultExtendedPropertySet.Common, 0x8585, Exx.Data.MapiPropertyType.Binary), rowEntry.ToArray());
								}
							}
							break;
						#region email+post
						case "ToRecipientEmailAddress":
							if (!(item is ExD.EmailMessage)) { break; }
							// Replaces only the first To recipient: index 0 is removed and the new
							// address is appended after any others.
							if (((ExD.EmailMessage)item).ToRecipients.Count > 0) {
								((ExD.EmailMessage)item).ToRecipients.RemoveAt(0);
							}
							((ExD.EmailMessage)item).ToRecipients.Add(getValidXmlString(value));
							break;
						case "ToEmailAddresses":
							if (!(item is ExD.EmailMessage)) { break; }
							// The list is cleared first so the mapped value replaces the
							// recipients, and empty entries from the ';' split are dropped; Cc and
							// Bcc below work the same way.
							string[] toMailAddresses = getValidXmlString(value).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
							((ExD.EmailMessage)item).ToRecipients.Clear();
							for (int i = 0; i < toMailAddresses.Length; i++) {
								string mail = toMailAddresses[i];
								((ExD.EmailMessage)item).ToRecipients.Add(mail);
							}
							break;
						case "CcEmailAddresses":
							if (!(item is ExD.EmailMessage)) { break; }
							string[] ccMailAddresses = getValidXmlString(value).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
							((ExD.EmailMessage)item).CcRecipients.Clear();
							for (int i = 0; i < ccMailAddresses.Length; i++) {
								string mail = ccMailAddresses[i];
								((ExD.EmailMessage)item).CcRecipients.Add(mail);
							}
							break;
						case "BccEmailAddresses":
							if (!(item is ExD.EmailMessage)) { break; }
							string[] bccMailAddresses = getValidXmlString(value).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
							((ExD.EmailMessage)item).BccRecipients.Clear();
							for (int i = 0; i < bccMailAddresses.Length; i++) {
								string mail = bccMailAddresses[i];
								((ExD.EmailMessage)item).BccRecipients.Add(mail);
							}
							break;
						case "Body":
							item.Body = new ExD.MessageBody(ExD.BodyType.Text, getValidXmlString(value));
							break;
						case "HTMLBody":
							// The HTML is passed through getHtmlBodyWithAttachments before it is
							// stored.
							item.Body = new ExD.MessageBody(ExD.BodyType.HTML, getHtmlBodyWithAttachments(getValidXmlString(value)));
							break;
                        #endregion
                        #region all(Task item, Contact,...)
                        case "Categories":
							string categoriesString = value as string;
							if (!string.IsNullOrEmpty(categoriesString)) {
								// Categories accumulate in categoriesList across calls. The text
								// splits on ';' or ',', entries are trimmed, and names already
								// present in any letter case are skipped, so a list holding "Red"
								// given "red, Blue" adds only "Blue".
								IEnumerable<string> newCategories = categoriesString.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).Where(x => !categoriesList.Any(y => string.Compare(x, y, true) == 0));
								categoriesList.AddRange(newCategories);
							}
							item.Categories = categoriesList;
							break;
						case "Categories2":
							string categoriesString2 = value as string;
							// Starts from the item's current categories when categoriesList is a
							// different list object, so these values merge with what the item
							// already holds.
							if (categoriesList != item.Categories) {
								categoriesList = item.Categories;
							}
							if (!string.IsNullOrEmpty(categoriesString2)) {
								IEnumerable<string> newCategories = categoriesString2.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).Where(x => !categoriesList.Any(y => string.Compare(x, y, true) == 0));
								categoriesList.AddRange(newCategories);
							}
							item.Categories = categoriesList;
							break;
						case "CategoriesXml":
							string mainCategoriesXml = value as string;
							if (!string.IsNullOrEmpty(mainCategoriesXml)) {
								// Each category element under the XML root adds its text.
								IEnumerable<string> newCategories = XDocument.Parse(mainCategoriesXml).Root.Elements("category").Select(x => x.Value);
								categoriesList.AddRange(newCategories);
							}
							item.Categories = categoriesList;
							break;
						case "MainCategory":
							string mainCategoriesText = value as string;
							// Added only if no entry matches exactly, letter case included.
							if (!string.IsNullOrEmpty(mainCategoriesText) && !categoriesList.Any(x => x == mainCategoriesText)) {
								categoriesList.Add(mainCategoriesText);
							}
							item.Categories = categoriesList;
							break;
						case "Importance":
							item.Importance = (ExD.Importance)Convert.ToInt32(value);
							break;
						case "MessageClass":
							string msgClass = getValidXmlString(value);
							// For an existing item the class may only change within the same
							// family. The regex takes "IPM." up to and including the next dot, so
							// "IPM.Note.X" gives "IPM.Note." and an item holding "IPM.Contact.Y"
							// keeps its class.
							if (!item.IsNew && String.Compare(Regex.Match(item.ItemClass, @"IPM\..+?(?<=\.)", RegexOptions.IgnoreCase).Value, Regex.Match(msgClass, @"IPM\..+?(?<=\.)", RegexOptions.IgnoreCase).Value, true) != 0) break;
							// E-mail messages accept only classes beginning with "IPM.Note".
							if ((item is ExD.EmailMessage && !msgClass.StartsWith("IPM.Note")) && item is ExD.EmailMessage) break;
							item.ItemClass = msgClass;
							break;
						case "ReminderSet":
							item.IsReminderSet = Convert.ToBoolean(value);
							break;
						case "ReminderTime":
							// A null reminder time is ignored.
							if (value == null) break;
							// With an explicit start zone, the appointment gets that zone first.
							// Otherwise existing appointments get the same zone handling as Start,
							// and other items take the time as given.
							if (toSetStartTimeZone != null) {
								((ExD.Appointment)item).StartTimeZone = toSetStartTimeZone;
								((ExD.Appointment)item).ReminderDueBy = Convert.ToDateTime(value);
							} else if (item is ExD.Appointment && !item.IsNew) {
								if (!hasExchange2010OrHigherSchema) {
									((ExD.Appointment)item).StartTimeZone = loadedItemStartTimeZone;
								}
								if (loadedItemStartTimeZone != connector.TimeZone) {
									item.ReminderDueBy = TimeZoneInfo.ConvertTime(Convert.ToDateTime(value), connector.TimeZone, loadedItemStartTimeZone);
								} else
									item.ReminderDueBy = Convert.ToDateTime(value);
							} else
								item.ReminderDueBy = Convert.ToDateTime(value);
							break;
						case "Sensitivity":
							item.Sensitivity = (ExD.Sensitivity)Convert.ToInt32(value);
							break;
						case "SubjectLeft":
							// Only stored; SubjectRight builds the subject, so SubjectLeft must be
							// set before it. "A" and "B" give "A | B".
							subjectLeft = value as string;
							break;
						case "SubjectRight":
							item.Subject = string.Format("{0} | {1}", subjectLeft, value);
							break;
						case "Subject":
							item.Subject = getValidXmlString(value);
							break;
						#region old company stuff
						case "Companies":
							string companiesString = value as string;
							if (!string.IsNullOrEmpty(companiesString)) {
								// ';'-separated company names go into a string-array extended
								// property, and an empty value removes it.
								string[] companiesArray = companiesString.Split(';');
								item.SetExtendedProperty(GetPropertyDefinition(fieldProperties), companiesArray);
							} else {
								item.RemoveExtendedProperty(GetPropertyDefinition(fieldProperties));
							}
							break;
						#endregion
						case "UnRead":
							// isReadIsSet records that the read state was mapped. The value is
							// inverted because the field means unread, and only messages and posts
							// take it.
							isReadIsSet = true;
							if (item is ExD.EmailMessage) {
								((ExD.EmailMessage)item).IsRead = !Convert.ToBoolean(value);
							} else if (item is ExD.PostItem) {
								((ExD.PostItem)item).IsRead = !Convert.ToBoolean(value);
							}
							break;
						case "SenderEmailAddress":
							// Sender parts are only stored; SaveInternal builds the Sender address
							// from them when the address is non-empty.
							senderEmailAddress = getValidXmlString(value);
							break;
						case "SenderEmailType":
							senderEmailType = getValidXmlString(value);
							break;
						case "SenderName":
							senderName = getValidXmlString(value);
							break;
						case "SentOnBehalfOfEmailType":
							// On-behalf-of parts are stored for SaveInternal, which sets From from
							// them.
							sentOnBehalfOfEmailType = getValidXmlString(value);
							break;
						case "SentOnBehalfOfName":
							sentOnBehalfOfName = getValidXmlString(value);
							break;
						case "SentOnBehalfOfEmailAddress":
							sentOnBehalfOfEmailAddress = getValidXmlString(value);
							break;
						case "ReceivedTime":
						case "ReminderOverrideDefault":
						case "InternetCodepage":
						case "RTFBodyCompressed":
						case "DeleteAfterSubmit":
						case "ReminderPlaySound":
						case "ReminderSoundFile":
						case "SenderSmtpAddress":
						case "FlagIcon":
						case "ExpiryTime":
						case "FlagStatus":
						case "FlagRequest":
						case "DisplayName":
						case "AutoForwarded":
						case "HidePaperClip":
						case "Mileage":
						case "NoAging":
						case "FlagDueBy":
						case "BillingInformation":
						case "AlternateRecipientAllowed":
						case "DeferredDeliveryTime":
						case "ReadReceiptRequested":
						case "OriginatorDeliveryReportRequested":
						case "ReceivedByName":
						case "ReceivedOnBehalfOfName":
						case "RecipientReassignmentProhibited":
							// These fields go to extended properties through
							// setPropertyValueWithExtendedPropertyDefinition.
							setPropertyValueWithExtendedPropertyDefinition(value, fieldProperties);
							break;
							#endregion
					}
					break;
					#endregion
			}
		}
	}
}
