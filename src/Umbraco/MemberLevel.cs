/*
 * Creates a membership user from the name, password and email, but only when no user is already
 * registered under that email. Otherwise nothing happens.
 */
using System.Web.Security;
using umbraco;
using umbraco.cms.businesslogic.member;
using umbraco.cms.businesslogic;


namespace LANTERIX.Umbraco
{
    public static class MemberLevel
    {
        public static void CreateMember(string email, string name, string password)
        {
            if (Membership.GetUserNameByEmail(email) == null)
            {
                //Add user to umbraco members (1098)
                umbraco.cms.businesslogic.member.MemberType memberType = new umbraco.cms.businesslogic.member.MemberType(1098);

                Membership.CreateUser(name, password, email);
            }
        }
    }
}
