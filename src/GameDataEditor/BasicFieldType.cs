using UnityEngine;

namespace GameDataEditor {
    /// <summary>
    /// Attributes define different basic field descriptions.
    /// </summary>
    [System.FlagsAttribute]
    public enum BasicFieldType {
        /// <summary>
        /// One bit per type so that types can be combined. Undefined is zero, meaning no type set.
        /// </summary>
        Undefined = 0,
        Bool = 0x01,
        Int = 0x02,
        Float = 0x04,
        String = 0x08,
        Vector2 = 0x10,
        Vector3 = 0x20,
        Vector4 = 0x40,
        Color = 0x80
    }
}
