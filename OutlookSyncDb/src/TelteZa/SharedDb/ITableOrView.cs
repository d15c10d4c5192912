namespace TelteZa.SharedDb
{
    /// <summary> A table or view of a database, by schema and name. </summary>
    public interface ITableOrView
    {
        string Name { get; }

        string Schema { get; }
    }
}
