using OutlookSyncDb.Common;
using System;
using System.Globalization;
using System.Threading;

namespace OutlookSyncDb.Localization
{
	/// <summary>
	/// Provides CultureInfo support to LocalizedWindows form classes.
	/// </summary>
	public static class CultureManagerOld
	{
		private static string machineCultureUI;
		private static bool machineCultureIsSet = false;

		private static string currentLanguage;

		/// <summary>
		/// Establish the machine's Culture setting.  This method must be called before
		/// calling ChangeCurrentCulture() for string resource lookups to function properly.
		/// </summary>
		/// <remarks>
		/// You can use a language SMALLER in content than the Machine Culture by calling ChangeCurrentCulture("en")
		/// to get en-US (or some other available "en" Culture).  Note that this will NOT work if you
		/// try to go the other way (machine culture en-US, change culture to en-AU).  To fix this, add an 
		/// exeption in the method for the language in question.
		/// </remarks>
		public static void SetMachineCulture()
		{
			machineCultureUI = Thread.CurrentThread.CurrentCulture.Name;
			currentLanguage = machineCultureUI.Substring(0, 2);
			machineCultureIsSet = true;
		}

		public static void ChangeCurrentCulture()
		{
			ChangeCurrentCulture(AppSettings.Default.Culture);
		}
		/// <summary>
		/// A "Macro" overload to ChangeCurrentCulture().  This would set the Culture for the thread, 
		/// allowing the correct language to show up when GetString is called on a String resource file.
		/// </summary>
		/// <param name="cultureName">The culture name; its first two letters are the language code.  For example "de" or "en".</param>
		/// <remarks>
		/// This version requires that someone call SetMachineCulture() before using it.
		/// </remarks>
		private static void ChangeCurrentCulture(string cultureName)
		{
			if (!machineCultureIsSet)
			{
				throw new System.Exception("You must first call SetMachineCulture()");
			}
			// Check for a Culture language match and use the Machine Culture if there is a match
			string cultureToUse;
			if (machineCultureUI.Substring(0, 2) == cultureName.Substring(0, 2))
			{
				cultureToUse = machineCultureUI;
			}
			else
			{
				cultureToUse = cultureName;
			}

			Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureToUse);
			currentLanguage = cultureToUse.Substring(0, 2);
		}
	}
}
