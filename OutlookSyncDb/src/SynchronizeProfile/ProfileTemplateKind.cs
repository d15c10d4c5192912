/*
 * Kinds of predefined profile template, with None as zero and each other kind given a fixed
 * number.
 */
namespace OutlookSyncDb.SynchronizeProfile
{
    public enum ProfileTemplateKind
    {
        None = 0,
        Ninox = 1,
        CentralStationCrmTask = 2,
        CentralStationCrmCalendar = 3,
        CentralStationCrmCompany = 4,
        CentralStationCrmPerson = 5,
        EasybillCustomer = 6,
        BillomatCustomer = 7,
        SuccessControlCrmAddress = 8,
        ActTasks = 9,
        ActContacts = 10,
    }
}
