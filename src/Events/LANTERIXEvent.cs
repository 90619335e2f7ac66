/*
 * Declares an event delegate and a contact-kind enumeration valued one through seven.
 */
namespace LANTERIX.Events
{
	public delegate void LANTERIXEventHandler(object sender, LANTERIXEventArgs e);

	public enum ContactType
	{
		Brief = 1,
		EMail = 2,
		Telefoon = 3,
		Afspraak = 4,
		Document = 5,
		Actie = 6,
		Notitie = 7
	}


}
