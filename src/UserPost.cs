/*
 * Serializable registration body that carries only a password, username and email.
 */
using System;
using UnityEngine;

[Serializable]
public class UserPost
{
    public string password;
	public string username;
	public string email;
}
