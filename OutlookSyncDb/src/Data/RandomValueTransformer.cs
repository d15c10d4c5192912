/*
 * Replaces any synchronized value with a newly generated random one of the configured kind, in
 * both directions. The constructor falls back to a default parameter whose behaviour is
 * OnlyApplyToNewDatabaseItems. Both conversion methods ignore their input and call the same
 * generator.
 */
using System;
using OutlookSyncDb;
using OutlookSyncDb.Data;

namespace OutlookSyncDb.Data
{
    class RandomValueTransformer : ITransformer
    {
        /// <summary>
        /// One Random instance per transformer, so successive calls draw from a single sequence.
        /// </summary>
        private Random random = new Random();

        private RandomValueParameter parameter;

        #region ITransformer Members

        public BaseParameter GetDefaultParameter()
        {
            return new RandomValueParameter()
            {
                Behaviour = TransformerBehaviour.OnlyApplyToNewDatabaseItems                
            };
        }

        #endregion
        
        public RandomValueTransformer(RandomValueParameter parameter)
        {
            if (parameter != null)
            {
                this.parameter = parameter;
            }
            else
            {
                this.parameter = (RandomValueParameter) GetDefaultParameter();
            }
        }

        #region ITransformer Members

        public object FromDbToOutlookValue(object value)
        {
            return getRandomValue();
        }

        #endregion

        #region ITransformer Members

        public object FromOutlookToDbValue(object value)
        {
            return getRandomValue();
        }

        #endregion

        private object getRandomValue()
        {
            switch (parameter.Kind)
            {
                case RandomValueType.Int16:
                    return (Int16) random.Next(Int16.MinValue, Int16.MaxValue);
                case RandomValueType.Int32:
                    return random.Next(Int32.MinValue, Int32.MaxValue);
                case RandomValueType.UInt16:
                    return (UInt16)random.Next(UInt16.MinValue, UInt16.MaxValue);
                case RandomValueType.UInt32:
                    // Random.Next returns an int and cannot reach the upper half of the unsigned
                    // range. So a value below Int32.MaxValue is doubled and a random 0 or 1 is
                    // added as the low bit; e.g. 5 and 1 give 11.
                    return (UInt32)random.Next(0, Int32.MaxValue) * 2u + (UInt32)random.Next(0, 2);
                case RandomValueType.GUID:
                    return Guid.NewGuid().ToString();
                default:
                    // Kinds not listed above yield null.
                    return null;
            }
        }
    }
}
