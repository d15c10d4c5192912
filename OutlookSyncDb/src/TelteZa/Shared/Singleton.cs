/*
 * Hands out one shared instance of T for each closed generic type, created by the nested class's
 * static initialiser, so T needs a public parameterless constructor.
 */
namespace TelteZa.Shared
{
    /// <summary>
    /// Singleton base implementation.
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private class SingletonCreator
        {
            internal static readonly T instance = new T();
        }

        private Singleton() { }

        public static T UniqueInstance
        {
            get
            {
                return SingletonCreator.instance;
            }
        }
    }
}
