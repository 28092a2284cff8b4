// Stand-in for iTween, the tweening library: Hash and MoveTo, which moves the object's x, local
// or not, to the target over "time" seconds, evenly.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    float fromX, toX, time, elapsed;
    bool local;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.local = args["islocal"] is true;
        tween.fromX = tween.local ? target.transform.localPosition.x : target.transform.position.x;
        // Only x, time and islocal are read; iTween also takes y, z, easing and callbacks.
        tween.toX = Convert.ToSingle(args["x"]);
        tween.time = Convert.ToSingle(args["time"] ?? 1f);
        tween.elapsed = 0f;
        tween.enabled = true;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float x = fromX + (toX - fromX) * Math.Min(1f, elapsed / time);
        var p = local ? transform.localPosition : transform.position;
        p.x = x;
        if (local) transform.localPosition = p;
        else transform.position = p;
        if (elapsed >= time) enabled = false;
    }
}
