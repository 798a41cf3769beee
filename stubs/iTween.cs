// Small working replacement of the iTween tweening library, written from the scripts' calls: Hash,
// EaseType.linear and RotateTo, turning linearly over one second of scaled time in the frame loop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    Vector3 from, by;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = target.transform.localEulerAngles;
        tween.by = new Vector3(Turn(tween.from.x, args["x"]), Turn(tween.from.y, args["y"]), Turn(tween.from.z, args["z"]));
        tween.elapsed = 0;
    }

    static float Turn(float from, object to)
    {
        if (to == null) return 0;
        float turn = (Convert.ToSingle(to) - from) % 360;
        return turn > 180 ? turn - 360 : turn < -180 ? turn + 360 : turn;
    }

    void Update()
    {
        elapsed = Math.Min(elapsed + Time.deltaTime, 1);
        transform.localEulerAngles = new Vector3(from.x + by.x * elapsed, from.y + by.y * elapsed, from.z + by.z * elapsed);
        if (elapsed == 1) Destroy(this);
    }
}
