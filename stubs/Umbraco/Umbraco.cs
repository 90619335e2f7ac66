// Stand-in for the Umbraco 4 CMS, which no registry serves here: only the members of its legacy API
// that LANTERIX.Umbraco calls, and a membership and role provider over the same members, as Umbraco
// registers its own. Everything is kept in memory for the life of the process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;

namespace umbraco.BusinessLogic
{
    public class User
    {
        public int Id { get; private set; }

        public static User GetUser(int id)
        {
            return new User { Id = id };
        }
    }
}

namespace umbraco.cms.businesslogic
{
    public class Property
    {
        public object Value { get; set; }
    }
}

namespace umbraco.cms.businesslogic.member
{
    public class MemberType
    {
        public int Id { get; private set; }

        public MemberType(int id)
        {
            Id = id;
        }
    }

    public class Member
    {
        static readonly List<Member> members = new List<Member>();
        readonly Dictionary<string, Property> properties = new Dictionary<string, Property>();

        public int Id { get; private set; }
        public string LoginName { get; private set; }
        public string Email { get; private set; }
        public string Password { get; private set; }
        public DateTime CreateDateTime { get; private set; }

        internal static Member MakeNew(string loginName, string password, string email)
        {
            lock (members)
            {
                Member member = new Member { Id = 1000 + members.Count, LoginName = loginName, Password = password, Email = email, CreateDateTime = DateTime.Now };
                members.Add(member);
                return member;
            }
        }

        internal static IEnumerable<Member> All()
        {
            lock (members) return members.ToList();
        }

        public static Member GetMemberFromLoginName(string loginName)
        {
            return All().FirstOrDefault(m => m.LoginName == loginName);
        }

        public Property getProperty(string alias)
        {
            if (!properties.ContainsKey(alias)) properties[alias] = new Property();
            return properties[alias];
        }
    }
}

namespace umbraco.cms.businesslogic.web
{
    public class DocumentType
    {
        public string Alias { get; private set; }

        public static DocumentType GetByAlias(string alias)
        {
            return new DocumentType { Alias = alias };
        }
    }

    public class Document
    {
        static int lastId = 1000;

        public int Id { get; private set; }
        public int ParentId { get; private set; }
        public DocumentType ContentType { get; private set; }
        public bool Published { get; private set; }

        public static Document MakeNew(string name, DocumentType type, BusinessLogic.User user, int parentId)
        {
            return new Document { Id = System.Threading.Interlocked.Increment(ref lastId), ContentType = type, ParentId = parentId };
        }

        public void Publish(BusinessLogic.User user)
        {
            Published = true;
        }
    }

    public static class Access
    {
        static readonly Dictionary<int, List<string>> roles = new Dictionary<int, List<string>>();

        public static void ProtectPage(bool simple, int docId, int loginDocId, int errorDocId)
        {
            lock (roles) if (!roles.ContainsKey(docId)) roles[docId] = new List<string>();
        }

        public static void AddMembershipRoleToDocument(int docId, string role)
        {
            lock (roles)
            {
                if (!roles.ContainsKey(docId)) throw new InvalidOperationException("Node " + docId + " is not protected.");
                if (!roles[docId].Contains(role)) roles[docId].Add(role);
            }
        }

        /// <summary>The roles set on the node and on each node of its comma-separated path.</summary>
        public static string[] GetAccessingMembershipRoles(int docId, string path)
        {
            List<string> found = new List<string>();
            lock (roles)
            {
                foreach (string id in (path ?? "").Split(',').Append(docId.ToString()))
                {
                    int node;
                    if (int.TryParse(id, out node) && roles.ContainsKey(node)) found.AddRange(roles[node]);
                }
            }
            return found.Distinct().ToArray();
        }
    }
}

namespace umbraco
{
    public static class library
    {
        /// <summary>
        /// This stub's body is empty, so no document cache is touched; Umbraco's own method
        /// republishes the node into its published content cache.
        /// </summary>
        public static void UpdateDocumentCache(int documentId)
        {
        }
    }

    public class content
    {
        public static content Instance { get; } = new content();

