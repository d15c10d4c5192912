/*
 * Moves record data between the sync profile and a configured web service by building request
 * bodies, rewriting payloads, parsing responses and calling init endpoints. Both JSON and XML
 * payloads go through XmlReader and XmlWriter objects, so JSON uses the root element and
 * type-attribute mapping of JsonReaderWriterFactory. GetXmlData serialises an Outlook item plus a
 * DataRow into a request body. GetValue and GetString convert between text and typed values.
 * GetInitResult first runs the pre-init request and feeds its parsed result into the init request,
 * then parses the reply. ClearData strips NUL characters left by MemoryStream.GetBuffer and other
 * sources.
 */
using System;
using System.Data;
using System.Linq;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using System.Net;
using System.Xml.Linq;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Xml;
using OutlookSyncDb.Common;
using System.IO;
using System.Xml.Xsl;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Data;
using TelteZa.SharedDb;
using Newtonsoft.Json;

namespace OutlookSyncDb.DbWebService
{
    public static class DbWebServiceReaderHelper
    {
        /// <summary>
        /// Runs once, before the first use of any member, so SSL settings are applied before any
        /// WebClient request below.
        /// </summary>
        static DbWebServiceReaderHelper()
        {
            NetHelper.SetSslSettings();
        }



        /// <summary>
        /// A blank stylesheet returns the input array itself. Otherwise the payload is read in
        /// inputFormat, transformed, and written in outputFormat. With JSON output, the stylesheet
        /// must produce the root/type-attribute element shape that the JSON writer accepts.
        /// </summary>
        public static byte[] TransformDataIfNeeded(Byte[] data, String xslStyleSheet, ReaderWriterDataFormat inputFormat, ReaderWriterDataFormat outputFormat)
        {
            if (string.IsNullOrWhiteSpace(xslStyleSheet))
            {
                return data;
            }
            XslCompiledTransform transform = new XslCompiledTransform();
            XmlReader stylesheet = XmlReader.Create(new MemoryStream(Encoding.UTF8.GetBytes(xslStyleSheet)));
            MemoryStream ms = new MemoryStream();
            XmlWriter writer;
            XsltSettings xsltSettings=new XsltSettings() { EnableScript=true};
            transform.Load(stylesheet,xsltSettings, null);

            // For XML output, the writer takes its settings from the stylesheet's xsl:output, such
            // as indentation and encoding. Any format other than XML, JSON or JSON_Newtonsoft
            // throws before the transform runs.
            switch (outputFormat)
            {
                case ReaderWriterDataFormat.XML:
                    writer = XmlWriter.Create(ms, transform.OutputSettings);
                    break;
                case ReaderWriterDataFormat.JSON:
                case ReaderWriterDataFormat.JSON_Newtonsoft:
                    writer = JsonReaderWriterFactory.CreateJsonWriter(ms);
                    break;
                default:
                    throw new Exception(Properties.Resources.DataFormatInvalid);
            }

            // NUL characters are removed from the input first, so trailing zero bytes from a
            // previous GetBuffer call do not reach the parser.
            data = DbWebServiceReaderHelper.ClearData(data);
            transform.Transform(GetReader(data, inputFormat), writer);
            writer.Flush();
            // GetBuffer returns the stream's whole internal array, which is usually longer than
            // the written data and padded with zero bytes; ClearData drops those padding
            // characters.
            return DbWebServiceReaderHelper.ClearData(ms.GetBuffer());
        }

