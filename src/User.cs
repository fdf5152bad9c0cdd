/*
 * Serializable account holding credentials, a token, email, roles, and both a numeric and a uuid
 * identifier.
 */
using System;
using UnityEngine;

[Serializable]
public class User
{
    public string token;
    public string password;
	public string username;
	public string email;
	public string[] roles;
	public int id;
	public string uuid;
}
