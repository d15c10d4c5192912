// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): the base of items and folders, holding the
// property values in a bag that the stand-in's store loads and saves (only the properties changed since loading).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public abstract class ServiceObject
    {
        internal readonly Dictionary<string, object> Bag = new Dictionary<string, object>();
        internal Dictionary<string, string> Snapshot = new Dictionary<string, string>();
        internal readonly HashSet<string> Removed = new HashSet<string>();

        internal ServiceObject(ExchangeService service)
        {
            Service = service ?? throw new ArgumentNullException(nameof(service));
        }

        public ExchangeService Service { get; }

        public abstract bool IsNew { get; }

        /// <summary>
        /// Each access builds a new collection from the bag's extended entries. Adding to or
        /// removing from the returned collection therefore never reaches the bag, unlike the EWS
        /// Managed API, where ExtendedProperties is the object's own collection.
        /// </summary>
        public ExtendedPropertyCollection ExtendedProperties =>
            new ExtendedPropertyCollection(Bag.Where(x => x.Key.StartsWith("x|", StringComparison.Ordinal))
                .Select(x => new ExtendedProperty(ExtendedPropertyDefinition.FromKey(x.Key), x.Value)));

        public bool TryGetProperty<T>(PropertyDefinitionBase propertyDefinition, out T propertyValue)
        {
            propertyValue = default(T);
            var value = GetEffectiveValue(propertyDefinition.Key);
            if (value == null)
                return false;

            if (value is DateTime date)
                value = Service.FromStoreTime(date);

            if (value is T typed)
            {
                propertyValue = typed;
                return true;
            }

            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (target.IsEnum && value is string text)
            {
                propertyValue = (T)Enum.Parse(target, text);
                return true;
            }

            propertyValue = (T)Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>The value a filter or TryGetProperty sees: the stored value, else the server's computed value.</summary>
        internal virtual object GetEffectiveValue(string key) => Bag.TryGetValue(key, out var value) ? value : null;

        internal T GetValueOrDefault<T>(PropertyDefinition definition)
        {
            if (!Bag.TryGetValue(definition.Key, out var value) || value == null)
                return default(T);
            if (value is DateTime date)
                value = Service.FromStoreTime(date);
            return (T)value;
        }

        /// <summary>A collection-valued property; created (empty) on first access, as EWS does for new objects.</summary>
        internal T GetCollection<T>(PropertyDefinition definition) where T : class, new()
        {
            if (!Bag.TryGetValue(definition.Key, out var value) || value == null)
            {
                value = new T();
                Bag[definition.Key] = value;
            }

            return (T)value;
        }

        internal void SetValue(PropertyDefinition definition, object value) => SetValue(definition, value, null);

        internal void SetValue(PropertyDefinition definition, object value, TimeZoneInfo timeZone)
        {
            if (value is DateTime date)
                value = Service.ToStoreTime(date, timeZone);
            Bag[definition.Key] = value;
            Removed.Remove(definition.Key);
        }

        internal void SetExtended(ExtendedPropertyDefinition definition, object value)
        {
            if (value is DateTime date)
                value = Service.ToStoreTime(date, null);
            else if (value is IEnumerable<string> strings && !(value is string) && !(value is string[]))
                value = strings.ToArray();
            Bag[definition.Key] = value;
            Removed.Remove(definition.Key);
        }

        internal bool RemoveExtended(ExtendedPropertyDefinition definition)
        {
            var had = Bag.Remove(definition.Key);
            Removed.Add(definition.Key);
            return had;
        }

        internal IEnumerable<string> ChangedKeys() =>
            Bag.Where(x => !Snapshot.TryGetValue(x.Key, out var before) || before != StoreXml.Fingerprint(x.Value)).Select(x => x.Key).ToList();

        /// <summary>Fills the bag from a record's property elements.</summary>
        internal void LoadBag(XElement record)
        {
            Bag.Clear();
            Removed.Clear();
            Snapshot = new Dictionary<string, string>();
            foreach (var element in record.Elements("p"))
            {
                var key = (string)element.Attribute("k");
                var value = StoreXml.Read(element);
                Bag[key] = value;
                Snapshot[key] = StoreXml.Fingerprint(value);
            }
        }

        /// <summary>Writes the properties changed since loading into a record; returns the keys written or removed.</summary>
        internal List<string> WriteChanges(XElement record)
        {
            var keys = ChangedKeys().ToList();
            foreach (var key in keys)
            {
                record.Elements("p").Where(x => (string)x.Attribute("k") == key).Remove();
                record.Add(StoreXml.Write(key, Bag[key]));
            }

            foreach (var key in Removed)
                record.Elements("p").Where(x => (string)x.Attribute("k") == key).Remove();

            keys.AddRange(Removed);
            return keys;
        }

        internal void MarkSaved()
        {
            Removed.Clear();
            Snapshot = Bag.ToDictionary(x => x.Key, x => StoreXml.Fingerprint(x.Value));
        }
    }
}
