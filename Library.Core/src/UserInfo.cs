/*
 * Holds a user's name, id and role flags. AnonymousUser builds a fresh instance on each read with
 * a fixed name and id. It is the only place the private anonymous flag becomes true, since outside
 * code can only read it.
 */
namespace Library.Core
{
    public class UserInfo
    {
        public string UserName;
        public string UserId;
        public bool IsAdminUser;
        bool isAnonymousUser;
        public bool IsNewUser;

        public UserInfo()
        {
            IsAdminUser = false;
            isAnonymousUser = false;
            IsNewUser = false;
        }
        public bool IsAnonymousUser
        {
            get
            {
                return isAnonymousUser;
            }
        }

        public static UserInfo AnonymousUser
        {
            get
            {
                UserInfo usr = new UserInfo();
                usr.UserName = "Anonymous User";
                usr.UserId = "62d7c9ec-33eb-4b35-a34c-3f0468a09c6b";
                usr.isAnonymousUser = true;
                return usr;
            }
        }
    }
}
