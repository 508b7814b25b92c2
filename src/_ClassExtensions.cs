/// <summary>
/// Null checks for the lazy m... lookups. A destroyed engine object is not a true null but counts
/// as one here, so the lookup runs again.
/// </summary>
public static class _ClassExtensions
{
    public static bool IsNull(this object obj)
    {
        if (obj is UnityEngine.Object)
        {
            return (UnityEngine.Object)obj == null;
        }
        return obj == null;
    }
}
