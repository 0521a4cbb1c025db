// Stand-in for the iTween tween library: MoveTo moves a model's local x linearly over game time,
// with only the keys the game passes ("x", "time").
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    float from, to, duration, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.transform.localPosition.x;
        tween.to = Convert.ToSingle(args["x"]);
        tween.duration = Convert.ToSingle(args["time"]);
        print("iTween: " + target.name + " moves to x " + tween.to + " in " + tween.duration + " s");
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float done = Math.Min(elapsed / duration, 1);
        Vector3 position = transform.localPosition;
        position.x = from + (to - from) * done;
        transform.localPosition = position;
        if (done >= 1)
            Destroy(this);
    }
}
