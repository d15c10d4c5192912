/*
 * Gathers the parts of values that one side keeps in several fields and the other in one: a date
 * plus a time of day, up to three address lines, a street with house number and extension, a
 * street with house number, and a two-part name. Each part's setter records that it was assigned,
 * even to null or a default. IsCompleteSet turns true only once every part has been assigned, so
 * parts may arrive in any order. Value joins the parts, the static Get helpers cut one combined
 * string back into parts, and NameCombine instead writes its parts into an Outlook contact.
 */
using System;
using System.Linq;

namespace OutlookSyncDb.Outlook
{
    public class DateTimeCombine
    {
        DateTime _Date;
        TimeSpan _Time;

        /// <summary>
        /// These flags record assignment, not content, so setting Date to default(DateTime) still
        /// counts as set, and nothing ever clears them.
        /// </summary>
        bool dateIsSet = false;
        bool timeIsSet = false;

        public DateTime Date
        {
            get
            {
                return this._Date;
            }
            set
            {
                this.dateIsSet = true;
                this._Date = value;
            }
        }

        public TimeSpan Time
        {
            get
            {
                return this._Time;
            }
            set
            {
                this.timeIsSet = true;
                this._Time = value;
            }
        }

        public bool IsCompleteSet
        {
            get
            {
                return dateIsSet && timeIsSet;
            }
        }

        /// <summary>
        /// Before both parts are assigned this yields default(DateTime) instead of a partial value;
        /// IsCompleteSet tells that apart from a real default date.
        /// </summary>
        public DateTime Value
        {
            get
            {
                if (this.IsCompleteSet)
                {
                    // The time is added to whatever time of day Date already holds: a Date at
                    // 10:00 plus a Time of 02:30 gives 12:30 on that day.
                    return Date.Add(this.Time);
                }
                else
                {
                    return new DateTime();
                }
            }
        }
    }

    public class AdressLineCombine
    {
        string line1;
        string line2;
        string line3;

        /// <summary>
        /// The set flags only feed IsCompleteSet; Value reads the lines whether or not they were
        /// assigned.
        /// </summary>
        bool line1IsSet = false;
        bool line2IsSet = false;
        bool line3IsSet = false;

        public string Line1
        {
            get
            {
                return this.line1;
            }
            set
            {
                line1IsSet = true;
                this.line1 = value;
            }
        }

        public string Line2
        {
            get
            {
                return this.line2;
            }
            set
            {
                line2IsSet = true;
                this.line2 = value;
            }
        }

        public string Line3
        {
            get
            {
                return this.line3;
            }
            set
            {
                line3IsSet = true;
                this.line3 = value;
            }
        }

        public bool IsCompleteSet
        {
            get
            {
                return line1IsSet && line2IsSet && line3IsSet;
            }
        }

        /// <summary>
        /// Each non-empty line is trimmed and keeps its position: with only Line2 = "B" the result
        /// is "\r\nB", so B stays on the second line.
        /// </summary>
        public string Value
        {
            get
            {
                string s1;
                if (!string.IsNullOrEmpty(line1))
                {
                    s1 = String.Format("{0}", line1.Trim());
                }
                else
                {
                    s1 = string.Empty;
                }
                string s2;
                if (!string.IsNullOrEmpty(line2))
                {
                    s2 = String.Format("\r\n{0}", line2.Trim());
                }
                else
                {
                    s2 = string.Empty;
                }
                string s3;
                if (!string.IsNullOrEmpty(line3))
                {
                    // Line2 is empty here, so an extra line break takes its place and Line3 stays
                    // on the third line: Line1 "A", Line2 null and Line3 "C" give "A", a blank
                    // line, then "C".
                    if (string.IsNullOrEmpty(s2))
                    {
                        s2 = System.Environment.NewLine;
                    }
                    s3 = String.Format("\r\n{0}", line3.Trim());
                }
                else
                {
                    s3 = string.Empty;
                }
                return string.Format("{0}{1}{2}", s1, s2, s3);
            }
        }

        /// <summary>
        /// Both separators are accepted, so text with "\r\n" or bare "\n" breaks splits alike.
        /// StringSplitOptions.None keeps empty pieces, so a blank line keeps the lines after it in
        /// their places.
        /// </summary>
        public static string GetLine1(string street)
        {
            if (string.IsNullOrEmpty(street))
            {
                return string.Empty;
            }
            string[] seps = new string[] {
            Environment.NewLine,
            "\n"};
            string[] lines = street.Split(seps, StringSplitOptions.None);
            if (lines.Length < 1)
            {
                return string.Empty;
            }
            else
            {
                return lines[0];
            }
        }

