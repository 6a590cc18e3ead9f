using System.Collections.Generic;

namespace MitaZaCF.Web.Configuration
{
    /// <summary>
    /// Settings of the authentication element
    /// </summary>
    public sealed class AuthenticationConfiguration
    {
        /// <summary>Creates settings without users</summary>
        public AuthenticationConfiguration()
        {
            Users = new List<User>();
        }

        /// <summary>Authentication mode, such as Basic or Forms</summary>
        public string Mode { get; internal set; }
        /// <summary>Whether authentication is on</summary>
        public bool Enabled { get; internal set; }
        /// <summary>Realm named to the client</summary>
        public string Realm { get; internal set; }
        /// <summary>Known users</summary>
        public List<User> Users { get; private set; }
    }

    /// <summary>
    /// A user who may sign in
    /// </summary>
    public sealed class User
    {
        /// <summary>Creates a user without roles</summary>
        public User()
        {
            Roles = new List<RoleEntry>();
        }

        /// <summary>User name</summary>
        public string Name { get; internal set; }
        /// <summary>Password</summary>
        public string Password { get; internal set; }
        /// <summary>Roles of the user</summary>
        public List<RoleEntry> Roles { get; private set; }
    }

    /// <summary>
    /// A role of a user
    /// </summary>
    public sealed class RoleEntry
    {
        /// <summary>Role name</summary>
        public string Name { get; internal set; }
    }
}
