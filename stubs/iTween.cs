// Stand-in for iTween: MoveTo and ScaleTo with the keys src/ passes ("y", "scale", "time",
// "easetype", linear), run on the engine's frames on scaled time; Stop ends them all.
using System;
using System.Collections;
using UnityEngine;
using UnityStandIn;

public class iTween
{
    public enum EaseType { linear }

    /// <summary>Moves to the given height; x and z stay.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Vector3 start = t.position, end = start;
        if (args.Contains("y")) end.y = Convert.ToSingle(args["y"]);
        Engine.Tween(t, Duration(args), done => t.position = Vector3.Lerp(start, end, done), typeof(iTween));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Vector3 start = t.localScale, end = (Vector3)args["scale"];
        Engine.Tween(t, Duration(args), done => t.localScale = Vector3.Lerp(start, end, done), typeof(iTween));
    }

    public static void Stop() { Engine.StopTweens(typeof(iTween)); }

    private static float Duration(Hashtable args) { return args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f; }
}
