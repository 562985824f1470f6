/*
 * Holds a username and password as managed strings. The internal constructor copies both from
 * native character pointers, and a null pointer gives an empty string. The parameterless
 * constructor leaves both null until they are set.
 */
#nullable enable
namespace CentralServer
{
    public class Credentials
    {
        private string m_szUsername;
        private string m_szPassword;

        public string Username
        {
            get
            {
                return this.m_szUsername;
            }
            set
            {
                this.m_szUsername = value;
            }
        }

        public string Password
        {
            get
            {
                return this.m_szPassword;
            }
            set
            {
                this.m_szPassword = value;
            }
        }

        internal unsafe Credentials(char* szUsername, char* szPassword)
        {
            this.m_szUsername = new string(szUsername);
            this.m_szPassword = new string(szPassword);
        }

        public Credentials()
        {
        }
    }
}
