/*
 * Global flag: collisionscript sets it on Tree hits, clears it at Start.
 */
using UnityEngine;

public class Staticchecks: MonoBehaviour {

    public static bool treehit = false;
}
