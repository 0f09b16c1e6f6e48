namespace Vortal.CommonLibrary.MvcLib.STS
{
    /// <summary>
    /// The context of the user whom a session belongs to.
    /// </summary>
    public class UserContext
    {
        public UserContext(string p_userName)
        {
            UserName = p_userName;
        }

        public string UserName { get; private set; }
    }
}
