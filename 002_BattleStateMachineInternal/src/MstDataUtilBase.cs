/// <summary>
/// Lazy singleton per T: Instance finds a loaded object of type T, caches it in a per-type static
/// field, and logs an error and returns null when none exists.
/// </summary>
public class MstDataUtilBase<T> : UnityEngine.MonoBehaviour where T : UnityEngine.MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null) {
                instance = (T)FindObjectOfType(typeof(T));

                if (instance == null) {
                    UnityEngine.Debug.LogError(typeof(T) + "is nothing");
                }
            }

            return instance;
        }
    }
}
