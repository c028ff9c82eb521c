// Replacement for the iTween tweening library (not its code): MoveTo and MoveFrom on an object's
// position, by "x", "y", "z" and "time", with "oncomplete" sent through SendMessage at the end.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float duration, elapsed;
    string oncomplete;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Moves from where the object is to the given values.</summary>
    public static void MoveTo(GameObject target, Hashtable args) => Move(target, args, false);

    /// <summary>Puts the object at the given values and moves it back to where it was.</summary>
    public static void MoveFrom(GameObject target, Hashtable args) => Move(target, args, true);

    static void Move(GameObject target, Hashtable args, bool backwards)
    {
        var here = target.transform.position;
        var there = new Vector3(Value(args, "x", here.x), Value(args, "y", here.y), Value(args, "z", here.z));
        var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = backwards ? there : here;
        tween.to = backwards ? here : there;
        tween.duration = Value(args, "time", 1);
        tween.elapsed = 0;
        tween.oncomplete = args["oncomplete"] as string;
        tween.enabled = true;
        target.transform.position = tween.from;
    }

    static float Value(Hashtable args, string key, float otherwise) => args.Contains(key) ? System.Convert.ToSingle(args[key]) : otherwise;

    void Update()
    {
        elapsed += Time.deltaTime;
        transform.position = Vector3.Lerp(from, to, elapsed / duration);
        if (elapsed < duration) return;
        enabled = false;
        if (oncomplete != null) gameObject.SendMessage(oncomplete);
    }
}
