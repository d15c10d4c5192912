using System;

namespace OutlookSyncDb.Data
{
    /// <summary> Names a transformer class and the type of its parameter. </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class TransformerAttribute : Attribute
    {
        /// <summary> The caption (or its resource key) of the transformer. </summary>
        public string Caption { get; set; }

        /// <summary> The <see cref="BaseParameter"/> subclass the transformer takes. </summary>
        public Type ParameterType { get; set; }
    }
}
