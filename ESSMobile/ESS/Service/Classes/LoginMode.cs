using System;

namespace ESS.Service.Classes
{
    /// <summary>
    /// How a user signs in, numbered as the login system options' AuthenticationType.
    /// </summary>
    public enum LoginMode
    {
        OKTA = 2
    }
}
