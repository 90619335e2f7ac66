using System;
using System.Web.Security;

namespace LANTERIX.Umbraco
{
    /// <summary>
    /// Geeft gerelateerde functionaliteit voor het werken met node levels
    /// </summary>
    public static class NodeLevel 
    {
        /// <summary>
        /// Zal in umbraco een nieuwe node maken onder een parent node
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="docTypeAlias"></param>
        /// <param name="parentPage"></param>
        /// <returns></returns>
        public static umbraco.cms.businesslogic.web.Document CreateNode(string nodeName, string docTypeAlias, int parentPage)
        {
           // User 0 is the acting user for both creating and publishing.
           umbraco.cms.businesslogic.web.DocumentType type = umbraco.cms.businesslogic.web.DocumentType.GetByAlias(docTypeAlias);
           umbraco.BusinessLogic.User bUser = umbraco.BusinessLogic.User.GetUser(0); 
           return umbraco.cms.businesslogic.web.Document.MakeNew(nodeName, type, bUser, parentPage);
        }
        
        public static bool FinishNode(umbraco.cms.businesslogic.web.Document doc)
        { 
            // Publish first, so the cache update below picks up the published version. The method
            // always returns true.
            doc.Publish(umbraco.BusinessLogic.User.GetUser(0));
            umbraco.library.UpdateDocumentCache(doc.Id);

            //maak de runtime cache leeg zodat na deze operatie zowel 
            //de pagina tree als het edit gedeelte gesynchroniseerd zijn.
            umbraco.content.Instance.RefreshContentFromDatabaseAsync(); //Hiermee wordt de cache geleegd.

            return true;
        }

        /// <summary>
        /// aangeroepen vanuit de navigatie handler. Zal een pagina dan wel node geheel met inhoud beschermen alleen voor een bepaalde groep
        /// </summary>
        /// <param name="nodeId"></param>
        /// <param name="errorPage"></param>
        /// <param name="loginPage"></param>
        /// <param name="groupName"></param>
        public static void ProtectNodeByGroup(int nodeId, int loginPage, int errorPage, string groupName)
        {   
            // False selects role-based protection, which the roles added below rely on.
            umbraco.cms.businesslogic.web.Access.ProtectPage(false, nodeId, loginPage, errorPage);
            // Names are split on commas without trimming, so "a, b" adds the role " b".
            foreach (string group in groupName.Split(',')) 
	        {
        		umbraco.cms.businesslogic.web.Access.AddMembershipRoleToDocument(nodeId, group);	 
	        }
        }

        //Get the membershioproles that are on the node including inherited one's from the parents
        public static string[] MembershipRolesOnDocument(int nodeId, string path)
        {
            // The path lets roles inherited from parent nodes be included.
            return umbraco.cms.businesslogic.web.Access.GetAccessingMembershipRoles(nodeId, path);
        }

        public static System.Collections.Generic.List<AccessRolesAndUsers> UsersOnDocument(int nodeId, string path)
        {
           // One entry per role and member pair. A member in two roles appears twice, each entry
           // holding that single role.
           System.Collections.Generic.List<AccessRolesAndUsers> Users = new System.Collections.Generic.List<AccessRolesAndUsers>();
           foreach (string memberRole in MembershipRolesOnDocument(nodeId, path))
           {
               foreach (string loginName in Roles.GetUsersInRole(memberRole))
               {
                   string[] MemberGroups = new string[1];

                   umbraco.cms.businesslogic.member.Member member =
                       umbraco.cms.businesslogic.member.Member.GetMemberFromLoginName(loginName);

                   AccessRolesAndUsers access = new AccessRolesAndUsers();
                   access.UmbracoId = member.Id;
                   access.UserName = loginName;
                   // E.g. "Jan", "van", "Dam" gives "Jan van Dam". An empty prefix is trimmed
                   // away, giving "Jan Dam".
                   access.DisplayName = (member.getProperty("firstName").Value + " " + member.getProperty("surnamePrefix").Value).TrimEnd() +
                                        " " + member.getProperty("surname").Value;
                   access.EMail = member.Email;
                   access.CreateDateTime = member.CreateDateTime;

                   MemberGroups[0] = memberRole;
                   access.MemberGroups = MemberGroups;

                   Users.Add(access);
               }
           }
           return Users;
        }

        /// <summary>
        /// Geeft aan of een member rechten op een node heeft om te mogen lezen
        /// </summary>
        public static bool CanRead(int nodeId, string path, string member)
        {
            // CanRead, CanWrite and CanCreate differ only in the letter they look for.
            foreach (string memberRole in MembershipRolesOnDocument(nodeId, path))
            {
                foreach (string loginName in Roles.GetUsersInRole(memberRole))
                {
                    if (loginName == member)
                    {
                        //check de node type member#gelezen#geschreven#ge-update#
                        string accessType = memberRole.Substring(memberRole.IndexOf("#") + 1);
                        // The text between the first two '#' holds R, W and/or C, so "leden#RW#"
                        // allows reading and writing but not creating. A role name with fewer than
                        // two '#', such as a plain group name, gives no rights.
                        string accessRights = accessType.Substring(0, Math.Max(accessType.IndexOf("#"), 0));    //bevat RWC
                        if (accessRights.Contains("R"))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;            
        }

        /// <summary>
        /// Geeft aan of een member rechten op een node heeft om te mogen schrijven
        /// </summary>
        public static bool CanWrite(int nodeId, string path, string member)
        {
            foreach (string memberRole in MembershipRolesOnDocument(nodeId, path))
            {
                foreach (string loginName in Roles.GetUsersInRole(memberRole))
                {
                    if (loginName == member)
                    {
                        //check de node type member#gelezen#geschreven#ge-update#
                        string accessType = memberRole.Substring(memberRole.IndexOf("#") + 1);
                        string accessRights = accessType.Substring(0, Math.Max(accessType.IndexOf("#"), 0));    //bevat RWC
                        if (accessRights.Contains("W"))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Geeft aan of een member rechten heeft om aanwijzingen te maken in de node
        /// </summary>
        public static bool CanCreate(int nodeId, string path, string member)
        {
            foreach (string memberRole in MembershipRolesOnDocument(nodeId, path))
            {
                foreach (string loginName in Roles.GetUsersInRole(memberRole))
                {
                    if (loginName == member)
                    {
                        //check de node type member#gelezen#geschreven#ge-update#
                        string accessType = memberRole.Substring(memberRole.IndexOf("#") + 1);
                        string accessRights = accessType.Substring(0, Math.Max(accessType.IndexOf("#"), 0));    //bevat RWC
                        if (accessRights.Contains("C"))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

    }
    /// <summary>
    /// One member as found through one role on a node, built by UsersOnDocument.
    /// </summary>
    public class AccessRolesAndUsers
    {
        private int _UmbracoId;
        private string _UserName;
        private string _DisplayName;
        private string _EMail;
        private System.DateTime _CreateDateTime;
        public int UmbracoId
        {
            get { return _UmbracoId; }
            set { _UmbracoId = value; }
        }
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
        public string EMail
        {
            get { return _EMail; }
            set { _EMail = value; }
        }
        public System.DateTime CreateDateTime
        {
            get { return _CreateDateTime; }
            set { _CreateDateTime = value; }
        }
        public string DisplayDateCreated
        {
            get { return CreateDateTime.ToString("dd-MM-yyyy"); }
        }
        private string[] _membergroups;
        public string[] MemberGroups
        {
            get { return _membergroups; }
            set { _membergroups = value; }
        }
    }

}
