// Stand-in for Redemption (RDO): RedemptionLoader (creates the library's objects without COM registration),
// MAPIUtils and the MAPITags constants that the program uses.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Redemption
{
    /// <summary>Creates the library's objects.</summary>
    public static class RedemptionLoader
    {
        public static RDOSession new_RDOSession()
        {
            return new RDOSession();
        }

        public static MAPIUtils new_MAPIUtils()
        {
            return new MAPIUtils();
        }
    }

    /// <summary>MAPI helper functions.</summary>
    public class MAPIUtils
    {
        /// <summary>Hex string of a binary value (a byte array or a variant array of bytes).</summary>
        public string HrArrayToString(object Value)
        {
            switch (Value)
            {
                case null:
                    return string.Empty;
                case byte[] bytes:
                    return StoreRoot.ToHex(bytes);
                case IEnumerable<object> items:
                    return StoreRoot.ToHex(items.Select(Convert.ToByte).ToArray());
                case string s:
                    return s;
                default:
                    throw new ArgumentException("Not a binary value", nameof(Value));
            }
        }
    }

    /// <summary>MAPI property tags.</summary>
    internal static class MAPITags
    {
        internal const int PR_CHANGE_KEY = 0x65E20102;
    }
}
