/*
 * A distinct exception type with the usual message, inner-exception and serialization
 * constructors, so callers can catch it separately.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
public class ManagerException : Exception
{
    public ManagerException() { }
    public ManagerException(string message) : base(message) { }
    public ManagerException(string message, Exception inner) : base(message, inner) { }
    protected ManagerException(
      SerializationInfo info,
      StreamingContext context) : base(info, context) { }
}
