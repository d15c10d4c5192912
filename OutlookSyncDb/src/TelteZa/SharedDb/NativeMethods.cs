/*
 * Lists the names of the ODBC data sources known to the machine by calling the ODBC driver manager
 * in odbc32.dll directly. GetOdbcDataSources allocates an environment handle and sets it to ODBC 3
 * behaviour. It then asks SQLDataSources for the first entry and for each next one until no data
 * is left, collecting each name. The handle is released in a finally block, so it is freed whether
 * the walk ends normally or throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace TelteZa.SharedDb
{
    internal static class NativeMethods
    {
        /// <summary>
        /// The same handle type must be given to SQLAllocHandle and SQLFreeHandle for one handle.
        /// </summary>
        public const ushort SQL_HANDLE_ENV = 1;

        /// <summary>
        /// The code treats 0 and 1 as success; 100 is not an error and only ends the enumeration.
        /// </summary>
        public const short SQL_SUCCESS = 0;
        public const short SQL_SUCCESS_WITH_INFO = 1;
        public const short SQL_NO_DATA = 100;

        /// <summary>
        /// ODBC requires this version attribute to be set on a new environment before the
        /// environment is used.
        /// </summary>
        public const int SQL_ATTR_ODBC_VERSION = 200;
        public const int SQL_OV_ODBC3 = 3;

        public const short SQL_FETCH_NEXT = 1;
        public const short SQL_FETCH_FIRST = 2;
        /// <summary>
        /// Passed as the name buffer length, so SQLDataSources writes at most this many characters
        /// into DSN.
        /// </summary>
        public const int MAX_DSN_LENGTH = 32;


        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        private static extern short SQLDataSources(
                                        IntPtr EnvironmentHandle,
                                        short Direction,
                                        StringBuilder ServerName,
                                        short BufferLength1,
                                        ref short NameLength1Ptr,
                                        StringBuilder Description,
                                        short BufferLength2,
                                        ref short NameLength2Ptr);

        [DllImport("odbc32.dll")]
        private static extern short SQLAllocEnv(out IntPtr EnvironmentHandle);

        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        private static extern short SQLFreeEnv(IntPtr EnvironmentHandle);

        [DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
        private static extern short SQLAllocHandle(ushort HandleType, int InputHandle, out IntPtr OutputHandle);

        [DllImport("odbc32.dll", SetLastError = true)]
        private static extern short SQLSetEnvAttr(IntPtr envHandle, ushort attribute, IntPtr attrValue, int stringLength);

        [DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
        private static extern short SQLFreeHandle(ushort HandleType, IntPtr InputHandle);


        /// <summary>
        /// Returns every data source name as a list, which is empty when none exist, or throws when
        /// any ODBC step fails.
        /// </summary>
        public static List<string> GetOdbcDataSources
        ()
        {
            IntPtr EnvironmentHandle = IntPtr.Zero;
            short rc = 0;

            // Both builders are reused for every fetch, and each call overwrites their contents.
            StringBuilder DSN = new StringBuilder(MAX_DSN_LENGTH);
            StringBuilder Description = new StringBuilder(128);
            short NameLength1 = 0;
            short NameLength2 = 0;
            List<string> Sources = new List<string>();

            try
            {
                // An environment has no parent handle, so the input handle is 0.
                rc = SQLAllocHandle(SQL_HANDLE_ENV, 0, out EnvironmentHandle);

                if (rc != SQL_SUCCESS && rc != SQL_SUCCESS_WITH_INFO)
                    throw new Exception("Could not allocate ODBC Environment handle");

                // The version goes in as the pointer-sized value itself rather than a pointer to
                // it, which is how ODBC passes integer attributes.
                rc = SQLSetEnvAttr(EnvironmentHandle, SQL_ATTR_ODBC_VERSION, (IntPtr)SQL_OV_ODBC3, 0);

                if (rc != SQL_SUCCESS && rc != SQL_SUCCESS_WITH_INFO)
                    throw new Exception("Could not setup ODBC Environment handle");


                // A fetch-first call returning SQL_NO_DATA means there are no sources, so the loop
                // below never runs.
                rc = SQLDataSources(EnvironmentHandle, SQL_FETCH_FIRST, DSN, (short)DSN.Capacity, ref NameLength1, Description, (short)Description.Capacity, ref NameLength2);

                if (rc != SQL_SUCCESS && rc != SQL_SUCCESS_WITH_INFO && rc != SQL_NO_DATA)
                    throw new Exception("Error getting ODBC Data Sources");


                // DSN holds a valid name only while the last call succeeded.
                while (rc == SQL_SUCCESS || rc == SQL_SUCCESS_WITH_INFO)
                {
                    Sources.Add(DSN.ToString());

                    rc = SQLDataSources(EnvironmentHandle, SQL_FETCH_NEXT, DSN, (short)DSN.Capacity, ref NameLength1, Description, (short)Description.Capacity, ref NameLength2);

                    if (rc != SQL_SUCCESS && rc != SQL_SUCCESS_WITH_INFO && rc != SQL_NO_DATA)
                        throw new Exception("Error getting ODBC Data Sources");
                }
            }
            finally
            {
                // Zero means allocation never produced a handle, so there is nothing to free.
                if (EnvironmentHandle != IntPtr.Zero)
                {
                    rc = SQLFreeHandle(SQL_HANDLE_ENV, EnvironmentHandle);
                    if (rc != SQL_SUCCESS && rc != SQL_SUCCESS_WITH_INFO)
                        throw new Exception("Could not free ODBC Environment handle");
                }
            }
            return Sources;
        }
    }
}
