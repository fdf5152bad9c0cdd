/*
 * Serializable error response with a type, title and detail, plus per-field violations that pair a
 * property path with a message.
 */
using System;
using UnityEngine;

[Serializable]
public class ApiPlatformOnlineErrorHandler
{
    public string type;
    public string title;
    public string detail;
    public SymfonyViolation[] violations; 

}

[Serializable]
public class SymfonyViolation
{
    public string propertyPath;
    public string message;
}
