/*
 * Lazily creates one instance of a plain class by invoking its parameterless non-public
 * constructor through reflection.
 */
using System.Reflection;

public abstract class Singleton<T> where T : Singleton<T>
{
    protected Singleton()
    { }

    private static T _ins;
    public static T Ins
    {
        get
        {
            if (_ins == null)
            {
                // Only non-public constructors are searched, so a T with only a public constructor
                // makes Ins return null.
                ConstructorInfo ctor = System.Array.Find<ConstructorInfo>(typeof(T).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance), c => c.GetParameters().Length == 0);
                if (ctor != null)
                {
                    _ins = ctor.Invoke(null) as T;
                }
            }
            return _ins;
        }
    }
}
