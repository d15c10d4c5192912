/*
 * An Exception subtype that adds only a constructor taking a message.
 */
using System;

namespace OutlookSyncDb.DbWebService
{
    public class ErrorResponseException : Exception
    {
        public ErrorResponseException(String message) : base(message)
        {

        }
    }
}