        /// <summary>
        /// Wraps a payload in an XmlReader for the given format. A format outside the three handled
        /// cases returns null.
        /// </summary>
        public static XmlReader GetReader(Byte[] data, ReaderWriterDataFormat dataFormat)
        {
            XmlReader dsReader = null;
            // Decoding and re-encoding as UTF-8 replaces any invalid byte sequence with the
            // Unicode replacement character before parsing.
            char[] cs = System.Text.Encoding.UTF8.GetChars(data);
            data = System.Text.Encoding.UTF8.GetBytes(cs);
            switch (dataFormat)
            {
                case ReaderWriterDataFormat.JSON:
                    // The built-in JSON reader exposes the payload as a "root" element whose
                    // children carry type attributes such as object, array, string or number.
                    dsReader = JsonReaderWriterFactory.CreateJsonReader(data, new XmlDictionaryReaderQuotas());
                    break;
                case ReaderWriterDataFormat.JSON_Newtonsoft:
                    String jsonString = System.Text.Encoding.UTF8.GetString(data);
                    // DeserializeXNode needs an object at the top level. A bare array or string is
                    // therefore wrapped, so [1,2] becomes {"item":[1,2]} and then
                    // <root><item>1</item><item>2</item></root>.
                    if (jsonString.StartsWith("[") && jsonString.EndsWith("]"))
                    {
                        jsonString = "{\"item\":" + jsonString + "}";
                    }
                    if (jsonString.StartsWith("\"") && jsonString.EndsWith("\""))
                    {
                        jsonString = "{\"item\":" + jsonString + "}";
                    }
                    // The arguments set the root element name to "root", add no json:Array
                    // attributes, and encode special characters in property names.
                    System.Xml.Linq.XDocument doc = Newtonsoft.Json.JsonConvert.DeserializeXNode
                        (jsonString, "root", false, true);
                    dsReader = doc.CreateReader();
                    break;
                case ReaderWriterDataFormat.XML:
                    dsReader = XmlReader.Create(new StreamReader(new MemoryStream(data)));
                    break;
            }

            return dsReader;
        }



        /// <summary>
        /// Walks all descendants of element, but not element itself, and retypes every type="null"
        /// attribute as "string".
        /// </summary>
        private static void replaceTypeNull(XElement element)
        {
            foreach (var child in element.Elements())
            {
                if(child.HasAttributes)
                {
                    if(child.Attribute("type").Value=="null")
                    {
                        child.Attribute("type").Value = "string";
                    }
                      
                }              
                replaceTypeNull(child);
            }
        }

        /// <summary>
        /// Builds &lt;root&gt;&lt;response/&gt;&lt;data/&gt;&lt;/root&gt;, with the parsed request
        /// data under "data", and writes it in the same format as the input. For JSON this gives
        /// {"response":{...},"data":{...}}.
        /// </summary>
        public static Byte[] MergeResponseWithData(Byte[] data, XElement xResponseData, ReaderWriterDataFormat dataFormat)
        {
            byte[] result;
            XElement xElement = XElement.Load(GetReader(ClearData(data), dataFormat));
            // AddTypeAttributeIfNeeded only sets types on elements that have children. Null-typed
            // leaves would keep "null", so they are retyped as strings first and are written as
            // empty strings instead of JSON nulls.
            if ((dataFormat == ReaderWriterDataFormat.JSON) || (dataFormat == ReaderWriterDataFormat.JSON_Newtonsoft))
            {
                replaceTypeNull(xResponseData);
            }
            XElement root = new XElement("root");
            // This renames the caller's element in place, so the caller's xResponseData is named
            // "response" afterwards.
            xResponseData.Name = "response";
            xElement.Name = "data";
            root.Add(xResponseData);
            root.Add(xElement);
            using (MemoryStream ms = new MemoryStream())
            {
                XmlWriter writer = null;
                switch (dataFormat)
                {
                    case ReaderWriterDataFormat.JSON:
                    case ReaderWriterDataFormat.JSON_Newtonsoft:
                        writer = JsonReaderWriterFactory.CreateJsonWriter(ms);
                        break;
                    case ReaderWriterDataFormat.XML:
                        writer = XmlWriter.Create(ms);
                        break;
                    default:
                        break;
                }
                // For JSON, type attributes are recomputed for every element that has children,
                // including root, response and data, because the JSON writer needs them to tell
                // objects from arrays.
                if ((dataFormat == ReaderWriterDataFormat.JSON) || (dataFormat == ReaderWriterDataFormat.JSON_Newtonsoft))
                {
                    AddTypeAttributeIfNeeded(root);                     
                }
                root.WriteTo(writer);
                writer.Flush();
                // The returned array is the stream's whole internal buffer, so it can extend past
                // the written data with zero bytes.
                result = ms.GetBuffer();
            }
            return result;
        }

