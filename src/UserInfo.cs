/*
 * A value type, so assigning it copies a user's connection details.
 */
namespace IRC_PLUS
{
    public struct UserInfo
    {
        public string NickName;
        public string RegName;
        public string RealName;
        public string Server;
        public string PassWord;
        public int intPort;
    }
}