        /// <summary>
        /// This stub does nothing here, whereas Umbraco's content instance reloads its cached
        /// content from the database.
        /// </summary>
        public void RefreshContentFromDatabaseAsync()
        {
        }
    }
}

namespace umbraco.providers.members
{
    using umbraco.cms.businesslogic.member;

    public class UmbracoMembershipProvider : MembershipProvider
    {
        public override string ApplicationName { get; set; } = "/";
        public override bool EnablePasswordReset => false;
        public override bool EnablePasswordRetrieval => false;
        public override int MaxInvalidPasswordAttempts => 5;
        public override int MinRequiredNonAlphanumericCharacters => 0;
        public override int MinRequiredPasswordLength => 1;
        public override int PasswordAttemptWindow => 10;
        public override MembershipPasswordFormat PasswordFormat => MembershipPasswordFormat.Clear;
        public override string PasswordStrengthRegularExpression => "";
        public override bool RequiresQuestionAndAnswer => false;
        public override bool RequiresUniqueEmail => true;

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            if (Member.GetMemberFromLoginName(username) != null)
            {
                status = MembershipCreateStatus.DuplicateUserName;
                return null;
            }
            if (GetUserNameByEmail(email) != null)
            {
                status = MembershipCreateStatus.DuplicateEmail;
                return null;
            }
            status = MembershipCreateStatus.Success;
            return ToUser(Member.MakeNew(username, password, email));
        }

        public override string GetUserNameByEmail(string email)
        {
            return Member.All().Where(m => string.Equals(m.Email, email, StringComparison.OrdinalIgnoreCase)).Select(m => m.LoginName).FirstOrDefault();
        }

        MembershipUser ToUser(Member member)
        {
            return new MembershipUser(Name, member.LoginName, member.Id, member.Email, null, null, true, false, member.CreateDateTime, member.CreateDateTime, member.CreateDateTime, member.CreateDateTime, DateTime.MinValue);
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword) { throw new NotSupportedException(); }
        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
        public override bool DeleteUser(string username, bool deleteAllRelatedData) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(string username, bool userIsOnline) { throw new NotSupportedException(); }
        /// <summary>
        /// This stub throws, while Umbraco's membership provider checks the login name and password
        /// against its members.
        /// </summary>
        public override bool ValidateUser(string username, string password) { throw new NotSupportedException(); }
        public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
        public override void UpdateUser(MembershipUser user) { throw new NotSupportedException(); }
    }
}

namespace umbraco.providers
{
    using umbraco.cms.businesslogic.member;

    public class UmbracoRoleProvider : RoleProvider
    {
        static readonly Dictionary<string, HashSet<string>> roles = new Dictionary<string, HashSet<string>>();

        public override string ApplicationName { get; set; } = "/";

        public override void CreateRole(string roleName)
        {
            lock (roles) if (!roles.ContainsKey(roleName)) roles[roleName] = new HashSet<string>();
        }

        /// <summary>
        /// This stub throws, while Umbraco's role provider answers whether the role is defined.
        /// </summary>
        public override bool RoleExists(string roleName) { throw new NotSupportedException(); }
        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
            lock (roles)
            {
                foreach (string roleName in roleNames)
                {
                    if (!roles.ContainsKey(roleName)) throw new System.Configuration.Provider.ProviderException("Role " + roleName + " does not exist.");
                    foreach (string username in usernames)
                    {
                        if (Member.GetMemberFromLoginName(username) == null) throw new System.Configuration.Provider.ProviderException("Member " + username + " does not exist.");
                        roles[roleName].Add(username);
                    }
                }
            }
        }

        public override string[] GetUsersInRole(string roleName)
        {
            lock (roles) return roles.ContainsKey(roleName) ? roles[roleName].ToArray() : new string[0];
        }

        public override bool IsUserInRole(string username, string roleName) { throw new NotSupportedException(); }
        public override string[] GetRolesForUser(string username) { throw new NotSupportedException(); }
        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole) { throw new NotSupportedException(); }
        public override string[] FindUsersInRole(string roleName, string usernameToMatch) { throw new NotSupportedException(); }
        public override string[] GetAllRoles() { throw new NotSupportedException(); }
        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames) { throw new NotSupportedException(); }
    }
}