        /// <summary>
        /// Recursively marks container elements for the JSON writer; leaves keep whatever type
        /// attribute they already have. Any existing type on an element with children is
        /// overwritten.
        /// </summary>
        public static void AddTypeAttributeIfNeeded(XElement element)
        {
            if (element.HasElements)
            {
                // The array rule needs at least two children with one shared name. For example,
                // <a><x/><x/></a> becomes an array, but <a><x/></a> and <a><x/><y/></a> become
                // objects.
                if (element.Elements().Count() > 1 && element.Elements().Select(x => x.Name).Distinct().Count() == 1)
                {
                    element.SetAttributeValue("type", "array");
                }
                else
                {
                    element.SetAttributeValue("type", "object");
                }
            }
            foreach (XElement child in element.Elements())
            {
                AddTypeAttributeIfNeeded(child);
            }
        }

        /// <summary>
        /// Serialises the primary key and every mapped standard and user field into a request body
        /// in the profile's data format. Each value sent is also written back into dbDr, so the row
        /// holds what was sent. Only non-null, non-DBNull values that the converter accepts are
        /// emitted.
        /// </summary>
        public static Byte[] GetXmlData(IOutlookItem outlookItem, DataRow dbDr, Profile profile, Boolean allStringValue, Boolean isNewItem)
        {
            MemoryStream ms = new MemoryStream();
            XmlWriter writer = null;
            DataConverter dataConverter = new DataConverter(profile);
            DbWebServiceSchemaHelper dbWebServiceSchemaHelper = new DbWebServiceSchemaHelper(profile);

            ReaderWriterDataFormat dataFormat = profile.DbWebService.CommonProperties.DataFormat;
            switch (dataFormat)
            {
                case ReaderWriterDataFormat.JSON:
                case ReaderWriterDataFormat.JSON_Newtonsoft:
                    writer = JsonReaderWriterFactory.CreateJsonWriter(ms);
                    // The JSON writer requires its top element to be named "root"; the object type
                    // makes the body a JSON object.
                    writer.WriteStartElement("root");
                    writer.WriteAttributeString("type", "object");
                    break;
                case ReaderWriterDataFormat.XML:
                    writer = XmlWriter.Create(ms);
                    writer.WriteStartElement(profile.DbWebService.RootTagName);
                    break;
            }

            // The key is written separately only when no standard or user relation already maps
            // it, which prevents a duplicate member. The row must also have that column with a
            // non-null value.
            if (profile.PkProperties.PrimaryKeyField != null &&
                !profile.StdFieldRelations.Any(x => x.DbField == profile.PkProperties.PrimaryKeyField) &&
                !profile.UserFieldRelations.Any(x => x.DbField == profile.PkProperties.PrimaryKeyField) &&
                dbDr.Table.Columns.Contains(profile.PkProperties.PrimaryKeyField.Name) &&
                dbDr[profile.PkProperties.PrimaryKeyField.Name] != null &&
                dbDr[profile.PkProperties.PrimaryKeyField.Name] != DBNull.Value)
            {
                // allStringValue forces a string key. Otherwise the format comes from the key's
                // entry in GetItemsRequest.Fields, falling back to string when the key is not
                // listed.
                String result = GetString(dbDr[profile.PkProperties.PrimaryKeyField.Name], allStringValue ? ValueDataFormat.@string : dbWebServiceSchemaHelper.PkDataFormat);
                writer.WriteElementString(profile.PkProperties.PrimaryKeyField.Name, result);
            }

            foreach (StdFieldRelation relation in profile.StdFieldRelations.AssignedDbList)
            {
                object value;
                if (dataConverter.TryGetValueForDb(dbDr, outlookItem, relation, isNewItem, out value))
                {
                    if (value != null && value != DBNull.Value)
                    {
                        // The field's format is looked up by name in GetItemsRequest.Fields;
                        // fields not listed there are sent as strings.
                        var field = profile.DbWebService.GetItemsRequest.Fields.FirstOrDefault(x => x.Name == relation.DbField.Name);
                        ValueDataFormat dataFormatForField = ValueDataFormat.@string;
                        if (field != null)
                        {
                            dataFormatForField = field.XmlDataType;
                        }
                        dbDr[relation.DbField.Name] = value;
                        // OuterXml values are parsed as UTF-8 markup and copied in as raw nodes
                        // under their own tag, not wrapped in an element named after the field.
                        // The value must therefore be well-formed XML.
                        if (dataFormatForField == ValueDataFormat.OuterXml)
                        {
                            XmlReader outerReader = XmlReader.Create(new MemoryStream(Encoding.UTF8.GetBytes(value.ToString())));
                            writer.WriteNode(outerReader, false);
                        }
                        else
                        {
                            writer.WriteStartElement(relation.DbField.Name);
                            // The type attribute drives the JSON writer. In XML format it also
                            // appears as an ordinary attribute on the element.
                            writer.WriteAttributeString("type", GetTypeString(dataFormatForField));
                            writer.WriteValue(value);
                            writer.WriteEndElement();
                        }

                    }
                }
            }
            foreach (UserFieldRelation relation in profile.UserFieldRelations.AssignedList)
            {
                // User fields read their raw value from the item's user property before
                // conversion; standard relations pass the whole item to the converter instead.
                object extractedValue = outlookItem.GetUserPropertyValue(relation.OutlookField);
                object value;
                if (dataConverter.TryGetValueForDb(dbDr, extractedValue, relation, isNewItem, out value))
                {
                    if (value != null && value != DBNull.Value)
                    {
                        var field = profile.DbWebService.GetItemsRequest.Fields.FirstOrDefault(x => x.Name == relation.DbField.Name);
                        ValueDataFormat dataFormatForField = ValueDataFormat.@string;
                        if (field != null)
                        {
                            dataFormatForField = field.XmlDataType;
                        }
                        dbDr[relation.DbField.Name] = value;
                        if (dataFormatForField == ValueDataFormat.OuterXml)
                        {
                            XmlReader outerReader = XmlReader.Create(new MemoryStream(Encoding.UTF8.GetBytes(value.ToString())));

                            writer.WriteNode(outerReader, false);
                        }
                        else
                        { 
                            writer.WriteStartElement(relation.DbField.Name);
                            writer.WriteAttributeString("type", GetTypeString(dataFormatForField));
                            writer.WriteValue(value);
                            writer.WriteEndElement();
                        }
                    }
                }
            }

            // Closes the root element opened in the format switch; Flush pushes the written data
            // into ms before the buffer is taken.
            writer.WriteEndElement();
            writer.Flush();
            return ms.GetBuffer();
        }


