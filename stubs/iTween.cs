// Stand-in for the iTween animation asset: Hash and ShakePosition, the members src/ calls.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    float x, y, time;
    Vector3 offset;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // Shakes the target by up to x and y for time seconds, then puts it back.
    public static void ShakePosition(GameObject target, Hashtable args)
    {
        var shake = target.AddComponent<iTween>();
        shake.x = Convert.ToSingle(args["x"] ?? 0);
        shake.y = Convert.ToSingle(args["y"] ?? 0);
        shake.time = Convert.ToSingle(args["time"] ?? 0);
    }

    void Update()
    {
        time -= Time.deltaTime;
        var next = time > 0 ? new Vector3(UnityEngine.Random.Range(-x, x), UnityEngine.Random.Range(-y, y)) : Vector3.zero;
        transform.position += next - offset;
        offset = next;
        if (time <= 0) Destroy(this);
    }
}