        /// <summary>
        /// For "A\n\nC" this returns the empty second piece, matching how Value writes an empty
        /// Line2 between two filled lines.
        /// </summary>
        public static string GetLine2(string street)
        {
            if (string.IsNullOrEmpty(street))
            {
                return string.Empty;
            }

            string[] seps = new string[] {
            Environment.NewLine,
            "\n"};

            string[] lines = street.Split(seps, StringSplitOptions.None);
            if (lines.Length < 2)
            {
                return string.Empty;
            }
            else
            {
                return lines[1];
            }
        }

        /// <summary>
        /// Only the third piece is returned, so a fourth or later line is given back by none of the
        /// three getters: "A\nB\nC\nD" yields "C" here.
        /// </summary>
        public static string GetLine3(string street)
        {
            if (string.IsNullOrEmpty(street))
            {
                return string.Empty;
            }

            string[] seps = new string[] {
                          System.Environment.NewLine,
                          "\n"};

            string[] lines = street.Split(seps, StringSplitOptions.None);
            if (lines.Length < 3)
            {
                return string.Empty;
            }
            else
            {
                return lines[2];
            }
        }
    }

    public class StreetHouseNumberExtensionCombine
    {
        string street;
        string houseNumber;
        string extension;

        bool streetIsSet = false;
        bool houseNumberIsSet = false;
        bool extensionIsSet = false;

        public string Street
        {
            get
            {
                return this.street;
            }
            set
            {
                this.streetIsSet = true;
                this.street = value;
            }
        }

        public string HouseNumber
        {
            get
            {
                return this.houseNumber;
            }
            set
            {
                this.houseNumberIsSet = true;
                this.houseNumber = value;
            }
        }

        public string Extension
        {
            get
            {
                return this.extension;
            }
            set
            {
                this.extensionIsSet = true;
                this.extension = value;
            }
        }

        public bool IsCompleteSet
        {
            get
            {
                return streetIsSet && houseNumberIsSet && extensionIsSet;
            }
        }

        public string Value
        {
            get
            {
                // Trim removes only the outer spaces: street "Main St", number "12" and an empty
                // extension give "Main St 12".
                return string.Format("{0} {1} {2}", street, houseNumber, extension).Trim();
            }
        }

        /// <summary>
        /// Only the ASCII digits 0 to 9 count as part of a house number.
        /// </summary>
        static char[] numbers = new char[] {
        '0', 
        '1', 
        '2', 
        '3', 
        '4', 
        '5', 
        '6', 
        '7', 
        '8', 
        '9'};

        /// <summary>
        /// Takes the first unbroken run of digits, wherever it stands: "Main St 12a" gives "12",
        /// and a street with no digit gives the empty string.
        /// </summary>
        public static string GetHouseNumber(string street)
        {
            string num = string.Empty;
            if (string.IsNullOrEmpty(street))
            {
                return string.Empty;
            }
            int index = street.IndexOfAny(numbers);
            int i = 0;
            if (index >= 0)
            {
                foreach (char c in street.Substring(index).ToCharArray())
                {
                    if (!numbers.Contains(c))
                    {
                        break;
                    }
                    i = i + 1;
                }
                num = street.Substring(index, i);
            }

            return num;
        }

        /// <summary>
        /// Returns everything after that same digit run, untrimmed. For "Main St 12a" the index is
        /// 8 and the run is 2, so Substring(10, 1) gives "a", while "Main St 12 a" gives " a".
        /// Without any digit the result is empty, even if the text has a suffix.
        /// </summary>
        public static string GetExtension(string street)
        {
            string s = string.Empty;
            if (string.IsNullOrEmpty(street))
            {
                return string.Empty;
            }
            int index = street.IndexOfAny(numbers);
            int i = 0;
            if (index >= 0)
            {
                foreach (char c in street.Substring(index).ToCharArray())
                {
                    if (!numbers.Contains(c))
                    {
                        break;
                    }
                    i++;
                }
                s = street.Substring(index + i, street.Length - index - i);
            }
            return s;
        }
    }

    public class NameCombine
    {
        string _Name1;
        string _Name2;

        /// <summary>
        /// A value of 0 always writes Name1 as the company name, and 1 always splits into last and
        /// first name. Any other value splits only when Name2 is non-empty.
        /// </summary>
        int _NameAssignmentKind;

        bool name1IsSet = false;
        bool name2IsSet = false;
        bool parseNameFieldsToFullnameIsSet = false;

        public string Name1
        {
            get
            {
                return this._Name1;
            }
            set
            {
                this.name1IsSet = true;
                this._Name1 = value;
            }
        }