        /// <summary>
        /// Gives the DataColumn type for a field format. Both decimal and number map to decimal,
        /// and OuterXml or any other format falls back to String.
        /// </summary>
        public static Type GetDotNetType(ValueDataFormat dataFormat)
        {
            switch (dataFormat)
            {
                case ValueDataFormat.@string:
                    return typeof(String);
                case ValueDataFormat.integer:
                    return typeof(Int32);
                case ValueDataFormat.@float:
                    return typeof(float);
                case ValueDataFormat.@decimal:
                    return typeof(decimal);
                case ValueDataFormat.datetime:
                    return typeof(DateTime);
                case ValueDataFormat.boolean:
                    return typeof(bool);
                case ValueDataFormat.number:
                    return typeof(decimal);
                default:
                    return typeof(String);
            }
        }

        /// <summary>
        /// Returns a sample key value of the .NET type GetDotNetType gives for the same format.
        /// </summary>
        public static object GetDemoPkValue(ValueDataFormat dataFormat)
        {
            switch (dataFormat)
            {
                case ValueDataFormat.@string:
                    return "PkValue";
                case ValueDataFormat.integer:
                    return 1;
                case ValueDataFormat.@float:
                    return 1.1f;
                case ValueDataFormat.@decimal:
                    // The decimal constructor takes the 96-bit integer parts, the sign and the
                    // scale; 11 with scale 1 is 1.1, and below, 1 with scale 0 is 1.
                    return new decimal(11, 0, 0, false, 1);
                case ValueDataFormat.datetime:
                    return new DateTime(2000, 1, 1);
                case ValueDataFormat.boolean:
                    return true;
                case ValueDataFormat.number:
                    return new decimal(1, 0, 0, false, 0);
                default:
                    return "PkValue";
            }
        }

