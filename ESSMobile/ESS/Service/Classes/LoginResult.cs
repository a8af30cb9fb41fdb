using System;

namespace ESS.Service.Classes
{
    /// <summary>
    /// The outcome of a login.
    /// </summary>
    public enum LoginResult
    {
        LoginSuccess,
        InvalidUsernameOrPassword,
        ESSNotEnabled,
        UserNotSSO
    }
}
