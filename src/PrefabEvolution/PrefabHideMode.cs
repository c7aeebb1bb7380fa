/*
 * One enum with two states, Open and Closed, for prefab hiding.
 */
using UnityEngine;

namespace PrefabEvolution {
    public enum PrefabHideMode { Open, Closed }
}
