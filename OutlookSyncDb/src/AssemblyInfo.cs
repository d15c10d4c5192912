using System.Reflection;
using System.Runtime.InteropServices;

// Durch Festlegen von ComVisible auf "false" werden die Typen in dieser Assembly unsichtbar
// für COM-Komponenten. Wenn Sie auf einen Typ in dieser Assembly von
// COM zugreifen müssen, sollten Sie das ComVisible-Attribut für diesen Typ auf "true" festlegen.
[assembly: ComVisible(false)]

// Die folgende GUID bestimmt die ID der Typbibliothek, wenn dieses Projekt für COM verfügbar gemacht wird.
[assembly: Guid("813cdfba-0da8-407a-8faa-9f998243a37c")]

// Versionsinformationen für eine Assembly bestehen aus den folgenden vier Werten:
//
//      Hauptversion
//      Nebenversion 
//      Buildnummer
//      Revision
//
[assembly: AssemblyVersion("12.2.0.0")]

// The tests reach the program's internal classes (SyncWorker, ScheduledTaskHelpers, the licence helpers) as the program does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("OutlookSyncDb.Tests")]