        public string Name2
        {
            get
            {
                return this._Name2;
            }
            set
            {
                this.name2IsSet = true;
                this._Name2 = value;
            }
        }

        public int NameAssignmentKind
        {
            get
            {
                return this._NameAssignmentKind;
            }
            set
            {
                this.parseNameFieldsToFullnameIsSet = true;
                this._NameAssignmentKind = value;
            }
        }

        public bool IsCompleteSet
        {
            get
            {
                return name1IsSet && name2IsSet && parseNameFieldsToFullnameIsSet;
            }
        }

        /// <summary>
        /// Does not consult IsCompleteSet; an unassigned kind reads as 0 and so selects the
        /// company-name path.
        /// </summary>
        public void SetProperties(IOutlookItem item)
        {
            bool nameSplit;
            if (this._NameAssignmentKind == 0)
            {
                nameSplit = false;
            }
            else if (this._NameAssignmentKind == 1)
            {
                nameSplit = true;
            }
            else
            {
                if (string.IsNullOrEmpty(this.Name2))
                {
                    nameSplit = false;
                }
                else
                {
                    nameSplit = true;
                }
            }

            // When splitting, Name1 goes to LastName and Name2 to FirstName. Otherwise only Name1
            // is written, to CompanyName, and Name2 is not written at all.
            if (nameSplit)
            {
                item.SetPropertyValue(new OutlookFieldProperties()
                {
                    FieldName = "LastName",
                    ItemType = (int)OutlookItemType.olContactItem
                }, this.Name1);
                item.SetPropertyValue(new OutlookFieldProperties()
                {
                    FieldName = "FirstName",
                    ItemType = (int)OutlookItemType.olContactItem
                }, this.Name2);
            }
            else
            {
                item.SetPropertyValue(new OutlookFieldProperties()
                {
                    FieldName = "CompanyName",
                    ItemType = (int)OutlookItemType.olContactItem
                }, this.Name1);
            }
        }
    }

    public class StreetHouseNumberCombine
    {
        string street;
        string houseNumber;

        bool streetIsSet = false;
        bool houseNumberIsSet = false;

        public string Street
        {
            get
            {
                return this.street;
            }
            set
            {
                this.streetIsSet = true;
                this.street = value;
            }
        }

        public string HouseNumber
        {
            get
            {
                return this.houseNumber;
            }
            set
            {
                this.houseNumberIsSet = true;
                this.houseNumber = value;
            }
        }
        public bool IsCompleteSet
        {
            get
            {
                return streetIsSet && houseNumberIsSet;
            }
        }


        /// <summary>
        /// The street is returned alone only when the house number is empty; an empty street with
        /// number "12" gives " 12" with a leading space.
        /// </summary>
        public string Value
        {
            get
            {
                if (string.IsNullOrEmpty(this.street) && string.IsNullOrEmpty(this.houseNumber))
                {
                    return string.Empty;
                }
                if (string.IsNullOrEmpty(this.houseNumber))
                {
                    return street;
                }
                return string.Format("{0} {1}", this.street, this.houseNumber);
            }
        }

        static char[] numbers = new char[]
            {
                '0', 
                '1', 
                '2', 
                '3', 
                '4', 
                '5', 
                '6', 
                '7', 
                '8',
                 '9'
        };


        /// <summary>
        /// Returns the text before the first digit, trimmed: "Main St 12a" gives "Main St". Text
        /// that starts with a digit, such as "2nd Ave 5", gives the empty string, and text with no
        /// digit comes back whole.
        /// </summary>
        public static string GetStreetWithoutHouseNumber(string street)
        {
            if (string.IsNullOrEmpty(street))
            {
                return string.Empty;
            }
            int index = street.IndexOfAny(numbers);
            if (index > 0)
            {
                return street.Substring(0, index).Trim();
            }
            else if (index == 0)
            {
                return string.Empty;
            }
            else
            {
                return street.Trim();
            }
        }

        /// <summary>
        /// Counterpart of GetStreetWithoutHouseNumber: everything from the first digit on,
        /// untrimmed, so "Main St 12a" gives "12a". Text starting with a digit is returned whole
        /// and trimmed, which puts all of it in the house number.
        /// </summary>
        public static string GetHouseNumber(string street)
        {
            if (string.IsNullOrEmpty(street))
            {
                return string.Empty;
            }
            int index = street.IndexOfAny(numbers);
            if (index > 0)
            {
                return street.Substring(index);
            }
            else if (index == 0)
            {
                return street.Trim();
            }
            return string.Empty;
        }
    }
}
