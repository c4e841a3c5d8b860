using UnityEngine;

namespace presets
{
    /// <summary>
    /// A prefab whose copies are made ahead, for a pool to hand out.
    /// </summary>
    public class PreInstPrefab
    {
        public PreInstPrefab(GameObject prefab)
        {
            this.prefab = prefab;
        }

        public GameObject prefab { get; private set; }
    }
}
