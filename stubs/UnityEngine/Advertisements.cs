// Stand-in for the Unity Ads namespace (UnityEngine.Advertisements): src/ only names it in using
// directives and calls nothing in it.
namespace UnityEngine.Advertisements
{
    public static class Advertisement { }
}