        /// <summary>
        /// Maps a format to a JSON writer type name. All numeric formats become "number", OuterXml
        /// becomes "object", and datetime falls to the default "string".
        /// </summary>
        public static String GetTypeString(ValueDataFormat dataFormat)
        {
            if (dataFormat == ValueDataFormat.OuterXml)
            {
                return "object";
            }
            switch (dataFormat)
            {
                case ValueDataFormat.@string:
                    return "string";
                case ValueDataFormat.integer:
                case ValueDataFormat.@float:
                case ValueDataFormat.@decimal:
                case ValueDataFormat.number:
                    return "number";
                case ValueDataFormat.boolean:
                    return "boolean";
                default:
                    return "string";
            }
        }

        /// <summary>
        /// Parses text in the XML invariant forms that XmlConvert uses, so decimals need a dot
        /// ("1.5") and booleans "true", "false", "1" or "0". Null or empty text returns null, and
        /// malformed text throws FormatException.
        /// </summary>
        public static object GetValue(String value, ValueDataFormat dataFormat)
        {
            if (String.IsNullOrEmpty(value))
            {
                return null;
            }
            switch (dataFormat)
            {
                case ValueDataFormat.@string:
                    return value;
                case ValueDataFormat.integer:
                    return XmlConvert.ToInt32(value);
                case ValueDataFormat.@float:
                    return XmlConvert.ToSingle(value);
                case ValueDataFormat.@decimal:
                case ValueDataFormat.number:
                    return XmlConvert.ToDecimal(value);
                case ValueDataFormat.datetime:
                    // Local mode converts the parsed time to local time; for example, a UTC "Z"
                    // value is shifted by the machine's offset.
                    return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Local);
                case ValueDataFormat.boolean:
                    return XmlConvert.ToBoolean(value);
                case ValueDataFormat.OuterXml:
                    return null;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Same conversions as the string overload, except that OuterXml returns the element's full
        /// markup instead of null.
        /// </summary>
        public static object GetValue(XElement xElement, ValueDataFormat dataFormat)
        {
            if (dataFormat == ValueDataFormat.OuterXml)
            {
                XmlReader outerReader = xElement.CreateReader();
                // Read moves the new reader onto the element's start tag, so ReadOuterXml returns
                // the element including its own tags.
                outerReader.Read();
                return outerReader.ReadOuterXml();
            }
            // Value joins the text of all descendants, so an element with children yields their
            // combined text.
            String value = xElement.Value;
            if (String.IsNullOrEmpty(value))
            {
                return null;
            }
            switch (dataFormat)
            {
                case ValueDataFormat.@string:
                    return value;
                case ValueDataFormat.integer:
                    return XmlConvert.ToInt32(value);
                case ValueDataFormat.@float:
                    return XmlConvert.ToSingle(value);
                case ValueDataFormat.@decimal:
                case ValueDataFormat.number:
                    return XmlConvert.ToDecimal(value);
                case ValueDataFormat.datetime:
                    return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Local);
                case ValueDataFormat.boolean:
                    return XmlConvert.ToBoolean(value);
                default:
                    return value;
            }
        }

