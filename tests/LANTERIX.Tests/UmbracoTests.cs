/*
 * Exercises the MemberLevel and NodeLevel helpers against Umbraco's member, document and role
 * APIs. Members are created through MemberLevel and then given name properties. Nodes are created
 * unpublished, and FinishNode publishes them. Protection is set on a parent node, and the rights
 * checks on a child are asked with the comma-separated path of node ids, which is how the parent's
 * roles reach the child.
 */
using System.Linq;
using System.Web.Security;
using LANTERIX.Umbraco;
using umbraco.cms.businesslogic.member;
using umbraco.cms.businesslogic.web;
using Xunit;

namespace LANTERIX.Tests
{
    public class UmbracoTests
    {
        static Member NewMember(string login, string firstName, string prefix, string surname)
        {
            // The email is the login plus the lanterix.nl domain, which the later EMail assertion
            // relies on.
            MemberLevel.CreateMember(login + "@lanterix.nl", login, "wachtwoord");
            Member member = Member.GetMemberFromLoginName(login);
            member.getProperty("firstName").Value = firstName;
            member.getProperty("surnamePrefix").Value = prefix;
            member.getProperty("surname").Value = surname;
            return member;
        }

        [Fact]
        public void CreateMemberMakesOneMemberAnEmail()
        {
            MemberLevel.CreateMember("anna@lanterix.nl", "anna", "wachtwoord");
            // A second login with the same email is not created, and the email keeps pointing at
            // the first member.
            MemberLevel.CreateMember("anna@lanterix.nl", "anna2", "wachtwoord");
            Assert.Equal("anna", Membership.GetUserNameByEmail("anna@lanterix.nl"));
            Assert.NotNull(Member.GetMemberFromLoginName("anna"));
            Assert.Null(Member.GetMemberFromLoginName("anna2"));
        }

        [Fact]
        public void CreateAndFinishNodePublishesItUnderItsParent()
        {
            Document doc = NodeLevel.CreateNode("Nieuws", "textpage", 1050);
            Assert.False(doc.Published);
            Assert.True(NodeLevel.FinishNode(doc));
            Assert.True(doc.Published);
            Assert.Equal(1050, doc.ParentId);
            Assert.Equal("textpage", doc.ContentType.Alias);
        }

        [Fact]
        public void ProtectedNodeGivesRolesUsersAndRights()
        {
            Document parent = NodeLevel.CreateNode("Leden", "textpage", -1);
            Document child = NodeLevel.CreateNode("Agenda", "textpage", parent.Id);
            // Each role name carries its rights between hash marks: RW for read and write, R for
            // read only.
            NodeLevel.ProtectNodeByGroup(parent.Id, 1, 2, "leden#RW#,gasten#R#");
            Member jan = NewMember("jan", "Jan", "van", "Dam");
            Member kees = NewMember("kees", "Kees", "", "Jansen");
            NewMember("piet", "Piet", "", "Buiten");
            Roles.CreateRole("leden#RW#");
            Roles.CreateRole("gasten#R#");
            Roles.AddUserToRole("jan", "leden#RW#");
            Roles.AddUserToRole("kees", "gasten#R#");

            string path = "-1," + parent.Id + "," + child.Id;
            // The roles come back in the order they were given to ProtectNodeByGroup.
            Assert.Equal(new[] { "leden#RW#", "gasten#R#" }, NodeLevel.MembershipRolesOnDocument(child.Id, path));

            var users = NodeLevel.UsersOnDocument(child.Id, path);
            // DisplayName joins the first name, prefix and surname with single spaces and skips an
            // empty prefix. A member without a protecting role is not listed.
            Assert.Equal(new[] { "jan|Jan van Dam|leden#RW#", "kees|Kees Jansen|gasten#R#" },
                users.Select(u => u.UserName + "|" + u.DisplayName + "|" + u.MemberGroups.Single()));
            Assert.Equal(jan.Id, users[0].UmbracoId);
            Assert.Equal("kees@lanterix.nl", users[1].EMail);

            Assert.True(NodeLevel.CanRead(child.Id, path, "jan") && NodeLevel.CanWrite(child.Id, path, "jan"));
            // Neither role carries a C, so no member may create.
            Assert.False(NodeLevel.CanCreate(child.Id, path, "jan"));
            Assert.True(NodeLevel.CanRead(child.Id, path, "kees"));
            Assert.False(NodeLevel.CanWrite(child.Id, path, "kees"));
            // A member in none of the node's roles cannot read.
            Assert.False(NodeLevel.CanRead(child.Id, path, "piet"));

            // A plain group name on the node carries no rights letters.
            NodeLevel.ProtectNodeByGroup(parent.Id, 1, 2, "Redactie");
            // The protection is replaced, and membership of the new role still leaves every check
            // false.
            Roles.CreateRole("Redactie");
            Roles.AddUserToRole("piet", "Redactie");
            Assert.False(NodeLevel.CanRead(child.Id, path, "piet") || NodeLevel.CanWrite(child.Id, path, "piet") || NodeLevel.CanCreate(child.Id, path, "piet"));
        }
    }
}
