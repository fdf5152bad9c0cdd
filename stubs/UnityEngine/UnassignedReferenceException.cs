// Stand-in for the Unity engine (UnityEngine): the error for an inspector field left empty.
using System;

namespace UnityEngine
{
    public class UnassignedReferenceException : SystemException
    {
        public UnassignedReferenceException(string message) : base(message) { }
    }
}
