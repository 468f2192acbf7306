// Stand-in for iTween, the tween library: a small working replacement with only the calls that the
// scripts make. It runs as a component on the target and turns it over the engine's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }

    public enum EaseType { linear }

    Hashtable args;
    Vector3 from, to;
    float elapsed;
    bool ready;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Turns to the angles given as x, y and z, the shorter way, in time seconds, linearly.</summary>
    public static void RotateTo(GameObject target, Hashtable args) => target.AddComponent<iTween>().args = args;

    void Update()
    {
        if (!ready)
        {
            ready = true;
            from = to = transform.eulerAngles;
            to.x += Turn(from.x, "x");
            to.y += Turn(from.y, "y");
            to.z += Turn(from.z, "z");
        }
        elapsed += Time.deltaTime;
        float played = elapsed / (args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1);
        var loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
        // pingPong goes there and back for ever; loop starts again from the beginning.
        float t = loop == LoopType.pingPong ? 1 - Math.Abs(1 - played % 2) : loop == LoopType.loop ? played % 1 : Math.Min(played, 1);
        transform.eulerAngles = from + (to - from) * t;
        if (loop == LoopType.none && played >= 1) Destroy(this);
    }

    float Turn(float angle, string axis) =>
        args.ContainsKey(axis) ? Transform.DeltaAngle(angle, Convert.ToSingle(args[axis])) : 0;
}
