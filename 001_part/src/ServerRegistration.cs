/*
 * Holds one registered server entry, an identifier, display name, server, login and credential,
 * all set through the constructor and left publicly writable.
 */
using System;

internal sealed class ServerRegistration
{
    public Guid Id;
    public string Name = string.Empty;
    public string Server = string.Empty;
    public string Login = string.Empty;
    public string Credential = string.Empty;

    public ServerRegistration(Guid id, string name, string server, string login, string credential)
    {
        this.Id = id;
        this.Name = name;
        this.Server = server;
        this.Login = login;
        this.Credential = credential;
    }
}
