/*
 * Defines a role component holding editable tuning values, plus a plain data holder for one
 * snapshot entry.
 */
using UnityEngine;
using System.Collections.Generic;
using UnitySystemConf;



public class BaseRole :MonoBehaviour
{
    public bool isPaiLei=false;
    public float speedcan = 1f;
    public float attack_distance = 0.5f;
    public float see_taget = 1000f;
    public float run_speed = 0.04f;
}
/// <summary>
/// This is not a component; render starts as an empty list and scaleto defaults to 1.
/// </summary>
public class stOnePlayerSnapshoot
{
        public GameObject clone;
        public float time0;
        public float av;
        public float sv;
        public bool additive;
        public List<GameObject> render = new List<GameObject>();
        public float scaleto = 1f;
}