        /// <summary>
        /// The inverse of GetValue. The value is coerced with Convert and then formatted by
        /// XmlConvert, so decimal 1.1 gives "1.1" and true gives "true".
        /// </summary>
        public static String GetString(object value, ValueDataFormat dataFormat)
        {
            switch (dataFormat)
            {
                case ValueDataFormat.@string:
                    return Convert.ToString(value);
                case ValueDataFormat.integer:
                    return XmlConvert.ToString(Convert.ToInt32(value));
                case ValueDataFormat.@float:
                    return XmlConvert.ToString(Convert.ToSingle(value));
                case ValueDataFormat.@decimal:
                case ValueDataFormat.number:
                    return XmlConvert.ToString(Convert.ToDecimal(value));
                case ValueDataFormat.datetime:
                    return XmlConvert.ToString(Convert.ToDateTime(value), XmlDateTimeSerializationMode.Local);
                case ValueDataFormat.boolean:
                    return XmlConvert.ToString(Convert.ToBoolean(value));
                default:
                    return Convert.ToString(value);
            }
        }

        /// <summary>
        /// Re-serialises XML text in indented form with its declaration on the first line. Text
        /// that fails to parse is returned unchanged.
        /// </summary>
        public static String FormatXml(String xmlText)
        {
            try
            {
                XDocument doc = XDocument.Load(new MemoryStream(ClearData(Encoding.UTF8.GetBytes(xmlText))));
                // Without a declaration in the source, the format produces an empty first line
                // before the document.
                return string.Format("{0}\r\n{1}", doc.Declaration, doc);
            }
            catch (Exception)
            {
                return xmlText;
            }


        }

        /// <summary>
        /// Round-trips the bytes through UTF-8 and drops every NUL character, so "ab\0\0" comes
        /// back as the bytes of "ab".
        /// </summary>
        public static byte[] ClearData(byte[] data)
        {
            return Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(data).Replace("\0", string.Empty));
        }

        /// <summary>
        /// Returns null when no URL is configured. Otherwise it runs the pre-init request first and
        /// lets its parsed result shape the query string, headers, URL and body of this request.
        /// </summary>
        public static Byte[] GetInitData(InitRequestProperties initRequestProperties)
        {
            if (string.IsNullOrWhiteSpace(initRequestProperties.Url))
            {
                return null;
            }
            byte[] result;
            // A null pre-init result is passed on as is when the pre-init request has no URL.
            XElement preInitResult = GetPreInitResult(initRequestProperties.PreInitRequestProperties);
            using (WebClient client = new WebClient())
            {
                client.QueryString = initRequestProperties.GetQueryString(preInitResult);
                client.Headers= initRequestProperties.GetHeaders(preInitResult);
                // Authorization is added here only; GetPreInitData sends its request without this
                // call.
                initRequestProperties.Profile.DbWebService.CommonProperties.AddAuthorizationIfNeeded(client, true);
                // GET downloads directly; other methods either upload a raw UTF-8 body or send
                // form values, depending on UseBodyValues.
                if (initRequestProperties.UseGetMethod)
                {
                    result = client.DownloadData(initRequestProperties.GetResolvedValue(initRequestProperties.GetUrl(preInitResult)));
                }
                else
                if (!initRequestProperties.UseBodyValues)
                {
                    result = client.UploadData(initRequestProperties.GetResolvedValue(initRequestProperties.GetUrl(preInitResult)), initRequestProperties.HttpMethod, initRequestProperties.GetBody(preInitResult).GetClearUTF8Data());
                }
                else
                {
                    result = client.UploadValues(initRequestProperties.GetResolvedValue(initRequestProperties.GetUrl(preInitResult)), initRequestProperties.HttpMethod, initRequestProperties.GetBodyValues(preInitResult));
                }
                // The raw response goes through the profile's error check before it is returned.
                initRequestProperties.Profile.DbWebService.ThrowErrorResponseExceptionIfNeeded(result, initRequestProperties.IsForDynData);
            }
            return result;
        }

