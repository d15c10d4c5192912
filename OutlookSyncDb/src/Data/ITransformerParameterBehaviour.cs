namespace OutlookSyncDb.Data
{
    /// <summary> A parameter of a transformer that makes a value of its own (constant, random, variable). </summary>
    public interface ITransformerParameterBehaviour
    {
        /// <summary> Whether the value is written always or only into new database rows. </summary>
        TransformerBehaviour Behaviour { get; }
    }
}
