// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): property definitions, extended property
// definitions and property sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public abstract class PropertyDefinitionBase
    {
        /// <summary>The key under which the stand-in keeps the value in an object's property bag.</summary>
        internal abstract string Key { get; }

        public override string ToString() => Key;
    }

    public class PropertyDefinition : PropertyDefinitionBase
    {
        internal PropertyDefinition(string name, Type type)
        {
            Name = name;
        }

        private string Name { get; }

        internal override string Key => Name;
    }

    public class ExtendedPropertyDefinition : PropertyDefinitionBase
    {
        private static readonly Dictionary<DefaultExtendedPropertySet, Guid> SetGuids = new Dictionary<DefaultExtendedPropertySet, Guid>
        {
            { DefaultExtendedPropertySet.Meeting, new Guid("6ED8DA90-450B-101B-98DA-00AA003F1305") },
            { DefaultExtendedPropertySet.Appointment, new Guid("00062002-0000-0000-C000-000000000046") },
            { DefaultExtendedPropertySet.Common, new Guid("00062008-0000-0000-C000-000000000046") },
            { DefaultExtendedPropertySet.PublicStrings, new Guid("00020329-0000-0000-C000-000000000046") },
            { DefaultExtendedPropertySet.Address, new Guid("00062004-0000-0000-C000-000000000046") },
            { DefaultExtendedPropertySet.InternetHeaders, new Guid("00020386-0000-0000-C000-000000000046") },
            { DefaultExtendedPropertySet.CalendarAssistant, new Guid("11000E07-B51B-40D6-AF21-CAA85EDAB1D0") },
            { DefaultExtendedPropertySet.UnifiedMessaging, new Guid("4442858E-A9E3-4E80-B900-317A210CC15B") },
            { DefaultExtendedPropertySet.Task, new Guid("00062003-0000-0000-C000-000000000046") },
            { DefaultExtendedPropertySet.Sharing, new Guid("00062040-0000-0000-C000-000000000046") },
        };

        public ExtendedPropertyDefinition(int tag, MapiPropertyType mapiType)
        {
            // The tag is not range checked here, while the EWS Managed API throws
            // ArgumentOutOfRangeException for a tag outside 0 to 65535.
            Tag = tag;
            MapiType = mapiType;
        }

        public ExtendedPropertyDefinition(DefaultExtendedPropertySet propertySet, int id, MapiPropertyType mapiType)
            : this(SetGuids[propertySet], id, mapiType)
        {
        }

        public ExtendedPropertyDefinition(DefaultExtendedPropertySet propertySet, string name, MapiPropertyType mapiType)
            : this(SetGuids[propertySet], name, mapiType)
        {
        }

        public ExtendedPropertyDefinition(Guid propertySetId, int id, MapiPropertyType mapiType)
        {
            PropertySetId = propertySetId;
            Id = id;
            MapiType = mapiType;
        }

        /// <summary>
        /// This constructor is private here, so a name can only be combined with a
        /// DefaultExtendedPropertySet; the EWS Managed API offers it publicly for any property set
        /// GUID.
        /// </summary>
        private ExtendedPropertyDefinition(Guid propertySetId, string name, MapiPropertyType mapiType)
        {
            PropertySetId = propertySetId;
            Name = name;
            MapiType = mapiType;
        }

        private int? Tag { get; }
        private int? Id { get; }
        private string Name { get; }
        private Guid? PropertySetId { get; }
        private MapiPropertyType MapiType { get; }

        internal override string Key
        {
            get
            {
                if (Tag != null)
                    return "x|tag|" + Tag.Value.ToString("X4", CultureInfo.InvariantCulture) + "|" + MapiType;
                return "x|" + PropertySetId.Value.ToString("D") + "|" + (Id != null ? "#" + Id.Value.ToString("X4", CultureInfo.InvariantCulture) : Name) + "|" + MapiType;
            }
        }

        internal bool Is(DefaultExtendedPropertySet set, int id) => PropertySetId == SetGuids[set] && Id == id;

        /// <summary>Rebuilds a definition from the key the store keeps it under.</summary>
        internal static ExtendedPropertyDefinition FromKey(string key)
        {
            var parts = key.Split(new[] { '|' }, 4);
            var type = (MapiPropertyType)Enum.Parse(typeof(MapiPropertyType), parts[3]);
            if (parts[1] == "tag")
                return new ExtendedPropertyDefinition(int.Parse(parts[2], NumberStyles.HexNumber, CultureInfo.InvariantCulture), type);
            var set = new Guid(parts[1]);
            if (parts[2].StartsWith("#", StringComparison.Ordinal))
                return new ExtendedPropertyDefinition(set, int.Parse(parts[2].Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture), type);
            return new ExtendedPropertyDefinition(set, parts[2], type);
        }

        public override bool Equals(object obj) => obj is ExtendedPropertyDefinition other && other.Key == Key;
        public override int GetHashCode() => Key.GetHashCode();
    }

    public sealed class PropertySet : IEnumerable<PropertyDefinitionBase>
    {
        private readonly List<PropertyDefinitionBase> properties = new List<PropertyDefinitionBase>();

        public PropertySet() : this(BasePropertySet.FirstClassProperties) { }

        /// <summary>
        /// The base set is not kept, so IdOnly and FirstClassProperties give the same set here; in
        /// the library it decides which first-class properties load.
        /// </summary>
        public PropertySet(BasePropertySet basePropertySet)
        {
        }

        public PropertySet(params PropertyDefinitionBase[] additionalProperties)
            : this(BasePropertySet.IdOnly, (IEnumerable<PropertyDefinitionBase>)additionalProperties) { }

        public PropertySet(BasePropertySet basePropertySet, params PropertyDefinitionBase[] additionalProperties)
            : this(basePropertySet, (IEnumerable<PropertyDefinitionBase>)additionalProperties) { }

        private PropertySet(BasePropertySet basePropertySet, IEnumerable<PropertyDefinitionBase> additionalProperties)
        {
            if (additionalProperties != null)
                AddRange(additionalProperties);
        }

        /// <summary>
        /// Each read returns a new set that can be changed, whereas the EWS Managed API has one
        /// shared read-only instance that throws when added to.
        /// </summary>
        public static PropertySet IdOnly => new PropertySet(BasePropertySet.IdOnly);
        internal static PropertySet FirstClassProperties => new PropertySet(BasePropertySet.FirstClassProperties);

        public BodyType? RequestedBodyType { get; set; }

        public void Add(PropertyDefinitionBase property)
        {
            // A null property is skipped silently here; the EWS Managed API throws
            // ArgumentNullException.
            if (property != null && !properties.Any(x => x.Key == property.Key))
                properties.Add(property);
        }

        public void AddRange(IEnumerable<PropertyDefinitionBase> propertyDefinitions)
        {
            foreach (var property in propertyDefinitions)
                Add(property);
        }

        public IEnumerator<PropertyDefinitionBase> GetEnumerator() => properties.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