        /// <summary>
        /// Same three request modes as GetInitData, without a preceding request and without the
        /// authorization step.
        /// </summary>
        public static Byte[] GetPreInitData(PreInitRequestProperties preInitRequestProperties)
        {
            if (string.IsNullOrWhiteSpace(preInitRequestProperties.Url))
            {
                return null;
            }
            byte[] result;
            using (WebClient client = new WebClient())
            {
                client.QueryString = preInitRequestProperties.GetQueryString();
                client.Headers = preInitRequestProperties.GetHeaders();

                if (preInitRequestProperties.UseGetMethod)
                {
                    result = client.DownloadData(preInitRequestProperties.GetResolvedValue(preInitRequestProperties.GetUrl()));
                }
                else
                if (!preInitRequestProperties.UseBodyValues)
                {
                    result = client.UploadData(preInitRequestProperties.GetResolvedValue(preInitRequestProperties.GetUrl()), preInitRequestProperties.HttpMethod, preInitRequestProperties.GetBody().GetClearUTF8Data());
                }
                else
                {
                    result = client.UploadValues(preInitRequestProperties.GetResolvedValue(preInitRequestProperties.GetUrl()), preInitRequestProperties.HttpMethod, preInitRequestProperties.GetBodyValues());
                }
                preInitRequestProperties.Profile.DbWebService.ThrowErrorResponseExceptionIfNeeded(result, preInitRequestProperties.IsForDynData);

            }
            return result;
        }

        /// <summary>
        /// Parses the pre-init response in the format chosen by IsForDynData. A missing URL yields
        /// null, and parse errors propagate to the caller.
        /// </summary>
        public static XElement GetPreInitResult(PreInitRequestProperties preInitRequestProperties)
        {
            Byte[] result = GetPreInitData(preInitRequestProperties);
            if (result == null)
            {
                return null;
            }
            ReaderWriterDataFormat readerWriterDataFormat;
            if (preInitRequestProperties.IsForDynData)
            {
                readerWriterDataFormat = preInitRequestProperties.Profile.DbWebService.DynCommonProperties.DataFormat;
            }
            else
            {
                readerWriterDataFormat = preInitRequestProperties.Profile.DbWebService.CommonProperties.DataFormat;
            }
            return XElement.Load(DbWebServiceReaderHelper.GetReader(result, readerWriterDataFormat));
        }

        /// <summary>
        /// Like GetPreInitResult, except that a response that cannot be parsed in the configured
        /// format is not treated as an error.
        /// </summary>
        public static XElement GetInitResult(InitRequestProperties initRequestProperties)
        {
            Byte[] result = GetInitData(initRequestProperties);
            if (result == null)
            {
                return null;
            }
            ReaderWriterDataFormat readerWriterDataFormat;
            if(initRequestProperties.IsForDynData)
            {
                readerWriterDataFormat = initRequestProperties.Profile.DbWebService.DynCommonProperties.DataFormat;
            }
            else
            {
                readerWriterDataFormat = initRequestProperties.Profile.DbWebService.CommonProperties.DataFormat;
            }
            try
            {
                return XElement.Load(DbWebServiceReaderHelper.GetReader(result, readerWriterDataFormat));
            }
            catch (Exception)//data cannot be read as xml format, entire text is treated as value
            {
                // The whole response text becomes the value of a bare "root" element, so a
                // plain-text reply still yields an XElement.
                XElement xText = new XElement("root");
                xText.Add(Encoding.UTF8.GetString(result));
                return xText;
            }
        }

  
    }
}
