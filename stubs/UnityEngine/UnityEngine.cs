// A stand-in for the Unity engine, not the engine: only the types this project names, so that the
// library builds and runs outside Unity. The engine's part (sending Awake) is done by the caller.
using System;

namespace UnityEngine
{
    public class MonoBehaviour
    { }

    [AttributeUsage(AttributeTargets.Class)]
    public class DisallowMultipleComponentAttribute : Attribute
    { }
}
